/*
 * Names a BPMN rule and links it to an expression, keeping both the object and its ID so that the
 * expression can be found later through the tree's BPMN_Expressions. OnCollect and OnUnCollect add
 * the rule to the tree's BPMN_Rules and remove it.
 */
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	/// <summary>
	/// Summary description for BPD_Rule.
	/// </summary>
	public class BPD_Rule : BPD_Object
	{
		private BPD_Expression fRuleExpression;
		public string RuleExpressionID;

		#region Constructor methods

		public BPD_Rule()
		{
		}
		
		public BPD_Rule(string itsName, BPD_Expression itsExpression)
		{
			Name = itsName;
			RuleExpression = itsExpression;
		}
		#endregion Constructor methods

		


		[XmlIgnore()]
		public BPD_Expression RuleExpression
		{
			get 
			{
				// The expression is looked up on the first read and then cached; setting
				// RuleExpressionID alone does not replace an expression already cached.
				if (fRuleExpression == null && RuleExpressionID != null)
					fRuleExpression = ((BPMNTree)Tree).BPMN_Expressions[RuleExpressionID];
				return fRuleExpression;
			}
			set
			{
				fRuleExpression = value;
				if (fRuleExpression != null)
					RuleExpressionID = fRuleExpression.ID;
			}
		}

		public override void OnCollect()
		{
			if (((BPMNTree)Tree).BPMN_Rules[ID] == null)
				((BPMNTree)Tree).BPMN_Rules.Add(ID, this);
		}

		public override void OnUnCollect()
		{
			((BPMNTree)Tree).BPMN_Rules.Remove(ID);
		}

	}
}
