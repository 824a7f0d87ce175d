/*
 * Turns Excel shapes into BPMN text annotations under a parent element, each created through a
 * BPD_CreateAnnotationTransaction. Both methods set the annotation's Name to the shape name. Its
 * Text is the alternative text from ExcelHelper when that is non-empty, otherwise the shape name.
 * The annotation is then registered in IDHelper under the shape ID as a string.
 * MakeAnnotationWithAssociation also copies the raw AlternativeText into Documentation.
 */
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNDiagram;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Business;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.LinkInformation;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.ExcelFlowReader;
using LANRITEC.ExcelFlowReader.Utils;

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.ExcelFlowReader.Conversion
{
	public	class AnnotationBuilder 
	{
		public AnnotationBuilder()
		{ }

		public static BPD_Artifact MakeAnnotation(BPD_Base parent, Excel.Shape shape)
		{
			BPD_CreateAnnotationTransaction transaction 
				= new BPD_CreateAnnotationTransaction("Create Annotation",parent.Tree as BPMNTree, parent, "","", parent.ParentDiagram);

			transaction.Do();


			BPD_Artifact annotation = transaction.TargetObject as BPD_Artifact;

			// A null or non-artifact target returns null and leaves IDHelper unchanged.
			if(annotation != null)
			{
				// Name is always the shape name, even when Text comes from alternative text; a
				// shape named Note 3 with empty helper text gets Text "Note 3" as well.
				annotation.Name = shape.Name;
				if (ExcelHelper.AlternativeText(shape).Length > 0)
					annotation.Text = ExcelHelper.AlternativeText(shape);
				else
					annotation.Text = shape.Name;
				// Registering under the shape ID lets a shape with ID 15 be looked up later by the
				// key "15".
				IDHelper.Add(shape.ID.ToString(), annotation);
				return annotation;
			}
			return null;
		}

		public static BPD_Artifact MakeAnnotationWithAssociation(BPD_Base parent, Excel.Shape shape,Excel.Shape tethering )
		{
			BPD_CreateAnnotationTransaction transaction
				= new BPD_CreateAnnotationTransaction("Create Annotation", parent.Tree as BPMNTree, parent, "", "", parent.ParentDiagram);

			transaction.Do();

			BPD_Artifact annotation = transaction.TargetObject as BPD_Artifact;

			if(annotation != null)
			{  
				annotation.Name = shape.Name;
				// Only this variant stores the raw AlternativeText in Documentation, and only when
				// the helper's text is non-empty.
				if (ExcelHelper.AlternativeText(shape).Length > 0)
				{    
					annotation.Documentation = shape.AlternativeText;	
					annotation.Text = ExcelHelper.AlternativeText(shape);
				}
				else
					annotation.Text = shape.Name;

				IDHelper.Add(shape.ID.ToString(), annotation);
				return annotation;
			}

			return null;
		}
	}
}
