/*
 * Adapts a BPMN artifact object to the diagram editor by choosing what its shape shows, its
 * minimum size and its shape kind from the artifact's type. Each property casts the shared target
 * to BPD_Artifact and falls back when that cast fails.
 */
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

using System.Drawing;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
	public class ArtifactDeDa : BaseDeDa
	{
		public ArtifactDeDa( BPD_Object target, IParentDrawingAdapter parent )
			: base( target, parent )
		{ }

		protected override string TargetText
		{
			get
			{
				BPD_Artifact artifact = target as BPD_Artifact;
				// Only text annotations display their own Text; data objects, groups and targets
				// that are not artifacts use the base text.
				if ( artifact != null &&
					artifact.ArtifactType == BPD_Artifact.ArtifactKind.Annotation )
				{
					return artifact.Text;
				}
				else
					return base.TargetText;
			}
		}

		public override Size MinSize
		{
			get
			{
				BPD_Artifact artifact = target as BPD_Artifact;

				// Stays Size.Empty when the target is not an artifact or its kind is unlisted; the
				// annotation, data object and group kinds all get the minimum activity size.
				Size s = Size.Empty;

				if ( artifact != null )
				{
					switch ( artifact.ArtifactType )
					{
						case BPD_Artifact.ArtifactKind.Annotation:
							s = LayoutManagerConstants.MinimumActivitySize;
							break;

						case BPD_Artifact.ArtifactKind.DataObject:
							s = LayoutManagerConstants.MinimumActivitySize;
							break;

						case BPD_Artifact.ArtifactKind.Group:
							s = LayoutManagerConstants.MinimumActivitySize;
							break;
					}
				}

				return s;
			}
		}

		public override BPMNAdapterKind ShapeType
		{
			get
			{
				BPD_Artifact artifact = target as BPD_Artifact;
				if ( artifact != null )
				{
					switch ( artifact.ArtifactType )
					{
						case BPD_Artifact.ArtifactKind.Annotation:
							return BPMNAdapterKind.TextAnnotation;

						case BPD_Artifact.ArtifactKind.DataObject:
							return BPMNAdapterKind.DataObject;

						case BPD_Artifact.ArtifactKind.Group:
							return BPMNAdapterKind.Group;

					}
				}

				// Reached for targets that are not artifacts, or for artifact kinds without a case
				// above.
				return BPMNAdapterKind.None;
			}
		}

	} // class ArtifactDeDa

} // namespace LANRITEC.GUI.Editors.BPMN.Adapters
