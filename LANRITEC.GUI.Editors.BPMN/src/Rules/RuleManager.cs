using System;
using System.Collections;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Editors.BPMN.Adapters;

namespace LANRITEC.GUI.Editors.BPMN.Rules
{
	/// <summary>
	/// Holds the rule sets for the diagram actions, keyed by set id; each set is a list of rules
	/// that are all evaluated and whose failures are merged into one status.
	/// </summary>
	public class RuleManager
	{
			public const string MovingRuleSetId = "LANRITEC.GUI.Editors.BPMN.Drawing.Move";
			public const string ScalingRuleSetId = "LANRITEC.GUI.Editors.BPMN.Drawing.Scaling";
			public const string InsertingRuleSetId = "LANRITEC.GUI.Editors.BPMN.Drawing.Inserting";
			public const string LinkingRuleSetId = "LANRITEC.GUI.Editors.BPMN.Drawing.Linking";
			public const string ReLinkingRuleSetId = "LANRITEC.GUI.Editors.BPMN.Drawing.ReLinking";
			
			protected RuleManager () 
			{
				ruleSets = new Hashtable ();
				LoadRules ();
			}
			
			/// <summary>
			/// Factory method for retrieving a globally known RuleManager instance.
			/// </summary>
			/// <returns>An instance of RuleManager.</returns>
			public static RuleManager Instance
			{
				get
				{
						// Lazy creation without locking, so it assumes the instance is first
						// requested on a single thread; two threads could otherwise each build
						// one.
						if (instance == null)
							instance = new RuleManager ();
						
						return instance;
				}
			}
		
			/// <summary>
			/// Adds all external rules to the RuleManager.
			/// </summary>
			protected void LoadRules ()
			{
				//======================== Movng Rules ===============================
				AddRule(MovingRuleSetId, new PoolMovingRule());
				// Rules run in the order they were added, so this order decides the order of
				// statuses in a combined failure.
				AddRule(MovingRuleSetId, new DefaultMovingRule());
				AddRule(MovingRuleSetId, new BoundaryBlockRule());
				AddRule(MovingRuleSetId, new BoundaryEventPositionRule());
				
				//======================== Scaling Rules ===============================
				AddRule(ScalingRuleSetId, new DefaultScalingRule());
				
				//======================== Inserting Rules =============================
				AddRule(InsertingRuleSetId, new DefaultInsertingRule());
				
				//======================== Linking Rules =============================
				AddRule(LinkingRuleSetId, new DefaultLinkingRule());
				
				//======================== ReLinking Rules =============================
				AddRule(ReLinkingRuleSetId, new DefaultReLinkingRule());
			}
				
			
			public void AddRule (string setId, IRule rule)
			{
				// A single rule goes through the same duplicate check as a batch.
				AddRules (setId, new IRule [] { rule });
			}
			
			/// <summary>
			/// Adds the rules to the rule manager under the rule id.
			/// </summary>
			/// <param name="setId">String id referencing a set of rules applicable to
			/// a particular context</param>
			/// <param name="rules">List of rules belonging to the specified set id</param>
			public void AddRules(string setId, IRule [] rules)
			{
				// A set id seen for the first time gets an empty list; a null rules array would
				// throw at rules.Length below.
				ArrayList rulesList = (ArrayList) ruleSets [setId];
				if (rulesList == null)
				{
					rulesList = new ArrayList ();
					ruleSets [setId] = rulesList;
				}
				
				for (int i = 0, n = rules.Length; i < n; i ++)
				{
					// Contains uses Equals, so a rule equal to one already in the set is silently
					// skipped.
					if (rulesList.Contains (rules [i]) == false)
						rulesList.Add (rules [i]);
				}
			}
			
			/// <summary>
			/// Gets the status for the rules referenced by the specified rule manager
			/// using the specified context.
			/// </summary>
			/// <param name="setId">Id for the rule set to verify.</param>
			/// <param name="context">Contextual information to verify rules against.</param>
			/// <returns>An IStatus instance denoting the evaluation status of the rules verified.
			/// If any of the rules fail (i.e. not equal to Status.OK_STATUS) then this returns
			/// a MultiStatus instance containing the particular rule status messages.
			/// </returns>
			public IStatus Accept (string setId, Hashtable context)
			{
				ArrayList rulesList = (ArrayList) ruleSets [setId];
				ArrayList ruleStatusList = new ArrayList  ();
				IStatus ruleStatus = Status.OK_STATUS;
				if (rulesList != null)
				{
					for (int i = 0, n = rulesList.Count; i < n; i ++)
					{
						IRule rule = (IRule) rulesList [i];
						// A rule that throws is ignored; ruleStatus then still holds the previous
						// rule's result, so that result can be counted a second time.
						try
						{
							ruleStatus = rule.Accept (context);
						}
						catch (Exception)
						{
						}
						// Each non-OK result is kept so that every failing rule is reported, not
						// just the first.
						if (ruleStatus.Equals (Status.OK_STATUS) == false)
							ruleStatusList.Add (ruleStatus);
					}
				}
				
				// No failures returns OK, one failure is returned as is, and two or more are
				// wrapped in a MultiStatus.
				if (ruleStatusList.Count == 1)
				{ // Only one error so return it
					ruleStatus = ((IStatus) ruleStatusList [0]);
				}
				else if (ruleStatusList.Count > 1)
				{ // If there were multiple rule failures -> return a multi-status instance
					ruleStatus = new MultiStatus (null, 0, (IStatus []) ruleStatusList.ToArray (typeof (IStatus)), null, null);
				}
				
				return ruleStatus;
			}
			
			///<summary>
			///Gets the status for the rules referenced by the specified rule manager
			///using the specified context.
			/// </summary>
			/// <param name="setIds">Ids for the rule sets to verify</param>
			/// <param name="context"> Contextual information to verify rules against.</param>
			/// <returns>An IStatus instance denoting the evaluation status of the rules verified.
			/// If any of the rules fail (i.e. not equal to Status.OK_STATUS) then this returns
			/// a MultiStatus instance containing the particular rule status messages.
			/// </returns>
			public IStatus Accept (string [] setIds, Hashtable context)
			{
				ArrayList ruleStatusList = new ArrayList ();
				IStatus ruleStatus = Status.OK_STATUS;
				
				// Each set is evaluated in full; a set that already returns a MultiStatus is
				// nested inside the outer one.
				for (int i = 0, n = setIds.Length; i < n; i ++)
				{
					ruleStatus = Accept (setIds [i], context);
					if (ruleStatus.Equals (Status.OK_STATUS) == false)
						ruleStatusList.Add (ruleStatus);
				}
				
				if (ruleStatusList.Count == 1)
				{ // Only one error so return it
					ruleStatus = ((IStatus) ruleStatusList [0]);
				}
				else if (ruleStatusList.Count > 1)
				{ // If there were multiple rule failures -> return a multi-status instance
					ruleStatus = new MultiStatus (null, 0, (IStatus []) ruleStatusList.ToArray (typeof (IStatus)), null, null);
				}
				
				return ruleStatus;
			}
			
			/// <summary>
			/// Lets the rules of the set clean up when the action is cancelled
			/// </summary>
			public IStatus CleanOnCancel(string setId)
			{
				ArrayList rulesList = (ArrayList) ruleSets [setId];
				ArrayList ruleStatusList = new ArrayList  ();
				IStatus ruleStatus = Status.OK_STATUS;
				
				if (rulesList != null)
				{
					for (int i = 0, n = rulesList.Count; i < n; i ++)
					{
						IRule rule = (IRule) rulesList [i];
						try
						{
							// Same error handling as Accept: an exception leaves the previous
							// status in place.
							ruleStatus = rule.CleanOnCancel ();
						}
						catch (Exception)
						{
						}
						if (ruleStatus.Equals (Status.OK_STATUS) == false)
							ruleStatusList.Add (ruleStatus);
					}
				}
				
				if (ruleStatusList.Count == 1)
				{ // Only one error so return it
					ruleStatus = ((IStatus) ruleStatusList [0]);
				}
				else if (ruleStatusList.Count > 1)
				{ // If there were multiple rule failures -> return a multi-status instance
					ruleStatus = new MultiStatus (null, 0, (IStatus []) ruleStatusList.ToArray (typeof (IStatus)), null, null);
				}
				
				return ruleStatus;
			}
			
			/// <summary>
			/// Lets the rules of the sets clean up when the action is cancelled
			/// </summary>
			public IStatus CleanOnCancel(string [] setIds)
			{
				ArrayList ruleStatusList = new ArrayList ();
				IStatus ruleStatus = Status.OK_STATUS;
				
				for (int i = 0, n = setIds.Length; i < n; i ++)
				{
					ruleStatus = CleanOnCancel (setIds [i]);
					if (ruleStatus.Equals (Status.OK_STATUS) == false)
						ruleStatusList.Add (ruleStatus);
				}
				
				if (ruleStatusList.Count == 1)
				{ // Only one error so return it
					ruleStatus = ((IStatus) ruleStatusList [0]);
				}
				else if (ruleStatusList.Count > 1)
				{ // If there were multiple rule failures -> return a multi-status instance
					ruleStatus = new MultiStatus (null, 0, (IStatus []) ruleStatusList.ToArray (typeof (IStatus)), null, null);
				}
				
				return ruleStatus;
			}
			
			
			private Hashtable ruleSets;
			protected static RuleManager instance = null;
	}
}
