/*
 * Represents one diagram artifact, which is a data object, group or annotation, together with its
 * data-object flags, state, annotation text and an optional text template. When a template is set,
 * the Text getter runs it through Expand, which replaces two-character ^ codes via Decode with
 * metadata read from ParentDiagram or from the enclosing pool or lane. When no template is set,
 * Text returns the stored annotation. Collecting the artifact registers it by ID in the tree's
 * BPMN_Artifacts table, and uncollecting removes it. DefaultName numbers new artifacts from a
 * static counter that every instance shares.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml.Serialization;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document
{
	/// 
	/// Summary description for BPD_Artifact.
	/// 
	[Serializable]
	public class BPD_Artifact : BPD_Base, IArtifactObjectAttr, IDataObjectArtifactAttr, IAnnotationArtifactAttr,	IGroupingArtifactAttr
	{
		/// <summary>
		/// Shared by all artifacts and bumped on each DefaultName call; it is never reset here, so
		/// names keep counting up for the life of the process.
		/// </summary>
		static int fNextSequenceNumber = 1;

		public enum ArtifactKind
		{
			DataObject = 0,
			Group = 1,
			Annotation = 2
		}

		#region MembersData
		string			fState = "";
		/// <summary>
		/// New artifacts start as annotations, so IconIndex and DefaultName treat them as
		/// annotations until ArtifactType is set.
		/// </summary>
		BPMN.Document.BPD_Artifact.ArtifactKind		fArtifactType = BPD_Artifact.ArtifactKind.Annotation;
		/// <summary>
		/// When non-empty, this replaces fAnnotation as the source of Text; it must not be null,
		/// since Text reads its Length.
		/// </summary>
		string			 template  = "";
   		string			fAnnotation = "";
		bool				fRequiredForStart = true;
		bool				fProducedAtCompletion = true;

		/// <summary>
		/// Created on first read of Lanes and set back to null by XBPD_Artifact.
		/// </summary>
		BPD_GroupingCollection fLanes = null;
		#endregion

		#region Properties
		[Description("State indicates the impact the Process has had on the Data Object"), Category("IDataObjectArtifactAttr")]
		public string			State
		{
			get	{	return fState;	}
			set	{	fState = value;	}
		}

		[Category("IArtifactObjectAttr"), Description("The type of artifact"), ReadOnly(true)]
		public BPMN.Document.BPD_Artifact.ArtifactKind		ArtifactType
		{
			get	{	return fArtifactType;	}
			set	{	fArtifactType = value;	}
		}

		[Description("Text of the annotation"), Category("IAnnotationArtifactAttr") , XmlIgnore ]
		public string			Annotation
		{
			get	{	return fAnnotation;	}
			set	{	fAnnotation = value;	}
		}

		[Description("Annotation template"), Category("IAnnotationArtifactAttr")]
		public string			Template
		{
			get	{	return template;	}
			set	{	template = value;	}
		}

		/// <summary>
		/// Maps one code character to text; any character not listed returns an empty string, so
		/// Expand drops unknown codes. The date, author, version, name, description and
		/// canonical-name codes read ParentDiagram, which must be set by then.
		/// </summary>
		string Decode(char command)
		{
			string Result = "";
			String	Temp = Convert.ToString(command);

			switch( Temp[0] )
			{
				case 'M':
					Result = ParentDiagram.ModificationDate.ToLongDateString();
					break;

				case 'm':
					Result = ParentDiagram.ModificationDate.ToShortDateString();
					break;

				case 'C':
					Result = ParentDiagram.CreationDate.ToLongDateString();
					break;

				case 'c':
					Result = ParentDiagram.CreationDate.ToShortDateString();
					break;

				case 'A':
					Result = ParentDiagram.Author;
					break;

				case 'V':
					Result = ParentDiagram.Version;
					break;

				case 'N':
					Result = ParentDiagram.Name;
					break;

				case 'D':
					Result = ParentDiagram.Description;
					break;

				case 'P':
					Result = ParentDiagram.CanonicalName;
					break;

				case 'L':
					// Only this code yields text that does not come from the model.
					Result = Environment.NewLine;
					break;

				case 'p':
					// The pool and lane codes yield an empty string when the artifact has no
					// enclosing pool or lane.
					if( EnclosingPool != null )
						Result = EnclosingPool.Name;
					break;

				case 'l':
					if( EnclosingLane != null )
						Result = EnclosingLane.Name;
					break;
			}
			return Result;
		}
		/// <summary>
		/// Copies the input, turning "^x" into Decode('x') and "^^" into a literal '^'; a '^' in
		/// the last position is copied as is. Example: with Version "1.2", "Rev ^V ^^" becomes "Rev
		/// 1.2 ^".
		/// </summary>
		string Expand(string input)
		{
			string Result = "";
			int Index = 0;

			while( Index < input.Length )
			{
				if(input[Index] == '^' && Index + 1 < input.Length)
				{
					if(input[Index+1] == '^' )
					{
						Result += input[Index];
					}
					else
						Result += Decode(input[Index+1]);

					// Skips the code character consumed with the '^', so together with the
					// increment below the scan advances by two.
					Index++;
				}
				else
					Result += input[Index];

				Index++;
			}

			return Result;
		}

		[Description("Text of the annotation"), Category("IAnnotationArtifactAttr")]
		public string			Text
		{
			get						
			{
				if ( Template.Length > 0 )
				{
					return Expand(Template);
				}
				else
					return fAnnotation;	
			}
			// The setter always writes fAnnotation, but while a template is set the getter keeps
			// returning the expanded template instead.
			set	{	fAnnotation = value;	}
		}

		[Description("This means that the Input is required for the activity to start"), Category("IDataObjectArtifactAttr")]
		public bool				RequiredForStart
		{
			get	{	return fRequiredForStart;	}
			set	{	fRequiredForStart = value;	}
		}

		[Description("This means that the Output will be produced when the activity has been completed")
            , Category("IDataObjectArtifactAttr")]
		public bool				ProducedAtCompletion
		{
			get	{	return fProducedAtCompletion;	}
			set	{	fProducedAtCompletion = value;	}
		}

		[Description("Pool"), Category("IArtifactObjectAttr"), XmlIgnore]
		public BPD_Pool Pool
		{
			get {return EnclosingPool ;} 
		}


		[Description("Lanes collection"), Category("IArtifactObjectAttr"), XmlIgnore]
		public BPD_GroupingCollection Lanes
		{
			get 
			{
				if(fLanes == null)
					fLanes = new BPD_GroupingCollection();
				return fLanes;
			}
		}

		[Description("Data object associated properties"), Category("IDataObjectArtifactAttr"), XmlIgnore, Browsable(false)]
		public override BPD_PropertyCollection Properties
		{
         get 
         {
            // Returns the Property collection inherited from the base class.
            return Property;
         }
		}
		#endregion

		#region Base class overrides

		public override void Accept(BP_BaseVisitor visitor)
		{
			this.Accept<BPD_Artifact>(this, visitor);
		}

		public override Type[] AllowableParentTypes()
		{
			Type[] acceptableParents = {	typeof(BPD_Diagram),
											typeof(BPD_SubProcess),
											typeof(BPD_Process),
											typeof(BPD_Pool),
											typeof(BPD_Swimlane) };
			return acceptableParents;
		}

		public override Type[] AssociationTargets()
		{
			Type[] targets = {	typeof(BPD_Complex),
								typeof(BPD_XOR),
								typeof(BPD_OR),
								typeof(BPD_AND),
								typeof(BPD_SequenceFlow),
								typeof(BPD_MessageFlow),
								typeof(BPD_SubProcess),
								typeof(BPD_Process),
								typeof(BPD_Task),
								typeof(BPD_StartEvent),
								typeof(BPD_IntermediateEvent),
								typeof(BPD_EndEvent),
								typeof(BPD_Pool),
								typeof(BPD_Swimlane) };
			return targets;
		}

		public override BPTree.TreeIconIndex IconIndex()
		{
			BPTree.TreeIconIndex Icon;

			switch( ArtifactType )
			{
				case BPD_Artifact.ArtifactKind.DataObject:
					Icon = BPTree.TreeIconIndex.DataObjectArtifact;
					break;

				case BPD_Artifact.ArtifactKind.Group:
					Icon = BPTree.TreeIconIndex.GroupArtifact;
					break;

				default:
					Icon = BPTree.TreeIconIndex.AnnotationArtifact;
					break;
			}
			return Icon;
		}

		public BPD_Artifact()
		{
		}

		public BPD_Artifact(BPMNTree itsTree, string itsID)
         {
            XBPD_Artifact();
            ID = itsID;
            Tree = itsTree;
         }
      
		public override void OnCollect()
		{
            // Adds only when the ID is not already registered, so collecting twice keeps the first
            // entry; Tree must be a BPMNTree, or the cast yields null and the call throws.
            if ((Tree as BPMNTree).BPMN_Artifacts[ID] == null) (Tree as BPMNTree).BPMN_Artifacts.Add(ID, this);
		}

		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			return base.OnGetVisualChildren (itsChildren);
		}

		public override void OnUnCollect()
		{
            (Tree as BPMNTree).BPMN_Artifacts.Remove(ID);
		}

		void XBPD_Artifact()
		{
			fLanes = null;
		}


		public override void OnDeSerialize(BPTree theModel)
		{
		}

		//generate new diagram element names
		public override string DefaultName()
		{
			// Only Group artifacts get the group-specific resource key; data objects and
			// annotations share the generic one.
			String	ResName = (fArtifactType == BPD_Artifact.ArtifactKind.Group)   ? "DefaultNames.GroupArtifact" : "DefaultNames.Artifact";
			string defName = ProcessModelPlugin.Plugin.GetResourceString(ResName);

			// The postfix increment puts the current number in the name and then advances it, e.g.
			// "<name> 1" and then "<name> 2".
			return defName   + " " + fNextSequenceNumber++;
		}
		#endregion

		#region Deprecated methods


		//
		// utilize a copy constructor instead
		//
   		public virtual void Copy(BPD_Artifact x, BPD_Artifact y)
      		{
			// Copies from y into x. Because Text is read from y and written to x, x receives y's
			// expanded template as plain annotation text, and Template itself is not copied.
			base.Copy( x, y );
			x.Text = y.Text;
			x.ArtifactType = y.ArtifactType;
			x.ProducedAtCompletion = y.ProducedAtCompletion;
			x.RequiredForStart = y.RequiredForStart;
			x.State =y.State;
		}
		#endregion

		protected override string getRenderName()
		{
			// A state is shown after two spaces in brackets, e.g. "Order  [approved]"; a null or
			// empty State leaves the plain name.
			if(State != "" && State != null)
				return base.Name + "  [" + State + "]";
			else
				return base.Name;
		}

		#region OnOpenRequest Helpers
		public override object OnOpenRequest()
		{
			// Opening an artifact returns null, so no editor object is handed back.
			return null;
		}
		#endregion
	}
}
