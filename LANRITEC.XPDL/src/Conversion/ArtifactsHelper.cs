using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using xpdl = LANRITEC.XPDL.WfMC.Liquid.xpdl;
using ArtifactType = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Artifact_ArtifactType;

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Artifacts (data objects, annotations and groups) between XPDL 2.0 and the BPMN model.
	/// </summary>
	public class ArtifactsHelper
	{
		public ArtifactsHelper()
		{
		}

		/// <summary>
		/// Creates the BPMN artifact of an XPDL artifact in the diagram (or in the lane its graphics
		/// name) and registers it under its XPDL id, so that associations and input/output sets that
		/// name it resolve. Returns null when nothing was created.
		/// </summary>
		public static BPD_Artifact BPMNArtifactEx(xpdl.Artifacts_Group grp, BPD_Diagram diagram)
		{
			xpdl.Artifact a = grp.Artifact;
			// Only an artifact with content (data object, graphics) can name a lane.
			BPObject parent = a.Artifact_Group != null ? ActivityHelper.EnclosingLane(grp) : null;
			if (parent == null)
				parent = diagram;
			BPMNTree tree = diagram.Tree as BPMNTree;
			string name = a.IsValidName ? a.Name : a.Id;

			BPTreeTransactionBase t = null;
			switch (a.ArtifactType)
			{
				case ArtifactType.Annotation:
					string text = a.IsValidTextAnnotation ? a.TextAnnotation : "";
					if (Preferences.ImportExternalIDs)
						t = new BPD_CreateAnnotationTransaction("XPDL create annotation", tree, parent, name, text, diagram, a.Id);
					else
						t = new BPD_CreateAnnotationTransaction("XPDL create annotation", tree, parent, name, text, diagram);
					break;
				case ArtifactType.Group:
					// A group's name is its Group attribute when it has one.
					if (a.IsValidGroup)
						name = a.Group;
					if (Preferences.ImportExternalIDs)
						t = new BPD_CreateGroupingTransaction("XPDL create group", tree, parent, name, null, diagram, a.Id);
					else
						t = new BPD_CreateGroupingTransaction("XPDL create group", tree, parent, name, null, diagram);
					break;
				default:
					if (Preferences.ImportExternalIDs)
						t = new BPD_CreateDataObjectArtifactTransaction("XPDL create data object", tree, parent, name, diagram, a.Id);
					else
						t = new BPD_CreateDataObjectArtifactTransaction("XPDL create data object", tree, parent, name, diagram);
					break;
			}
			t.Do();
			BPD_Artifact artifact = t.TargetObject as BPD_Artifact;
			if (artifact == null)
				return null;
			artifact.Name = name;

			xpdl.DataObject data = a.Artifact_Group != null ? a.Artifact_Group.DataObject : null;
			if (data != null)
			{
				if (data.IsValidState)
					artifact.State = data.State;
				artifact.RequiredForStart = data.RequiredForStart;
				artifact.ProducedAtCompletion = data.ProducedAtCompletion;
			}
			IDHelper.Add(a.Id, artifact);
			ArtifactCache.Add(artifact);
			return artifact;
		}

		/// <summary>
		/// Adds the artifact to the package's Artifacts when it belongs to the diagram and has not been
		/// written in this run: its kind, the annotation text or group name, a data object's state and
		/// data fields, and its graphics.
		/// </summary>
		public static void XPDLArtifact(BPD_Diagram diagram, BPD_Artifact artifact, xpdl.Package package)
		{
			if (artifact.ParentDiagram != diagram || DoneThis.Thing(artifact))
				return;
			DoneThis.Add(artifact);

			xpdl.Artifacts_Group grp = package.Artifacts.Artifacts_Group.Add();
			xpdl.Artifact a = grp.Artifact;
			a.Id = IDHelper.Id(artifact);
			a.Name = artifact.Name;
			switch (artifact.ArtifactType)
			{
				case BPD_Artifact.ArtifactKind.Annotation:
					a.ArtifactType = ArtifactType.Annotation;
					a.TextAnnotation = artifact.Text;
					break;
				case BPD_Artifact.ArtifactKind.Group:
					a.ArtifactType = ArtifactType.Group;
					a.Group = artifact.Name;
					break;
				default:
					a.ArtifactType = ArtifactType.DataObject;
					a.Artifact_Group = new xpdl.Artifact_Group();
					a.Artifact_Group.DataObject = new xpdl.DataObject();
					a.Artifact_Group.DataObject.Id = a.Id;
					a.Artifact_Group.DataObject.Name = artifact.Name;
					if (!string.IsNullOrEmpty(artifact.State))
						a.Artifact_Group.DataObject.State = artifact.State;
					a.Artifact_Group.DataObject.RequiredForStart = artifact.RequiredForStart;
					a.Artifact_Group.DataObject.ProducedAtCompletion = artifact.ProducedAtCompletion;
					DataFieldsHelper.XPDLDataFields(grp, artifact);
					break;
			}
			NodeGraphicsHelper.Graphics(grp, artifact);
		}
	}
}
