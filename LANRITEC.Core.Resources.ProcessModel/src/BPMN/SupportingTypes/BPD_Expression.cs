/*
 * Holds an expression's text as a BPMN object that assignments find by ID. Collecting it adds it
 * to the BPMNTree expression table when its ID is not already present, and uncollecting removes
 * it. Default names use a counter shared by all expressions: the resource text followed by " 1",
 * then " 2".
 */
using System.Xml.Serialization;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes
{
	public class BPD_Expression:BPD_Object
	{
		private static int fSequenceNumber=1;
		private string fExpression;
		public BPD_Expression()
		{
		}
		public BPD_Expression(string itsExpression)
		{
			Expression=itsExpression;
		}
		public override string DefaultName()
		{
			string def=ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.Expression");
			return string.Format("{0} {1}",def,fSequenceNumber++);
		}
		public string Expression
		{
			get{return this.fExpression;}
			set{this.fExpression=value;}
		}
		public override void OnCollect()
		{
			if ((Tree as BPMNTree).BPMN_Expressions[ID]==null)
				(Tree as BPMNTree).BPMN_Expressions.Add(ID,this);
		}
		public override void OnUnCollect()
		{
			(Tree as BPMNTree).BPMN_Expressions.Remove(ID);
		}
	}
}
