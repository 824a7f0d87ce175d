/*
 * Creates text annotation artifacts from Excel shapes through the annotation create transaction.
 * Each artifact gets the shape name as Name, and the processed alternative text as Text, falling
 * back to the shape name. It is then registered in IDHelper under the shape ID. The association
 * variant differs only in also copying the raw alternative text into Documentation.
 */
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Core;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;


using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;


using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Import.ExcelAutoShapes.Preferences;


using LANRITEC.Core.Resources.Workspace;

using LANRITEC.Core.Runtime.Command;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
    public class AnnotationBuilder
    {
        public AnnotationBuilder()
        {
        }
        public static BPD_Artifact MakeAnnotation(BPD_Base parent, Excel.Shape shape)
        {
            BPD_CreateAnnotationTransaction t = new BPD_CreateAnnotationTransaction("Create Annotation",
                             parent.Tree as BPMNTree, parent, "", "", parent.ParentDiagram);
            // The transaction runs immediately; a null or non-artifact TargetObject leaves the
            // method returning null with nothing registered.
            t.Do();
            BPD_Artifact a = t.TargetObject as BPD_Artifact;
            if (a != null)
            {
                a.Name = shape.Name;
                // Name always keeps the shape name and only Text switches: for example, a shape
                // named Rectangle 4 with empty alternative text gets Text Rectangle 4.
                if (ExcelHelper.AlternativeText(shape).Length > 0)
                    a.Text = ExcelHelper.AlternativeText(shape);
                else
                    a.Text = shape.Name;
                    // Registration happens only on success, and a repeated shape ID makes
                    // Hashtable.Add throw ArgumentException.
                    IDHelper.Add(shape.ID.ToString(), a);
                    return (a);                                                                    
            }
                return (null);
        }  
        public static BPD_Artifact MakeAnnotationWithAssociation(BPD_Base parent, Excel.Shape shape, Excel.Shape tethering)
        {
            BPD_CreateAnnotationTransaction t = new BPD_CreateAnnotationTransaction("Create Annotation",
                             parent.Tree as BPMNTree, parent, "", "", parent.ParentDiagram);
            t.Do();
            BPD_Artifact a = t.TargetObject as BPD_Artifact;
            if (a != null)
            {
                a.Name = shape.Name;
                if (ExcelHelper.AlternativeText(shape).Length > 0)
                {
                    // Here the raw alternative text is also stored as Documentation, which
                    // MakeAnnotation leaves untouched.
                    a.Documentation = shape.AlternativeText;
                    a.Text = ExcelHelper.AlternativeText(shape);
                }
                else
                    a.Text = shape.Name;
                IDHelper.Add(shape.ID.ToString(), a);
                return (a);

            }
            return (null);
        }     
    }
}
