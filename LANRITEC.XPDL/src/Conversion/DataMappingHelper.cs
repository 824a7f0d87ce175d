/*
 * Translates a BPMN sub-process's data associations and property maps into XPDL data mappings on a
 * SubFlow. Three static collectors scan the sub-process's children for associations with one
 * direction (From, To or Both). Each follows those associations to their target artifacts and
 * gathers the artifact properties flagged as XPDL data fields. DataMappings then pairs the input
 * and output collections with the sub-process's InputPropertyMaps and OutputPropertyMaps by name.
 * It appends one DataMapping per match to the SubFlow, and the class itself holds no state.
 */
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;			
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using System.Collections;

namespace LANRITEC.XPDL.Conversion
{
	public class DataMappingHelper
	{
		public DataMappingHelper()
		{
		}

		/// <summary>
		/// Collects properties of artifacts reached through From-direction associations. Children
		/// that are not associations, and associations whose target is not a BPD_Artifact, are
		/// skipped. The list is created on the first match, so when nothing qualifies the result is
		/// null rather than empty, and callers must check for null.
		/// </summary>
		public static ArrayList InputFields(BPD_SubProcess sub)
		{
			ArrayList InputFields = null;
			foreach (DictionaryEntry de in sub.Children)
			{
				BPD_Association association=null;
				BPD_Artifact ar = null;
				if (de.Value is BPD_Association)
				{
                    association = de.Value as BPD_Association;
					if (association.Direction != BPD_Association.AssociationDirection.From)
                        continue;
					ar = association.TargetObject as BPD_Artifact;
					if(ar != null)
					{
						foreach (DictionaryEntry p in ar.Properties)
						{
							if (p.Value is BPD_Property)
							{
								if ((p.Value as BPD_Property).IsXPDLDataField)
								{
                                    if (InputFields == null)
										InputFields = new ArrayList();
									InputFields.Add(p.Value);
								}	
							}
						}
					}

				}
			}
			return InputFields;
		}

		/// <summary>
		/// Same scan as InputFields, but only To-direction associations count; it also returns null
		/// when nothing matches.
		/// </summary>
		public static ArrayList OutputFields(BPD_SubProcess sub)
		{
			ArrayList OutputFields = null;
			foreach (DictionaryEntry de in sub.Children)
			{
				BPD_Association association=null;
				BPD_Artifact ar = null;
				if (de.Value is BPD_Association)
				{
                    association = de.Value as BPD_Association;
					if (association.Direction != BPD_Association.AssociationDirection.To)
                        continue;
					ar = association.TargetObject as BPD_Artifact;
					if(ar != null)
					{
						foreach (DictionaryEntry p in ar.Properties)
						{
							if (p.Value is BPD_Property)
							{
								if ((p.Value as BPD_Property).IsXPDLDataField)
								{
                                    if (OutputFields == null)
										OutputFields = new ArrayList();
									OutputFields.Add(p.Value);
								}	
							}
						}
					}

				}
			}
			return OutputFields;
		}

		/// <summary>
		/// Same scan again, keeping only Both-direction associations, with the same null result on
		/// no match.
		/// </summary>
		public static ArrayList IOFields(BPD_SubProcess sub)
		{
			ArrayList IOfields = null;
			foreach (DictionaryEntry de in sub.Children)
			{
				BPD_Association association=null;
				BPD_Artifact ar = null;
				if (de.Value is BPD_Association)
				{
                    association = de.Value as BPD_Association;
					if (association.Direction != BPD_Association.AssociationDirection.Both)
                        continue;
					ar = association.TargetObject as BPD_Artifact;
					if(ar != null)
					{
						foreach (DictionaryEntry p in ar.Properties)
						{
							if (p.Value is BPD_Property)
							{
								if ((p.Value as BPD_Property).IsXPDLDataField)
								{
									if (IOfields == null)
										IOfields = new ArrayList();
									IOfields.Add(p.Value);
								}	
							}
						}
					}

				}
			}
			return IOfields;
		}

		/// <summary>
		/// Adds in_ mappings for input property maps and out_ mappings for output ones, matching
		/// each BPD_Expression by Name against the fields from InputFields or OutputFields.
		/// Example: an input map expression named amount and one input field named amount yield one
		/// in_ mapping with Actual text amount and Formal set to the expression. Two fields both
		/// named amount would yield two mappings.
		/// </summary>
		public static void DataMappings(BPD_SubProcess sub,SubFlow subflow)
		{

			// The container is created only when at least one map has entries. When both are empty
			// the loops below add nothing, so they never reach a null container. An existing
			// container is kept and appended to.
			if ((sub.OutputPropertyMaps.Count >0 ) || (sub.InputPropertyMaps.Count >0))
			{
                if (subflow.SubFlow_Choice.DataMappings == null)
                    subflow.SubFlow_Choice.DataMappings = new DataMappings();
			}

			ArrayList fields = InputFields(sub);
			DataMapping dm;
			foreach (DictionaryEntry de in sub.InputPropertyMaps)
			{
				// Map entries whose value is not a BPD_Expression produce no mapping.
				BPD_Expression expr  = de.Value as BPD_Expression;
				if (expr != null)
				{
					if (fields != null)
						if (fields.Count > 0)
							foreach (BPD_Property p in fields)
							    if (p.Name == expr.Name)
								{
									dm = new DataMapping();
									dm.Direction = DataMapping_Direction.in_;
									dm.Actual = new ExpressionType();
									dm.Actual.Text = expr.Name;
									dm.Formal = expr.Expression;
									subflow.SubFlow_Choice.DataMappings.DataMapping.Add(dm);
								}
				}
			}

			// Output expressions are matched only against To-direction fields, never against input
			// or Both-direction ones.
			ArrayList ofields = OutputFields(sub);
			foreach (DictionaryEntry de in sub.OutputPropertyMaps)
			{
				BPD_Expression expr  = de.Value as BPD_Expression;
				if (expr != null)
				{
					if (ofields != null)
						if (ofields.Count > 0)
							foreach (BPD_Property p in ofields)
								if (p.Name == expr.Name)
								{
									dm = new DataMapping();
									dm.Direction = DataMapping_Direction.out_;
									dm.Actual = new ExpressionType();
									dm.Actual.Text = expr.Name;
									dm.Formal = expr.Expression;
									subflow.SubFlow_Choice.DataMappings.DataMapping.Add(dm);
								}
				}
			}
		}

	}
}
