/*
 * Defines the common base for BPMN diagram objects, which navigate an object tree and look up
 * connections and co-mappings held by the owning BPMNTree. BPD_Object supplies a dotted canonical
 * name and walks up the Parent chain to find the nearest lane, pool, process, subprocess or
 * diagram. It also derives supplier and target lists and counts from the tree's connection table.
 * BPD_Base adds connection-rule checks: scope tests on pools and subprocess levels, followed by an
 * exact type match against per-kind target tables. It also filters which children are shown and
 * stores named persistent properties as child BPD_Property objects, queuing each addition, change
 * or removal on the tree.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
  /// <summary>
  /// Base for every BPMN object; its navigation helpers only follow Parent links that are
  /// BPD_Object, so the walk ends at the first parent of any other type.
  /// </summary>
  public class BPD_Object : BPObject
    {

    #region ' Types '

    // ' Implementations
    public  enum Implementations
		{
			WebService = 0,
			ActiveFlow = 1,
			Other = 2,
			Unspecified = 3
		}

    // ' AssignTimes
    public  enum AssignTimes
		{
			Start = 0,
			End = 1,
		}
#endregion
		#region In every BPMN object

    /// <summary>
    /// Backing store for Documentation; it stays null until it is set.
    /// </summary>
    private string fDocumentation;

    // ' CoMapping
    [Browsable(false)]
    public string CoMappingID = "";
    /// <summary>
    /// Cached co-mapping object; the CoMapping getter rebuilds it from CoMappingID on every read,
    /// so CoMappingID is what really holds the link.
    /// </summary>
    protected BPObject fCoMapping;


    // ' BPD_Object
    public BPD_Object() : base()
		{
            // The constructor clears the co-mapping and AFInclude after the base constructor has
            // run.
            XBPD_Object();
		}

		// ' XBPD_Object
		private void XBPD_Object()
		{
			fCoMapping = null;
		    AFInclude = false;
		}

		// ' CanonicalName
		[Category("BPMN Common")]
		[Description ("The full position of the object in the model namespace")]
		[XmlIgnore()]
		public string CanonicalName
		{
			get
			{
                // Names are gathered from this object upward, so they are in child-to-ancestor
                // order and are reversed below.
                ArrayList names = new ArrayList();

                BPD_Object gbo=this;
				while (gbo!=null)
				{
                    // The tree root itself is never part of the name; the walk stops before adding
                    // it.
                    if (gbo == this.Tree.Root)
                        break;

                    // Measure points are passed through without adding a segment, so they never
                    // appear in the path.
                    if(!(gbo is BPD_MeasurePoint)) 
                        names.Add(gbo.Name);
					
					// A diagram's name is included and then the walk stops, so the name starts at
					// the nearest diagram. For example, diagram D, pool P and task T collect [T,
					// P, D] and yield "D.P.T".
					if ((gbo is BPD_Diagram)) break;
					// A parent that is not a BPD_Object ends the loop here, because the as-cast
					// gives null.
					gbo = gbo.Parent as BPD_Object;
				}
				
				string ret="";
				// The list is read back from its last index so that the outermost name comes
				// first.
				int i=names.Count-1;
				int cnt=0;
				while (cnt<names.Count)
				{
					cnt++;
					ret += names[i--];
					// A dot goes between segments but not after the last one; an empty list
					// returns "".
					if (cnt < names.Count) ret += ".";
				}
				return ret;

			}
		}

		// ' Documentation
		[Category("BPMN Common")]
		[Description ("Documentation")]
		public string Documentation
		{
			get
			{
				return this.fDocumentation;
			}
			set
			{
				this.fDocumentation = value;
			}
		}		

		// ' EnclosingLane
		[Browsable(false)]
		[XmlIgnore()]
		public BPD_Swimlane EnclosingLane
		{
			get
			{
				// The search starts at the parent, so an object that is itself a lane is not
				// returned; the result is the nearest enclosing lane, or null if none.
				BPD_Object gbo = this.Parent as BPD_Object;
				while (gbo !=null)
				{
					if (gbo is BPD_Swimlane) return gbo as BPD_Swimlane;
					gbo = gbo.Parent as BPD_Object;
				}
				return null;
			}
		}

		// ' EnclosingPool
		[Browsable(false)]
		[XmlIgnore()]
		public BPD_Pool EnclosingPool
		{
			get
			{
				// Same upward search for the nearest pool; the result is null when the object is
				// not inside a pool, and the connection rules below depend on that.
				BPD_Object gbo = this.Parent as BPD_Object;
				while (gbo !=null)
				{
					if (gbo is BPD_Pool) return gbo as BPD_Pool; 
					gbo = gbo.Parent as BPD_Object;
				}
				return null;

			}
		}

		// ' ParentProcess
		[Browsable(false)]
		[XmlIgnore()]
		public BPD_Process ParentProcess
		{
			get
			{
				// Returns the nearest BPD_Process ancestor, skipping the object itself.
				BPD_Object gbo = this.Parent as BPD_Object;
				while (gbo !=null)
				{
					if (gbo is BPD_Process) return gbo as BPD_Process; 
					gbo = gbo.Parent as BPD_Object;
				}
				return null;
			}
		}

		// ' ParentSubProcess
		[Browsable(false)]
		[XmlIgnore()]
		public BPD_SubProcess ParentSubProcess
		{
			get
			{
				// Returns the nearest BPD_SubProcess ancestor, or null for objects at top level;
				// the connection checks use this as the process level.
				BPD_Object gbo = this.Parent as BPD_Object;
				while (gbo !=null)
				{
					if (gbo is BPD_SubProcess) return gbo as BPD_SubProcess;
					gbo = gbo.Parent as BPD_Object;
				}
				return null;
			}
		}

		// ' ParentDiagram
		[Browsable(false)]
		[XmlIgnore()]
		public BPD_Diagram ParentDiagram
		{
			get
			{
				// Returns the nearest BPD_Diagram ancestor, or null when none is found.
				BPD_Object gbo = this.Parent as BPD_Object;
				while (gbo !=null)
				{
					if (gbo is BPD_Diagram) return gbo as BPD_Diagram;
					gbo = gbo.Parent as BPD_Object;
				}
				return null;
			}
		}

		// ' EnclosingProcess
		[Browsable(false)]
		[XmlIgnore()]
		public BPD_Process EnclosingProcess
		{
			get
			{
				// Walks upward to the nearest BPD_Process ancestor, starting at the parent.
				BPD_Object gbo = this.Parent as BPD_Object;
				while (gbo !=null)
				{
					if (gbo is BPD_Process) return gbo as BPD_Process;
					gbo = gbo.Parent as BPD_Object;
				}
				return null;
			}
		}

		// ' CoMapping_Object
		[Browsable(false)]
		[XmlIgnore()]
		public BPObject CoMapping 
		{
			get
			{
				// A null or empty ID means no co-mapping; otherwise the object is looked up in the
				// tree's BPMN_CoMaps on each read, so the cached field always follows the ID.
				if (this.CoMappingID != null && this.CoMappingID != "" ) 
				{
                    this.fCoMapping = (Tree as BPMNTree).BPMN_CoMaps[this.CoMappingID];
				} 
				else this.fCoMapping = null;

				return this.fCoMapping;
			}
			set
			{
				// The previous co-mapping is told it is uncollected before being replaced.
				if (this.fCoMapping != null) this.fCoMapping.OnUnCollect();
				this.fCoMapping = value;
				// The ID is kept in step with the object; setting null stores "".
				this.CoMappingID = (this.fCoMapping != null) ? this.fCoMapping.ID : "";
			}
		}

		// ' GetSupplierList
		public virtual ArrayList GetSupplierList()
		{
			// Delegates to the tree, which works out which objects supply this one.
			return (Tree as BPMNTree).GetSuppliersOf(this);
		}

        // ' GetContainedSupplierList
        public virtual ArrayList GetContainedSupplierList()
        {
            // Scans every connection in the tree and keeps those whose Target is accepted by
            // HasChild(…, true) on this object, i.e. connections ending inside it.
            ArrayList list = new ArrayList();
            foreach (stringBPD_ConnectionEntry ent in (Tree as BPMNTree).BPMN_Connections) {
              DictionaryEntry entry = (DictionaryEntry) ent;
              BPD_Connection con = entry.Value as BPD_Connection;
              if (HasChild(con.Target, true)) list.Add(con);
            }
            return (list);
        }

    // ' GetContainedTargetList
    public virtual ArrayList GetContainedTargetList()
    {
      // Mirror of GetContainedSupplierList, matching on the connection Source instead of the
      // Target.
      ArrayList list = new ArrayList();
      foreach (stringBPD_ConnectionEntry ent in (Tree as BPMNTree).BPMN_Connections) {
        DictionaryEntry entry = (DictionaryEntry) ent;
        BPD_Connection con = entry.Value as BPD_Connection;	
        if (HasChild(con.Source, true)) list.Add(con);
      }
      return (list);
    }
		// ' SupplierCount
		[Browsable(false)]
		public int SupplierCount
		{
			get
			{
				// Counts connections whose Target has this object's ID; connections with no target
				// are skipped. Matching is by ID, not by reference.
				int i = 0;
        foreach (DictionaryEntry entry in (Tree as BPMNTree).BPMN_Connections) {
          BPD_Connection con = entry.Value as BPD_Connection;
          if (con.Target != null && (con.Target.ID == this.ID) ) i++;
        }
        return i;
			}
		}

		// ' GetTargetList
		public virtual ArrayList GetTargetList()
		{
			return (Tree as BPMNTree).GetTargetsOf(this);
		}

		// ' TargetCount
		[Browsable(false)]
		public int TargetCount
		{
			get
			{
				// Counts connections whose Source has this object's ID, skipping those with a null
				// source.
				int tmpCount = 0;
        foreach (DictionaryEntry entry in (Tree as BPMNTree).BPMN_Connections) {
          BPD_Connection con = entry.Value as BPD_Connection;
          if (con.Source != null && (con.Source.ID == this.ID) ) tmpCount++;
        }
        return tmpCount;
			}
		}

		#endregion		

    }

		#region from Argumentation and BPMN Foundation Models
		// ' ---Argumentation Objext---
		[Serializable()]
		public class BPD_Base : BPD_Object, IGraphicalObjectAttr		
		{

			/// <summary>
			/// Modeler-defined properties; the collection is created in XBPD_Base and rebuilt on
			/// clone.
			/// </summary>
			private BPD_PropertyCollection fProperties;
			private BPD_PropertySet fPropertySet = null;

			// ' BPD_Base
			public BPD_Base() : base()
			{
				XBPD_Base();
			}

			// ' XBPD_Base
			private void XBPD_Base()
			{
				this.fCoMapping = null;
				this.fPropertySet = null;
        // A fresh empty collection is created here, so Property is non-null after construction
        // unless it is set to null later.
        this.fProperties = new BPD_PropertyCollection();
	    }

      /// <summary>
      /// Lazily replaced by an empty array in the Categories getter.
      /// </summary>
      private string[] fCategories = null;

			// ' Accept
			public override void Accept(BP_BaseVisitor visitor)
			{
				// Calls the generic Accept with BPD_Base as the type argument.
				this.Accept<BPD_Base>(this, visitor);
			}

			// ' GetTargetList
			public override ArrayList GetTargetList()
			{
				return (Tree as BPMNTree).GetTargetsOf(this);
			}

			// CanConnectWithSequenceFlow(withFlow as BPD_Connection)
			public virtual bool CanConnectWithSeqence(BPD_Base from, BPD_Base to)
			{
				// A missing end or a self-loop is refused before any tree walk.
				if (from == null || to == null) return false;
				if (from == to) return false;
			
				// both must be in same pool
				BPD_Pool fromEnclosingPool = from.EnclosingPool;
				BPD_Pool toEnclosingPool = to.EnclosingPool;
				
				// Objects outside any pool cannot take a sequence flow; both ends need the same
				// enclosing pool.
				if ((fromEnclosingPool == null) || (toEnclosingPool == null)) return false;
				if (!fromEnclosingPool.Equals(toEnclosingPool)) return false;

				// both must be in the same process level
				BPD_SubProcess fromES = from.ParentSubProcess;
				// A boundary event's subprocess level is lifted one step, because its flow leaves
				// at the level that contains that subprocess.
				if ((from is BPD_Event) && ((from as BPD_Event).IsBoundaryEvent) && (fromES != null) )
					fromES = from.ParentSubProcess.ParentSubProcess;
				BPD_SubProcess toES = to.ParentSubProcess;

				// Levels pass if both are top level or both are the same subprocess; one at top
				// level and one nested fails.
				if (!((fromES == null) && (toES == null)))
				{
					if ((fromES == null) || (toES == null)) return false;
					if (!fromES.Equals(toES)) return false;
				}

				bool ret = false;
				
				// The target type must equal an entry of the source's SequenceTargets exactly;
				// GetType equality means a subclass of a listed type does not match.
				System.Type[] sources = from.SequenceTargets();
				
				for(int i=0;i<sources.Length && !ret;i++)
				{
					ret = sources[i] == to.GetType();
				}

				return ret;
			}

			// ' CanConnectWithMessageFlow
			public virtual bool CanConnectWithMessage(BPD_Base from, BPD_Base to)
			{
				if (from == null || to == null) return false;
				if (from == to) return false;
			
				// neither must be in the same pool
				BPD_Pool fromEnclosingPool = from.EnclosingPool;
				BPD_Pool toEnclosingPool = to.EnclosingPool;
				
				// Message flows must cross pools: two ends in the same pool are refused, and ends
				// that lie outside any pool pass this test.
				if ((fromEnclosingPool != null) && (toEnclosingPool != null)
					&& fromEnclosingPool != null && toEnclosingPool != null
					&& fromEnclosingPool.Equals(toEnclosingPool)) return false;
				// An object may not send a message to its own enclosing pool, in either direction.
				if ((toEnclosingPool != null) && (from.Equals(toEnclosingPool))) return false;
				if ((fromEnclosingPool != null) && (to.Equals(fromEnclosingPool))) return false;
				
				// Either end lying inside a subprocess is refused, so message flows join only
				// top-level objects.
				if (!(from.ParentSubProcess == null) ) return false;
				if (!(to.ParentSubProcess == null) ) return false;

				bool ret = false;

				System.Type[] targets = from.MessageTargets();

				for(int i=0;i<targets.Length && !ret;i++)
				{
					ret = targets[i] == to.GetType();
				}

				return ret;
			}

			// ' CanConnectWithAssociation
			public virtual bool CanConnectWithAssociation(BPD_Base from, BPD_Base to)
			{
				if (from == null || to == null) return false;
				if (from == to) return false;

				// for boundary events and flows use parent.parent,
				// otherwise use parent

				BPD_SubProcess fromES = from.ParentSubProcess;
				BPD_SubProcess toES = to.ParentSubProcess;
				// Boundary events and flow objects are lifted one subprocess level at the source,
				// as for sequence flows; the same happens at the target below.
				if ((from is BPD_Event) && ((from as BPD_Event).IsBoundaryEvent)
					|| ((from is BPD_SequenceFlow) || (from is BPD_MessageFlow)))
					if (fromES != null) fromES = from.ParentSubProcess.ParentSubProcess;
				
				if ((to is BPD_Event) && ((to as BPD_Event).IsBoundaryEvent)
					|| ((to is BPD_SequenceFlow) || (to is BPD_MessageFlow)))
					if (toES != null) toES = to.ParentSubProcess.ParentSubProcess;

				if (!((fromES == null) && (toES == null)))
				{
					if ((fromES == null) || (toES == null)) return false;
					if (!fromES.Equals(toES)) return false;
				}

				bool ret = false;

				// For the default table, only BPD_Artifact is accepted as a target, matched by
				// exact type.
				System.Type[] targets = from.AssociationTargets();
				for(int i=0;i<targets.Length && !ret;i++)
				{
					ret = targets[i] == to.GetType();
				}

				return ret;
			}

			// ' CanConnectWithExceptionFlow
			public virtual bool CanConnectWithExceptionFlow(BPD_Base from, BPD_Base to)
			{
				// An exception flow must first pass every sequence-flow rule; then the target type
				// is checked again against ExceptionTargets.
				bool ret = CanConnectWithSeqence(from,to);
				if (!ret) return ret;

				ret = false;

				System.Type[] targets = from.ExceptionTargets();

				for(int i=0;i<targets.Length && !ret;i++)
				{
					ret = targets[i] == to.GetType();
				}

				return ret;
			}

			// ' CanConnectWithCompensation
			public virtual bool CanConnectWithCompensationAssociation(BPD_Base from, BPD_Base to)
			{
				if (from == null || to == null) return false;
				if (from == to) return false;

				// both must be in the same process level or at top
				BPD_SubProcess fromES = from.ParentSubProcess;
				BPD_SubProcess toES = to.ParentSubProcess;
				if (!((fromES == null) && (toES == null)))
				{
					if ((fromES == null) || (toES == null)) return false;
					if (!fromES.Equals(toES)) return false;
				}

				bool ret = false;
				
				System.Type[] targets = from.CompensationTargets();
				for(int i=0;i<targets.Length && !ret;i++)
				{
					ret = targets[i] == to.GetType();
				}

				return ret;
			}

			// ' SequenceTargets
			// all object types that a B can connect to		
			public virtual System.Type[] SequenceTargets()
			{
				// Each call builds a new array, so callers may change the result. Subclasses
				// override these tables to give each kind its own allowed targets.
				System.Type[] ret = new System.Type[9];

				ret[0] = typeof (BPObjects.BPMN.Process.BPD_SubProcess);
				ret[1] = typeof (BPObjects.BPMN.Process.BPD_Process);
				ret[2] = typeof (BPObjects.BPMN.Process.BPD_Task);
				ret[3] = typeof (BPObjects.BPMN.Gateway.BPD_XOR);
				ret[4] = typeof (BPObjects.BPMN.Gateway.BPD_OR);
				ret[5] = typeof (BPObjects.BPMN.Gateway.BPD_AND);
				ret[6] = typeof (BPObjects.BPMN.Gateway.BPD_Complex);
				ret[7] = typeof (BPObjects.BPMN.Event.BPD_IntermediateEvent);
				ret[8] = typeof (BPObjects.BPMN.Event.BPD_EndEvent);

				return ret;
			}

			// ' MessageTargets
			// all object types that a B can connect to		
			public virtual System.Type[] MessageTargets()
			{
				// Default message-flow targets; BPD_Pool is included, so a pool can receive a
				// message from outside.
				System.Type[] ret = new System.Type[6];

				ret[0] = typeof (BPObjects.BPMN.Event.BPD_StartEvent);
				ret[1] = typeof (BPObjects.BPMN.Process.BPD_SubProcess);
				ret[2] = typeof (BPObjects.BPMN.Process.BPD_Process);
				ret[3] = typeof (BPObjects.BPMN.Process.BPD_Task);
				ret[4] = typeof (BPObjects.BPMN.Grouping.BPD_Pool);
				ret[5] = typeof (BPObjects.BPMN.Event.BPD_IntermediateEvent);

				return ret;
			}

			// ' AssociationTargets
			// all object types that a B can connect to		
			public virtual System.Type[] AssociationTargets()
			{
				System.Type[] ret = new System.Type[1];

				ret[0] = typeof (BPObjects.BPMN.Document.BPD_Artifact);

				return ret;
			}

			// ' CompensationTargets
			// all object types that can be connected
			// with Compensation Association
			public virtual System.Type[] CompensationTargets()
			{
				// Default compensation targets: process, task and subprocess.
				System.Type[] ret = new System.Type[3];
				ret[0] = typeof (BPObjects.BPMN.Process.BPD_Process);
				ret[1] = typeof (BPObjects.BPMN.Process.BPD_Task);
				ret[2] = typeof (BPObjects.BPMN.Process.BPD_SubProcess);

				return ret;
			}

			// ' ExceptionTargets
			// all object types that can be connected
			// with the ExceptionFlow
			public virtual System.Type[] ExceptionTargets()
			{
				// Default exception-flow targets; these apply only after CanConnectWithSeqence has
				// already passed.
				System.Type[] ret = new System.Type[3];
				ret[0] = typeof (BPObjects.BPMN.Process.BPD_Process);
				ret[1] = typeof (BPObjects.BPMN.Process.BPD_Task);
				ret[2] = typeof (BPObjects.BPMN.Process.BPD_SubProcess);
		
				return ret;
			}

			// ' OnClone
			public override void OnClone(BPObject source, BPObject clone)
			{
				// The property collection is captured before base.OnClone and XBPD_Base run,
				// because XBPD_Base replaces it with a new empty collection.
				BPD_PropertyCollection tmpProp = this.Property;
				base.OnClone(source, clone);

				// Resets co-mapping and property set and creates a new property collection.
				XBPD_Base();
 
				if (tmpProp != null)
				foreach(stringBPD_PropertyEntry ent in tmpProp) {
					DictionaryEntry entry = (DictionaryEntry) ent;
					BPD_Property prop = entry.Value as BPD_Property;
					    if (prop != null) {
					      // Each property is shallow-cloned into the new collection, so the two
					      // collections do not share BPD_Property objects; properties that are not
					      // BPD_Property are dropped.
					      BPD_Property newProp = prop.ShallowClone() as BPD_Property;	
					      this.Property.Add(newProp.Name, newProp);
					    }
				}                
			}

			// ' OnGetVisualChildren
			public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
			{
				// The co-mapping, when set, is listed first among the visual children.
				if (CoMapping != null) itsChildren.Add(CoMapping);

			    foreach (stringBPObjectEntry en in Children) {
			      DictionaryEntry ent = (DictionaryEntry) en;
			      BPObject bpo = ent.Value as BPObject;
			      if (bpo != null) {
			        // Each kind of child is shown only when its bit is set in the tree's
			        // VisibilityMask and the child is VisibleInTree; an artifact of an unlisted
			        // kind keeps mask 0 and so is never added.
			        long mask = 0L;
			        if (bpo is BPD_Artifact) {
			          switch ((bpo as BPD_Artifact).ArtifactType) {
			              case BPD_Artifact.ArtifactKind.DataObject:
			                mask = 1024L;
			                break;
			              case BPD_Artifact.ArtifactKind.Annotation:
			                mask = 2048L;
			                break;
			              case BPD_Artifact.ArtifactKind.Group:
			                mask = 4096L;
			                break;
			          }

			          if ((bpo.Tree.VisibilityMask & mask) != 0L && bpo.VisibleInTree) itsChildren.Add(bpo);
			        } else if (bpo is BPD_Connection) {
			          // Connections use the 512 bit.
			          if ((bpo.Tree.VisibilityMask & 512L) != 0L && bpo.VisibleInTree)
			            itsChildren.Add(bpo);
			        } else if (bpo is BPD_MetricsSettings) {
			          // Metrics settings are never listed, whatever the mask.
			          continue;
			        } else if (bpo is BPD_Property) {
			          // Properties use the 128 bit; properties created by SetPersistentProperty
			          // are hidden anyway, since VisibleInTree is false.
			          if ((bpo.Tree.VisibilityMask & 128L) != 0L && bpo.VisibleInTree)
			            itsChildren.Add(bpo);
			        } else if (bpo is ExtensionSettings) {
			          // Extension settings use the 32 bit.
			          if ((bpo.Tree.VisibilityMask & 32L) != 0L && bpo.VisibleInTree)
			            itsChildren.Add(bpo);
			        } else if (bpo.VisibleInTree) itsChildren.Add(bpo);
			      }
			    }
			    return itsChildren;

			}

			// ' Name
			public override string Name
			{
				get
				{
					// When a co-mapping is present, its name overwrites the stored name on every
					// read, so a name set directly is replaced on the next get.
					if (CoMapping != null) base.Name = (CoMapping as CoMap).Name;
					return base.Name;
				}
				set
				{
					base.Name = value;
				}
			}

			// ' DuplicatedLabel
			public override string DuplicatedLabel(BPObject potentialParent)
			{
				string ret = this.Name;

				// Uniqueness is only enforced under a BPD_Base parent; otherwise the current name
				// is returned unchanged.
				if (!(potentialParent is BPD_Base)) return ret;

				int cnt = 0;

				while (!IsNameUnique(ret, potentialParent))
				{
					// A tilde is prefixed until IsNameUnique accepts the name, for example "A",
					// then "~A", then "~~A".
					ret = "~" + ret;
					cnt++;
					// After more than 50 prefixes the loop stops and returns a fixed fallback
					// label, so it always ends.
					if (cnt > 50) 
					{
						ret = "WTF!";
						break;
					}
				}
				return ret;
			}

		    // ' PropertySet (metrisation)
		    [Browsable(false)]
		    [XmlIgnore()]
		    [Category("BPMN Common")]
		    [Description ("Metricated property container")]	
		    public BPD_PropertySet PropertySet
		    {
			    get
			    {
				    return this.fPropertySet;
			    }
			    set
			    {
				    this.fPropertySet = value;
			    }
		    }

            // ' IGraphicalObjectAttr
            [Category("IGraphicalObjectAttr")]
            [Browsable(false)]
            [XmlIgnore()]
            [Description("Unique identifier of the object (is aliased to BPObject.ID)")]
            public string Id
            {
                get
                {
                    // Id is an alias for ID, so reading or writing either one gives the same
                    // value.
                    return ID;
                }
                set
                {
                    ID = value;
                }
            }

            
            // ' Property
            [Category("BPMN Common")]
            [Browsable(false)]
            [XmlIgnore()]
            [Description("Modeler defined properties")] 
            public BPD_PropertyCollection Property
            {
                get
                {
                    return this.fProperties;
                }
                set
                {
                    this.fProperties = value;
                }
            } 
            

            // ' Categories
            [Category("IGraphicalObjectAttr")]
            [Description("Category tags collection")]
            public string[] Categories
            {
                get
                {
                    // Never returns null; a null field is replaced by an empty array on first
                    // read.
                    if (this.fCategories == null) this.fCategories = new string[0]; ;
                    return fCategories;
                }
                set
                {
                    this.fCategories = value;
                }
            }

			// ' Properties
			[Browsable(false)]
			[XmlIgnore()]
			public virtual BPD_PropertyCollection Properties
			{
				get
				{
					// Same backing field as Property; both properties read and write the same
					// collection.
					return this.fProperties;
				}
				set
				{
					this.fProperties = value;
				} 
			}	

            // ' ExtensionSetting
            public virtual ExtensionSettings ExtensionSetting(string name)
            {
                // Linear search of the children for the first ExtensionSettings with the given
                // name; the result is null when none matches.
                foreach (stringBPObjectEntry ent in Children) {
                  DictionaryEntry entry = (DictionaryEntry) ent;
                  BPObject bpo = entry.Value as BPObject;
                  if (bpo is ExtensionSettings) {
                    if (bpo.Name == name) return bpo as ExtensionSettings;
                  }
                }
                return null;
            }

            // ' AddExtensionSetting
            public virtual ExtensionSettings AddExtensionSetting(string name)
            {
                // An existing setting with the name is returned as is, so repeated calls with a
                // name do not create duplicates.
                ExtensionSettings result = ExtensionSetting(name);

                if (result == null) {
                  result = new ExtensionSettings();

                  // The tree, ID and parent are set before OnCollect; Rooted is true only when
                  // this object is a BPTreeSettings.
                  result.Tree = base.Tree;
                  result.ID = result.UniqueID();
                  result.SetParentEx(this);
                  result.OnCollect();
                  result.Name = name;
                  result.Rooted = this is BPTreeSettings;
                  // The new setting is queued as an addition, changes are posted and the tree is
                  // marked dirty.
                  Tree.EnqueueAddition(result);
                  Tree.PostChanges();
                  Tree.Dirty = true;
                }
		
                return result;
            }

            // ' GetPersistentPropertiesTable
            public override Hashtable GetPersistentPropertiesTable()
            {
                // Returns null; this class keeps its persistent values in the Property collection
                // instead.
                return (null);
            }

		    // ' PersistentPropertyNames
		    public override string[] PersistentPropertyNames
		    {
			    get
			    {
				    IstringCollection keys = this.Property.Keys;
				    // An empty or null key set returns the shared EmptyStrings array instead of a
				    // new empty array.
				    if (keys == null || keys.Count == 0)
					    return LANRITEC.Core.Runtime.Properties.PersistentPropertiesHolder.EmptyStrings;
				
				    string[] ret = new string[keys.Count];
				    // Keys are copied into a new array, so callers cannot change the collection
				    // through it.
				    keys.CopyTo(ret, 0);
				    return ret;
			    }
		    }
		
		    // ' GetPersistentProperty
		    public override byte[] GetPersistentProperty(string propertyName, byte[] defaultValue)
		    {
			    BPD_Property property = this.Property[propertyName];
			    // An absent property gives the default; a stored value of another type makes the
			    // cast throw InvalidCastException.
			    return property==null ? defaultValue : (byte[])property.Value;
		    }

		    // ' GetPersistentProperty
		    public override double GetPersistentProperty(string propertyName, double defaultValue)
		    {
			    BPD_Property property = this.Property[propertyName];
			    // An absent property gives the default; the stored value must be a boxed double
			    // for the unboxing cast to work.
			    return property==null ? defaultValue : (double)property.Value;
		    }

            // ' GetPersistentProperty
            public override bool GetPersistentProperty(string propertyName, bool defaultValue)
		    {
			    BPD_Property property = this.Property[propertyName];
			    return property==null ? defaultValue : (bool)property.Value;
		    }

		    // ' GetPersistentProperty
		    public override string GetPersistentProperty(string propertyName, string defaultValue)
		    {
			    BPD_Property property = this.Property[propertyName];
			    return property==null ? defaultValue : (string)property.Value;
		    }

		    // ' GetPersistentProperty
		    public override object GetPersistentProperty(string propertyName)
		    {
			    BPD_Property property = this.Property[propertyName];
			    // Untyped read: an absent property gives null.
			    return property == null ? null : property.Value;
		    }
		
		    // ' SetPersistentProperty
		    public override void SetPersistentProperty(string propertyName, byte[] value)
		    {
			    // Each typed setter boxes its value and forwards it to the object overload, which
			    // holds all the logic.
			    SetPersistentProperty(propertyName, value as object);
		    }

		    // ' SetPersistentProperty
		    public override void SetPersistentProperty(string propertyName, double value)
		    {
			    SetPersistentProperty(propertyName, value as object);
		    }

            // ' SetPersistentProperty
		    public override void SetPersistentProperty(string propertyName, bool value)
		    {
			    SetPersistentProperty(propertyName, value as object);
		    }

		    // ' SetPersistentProperty
		    public override void SetPersistentProperty(string propertyName, string value)
		    {
			    SetPersistentProperty(propertyName, value as object);
		    }		

		    // ' SetPersistentProperty
		    public override void SetPersistentProperty(string propertyName, object value)
		    {
			    BPTree mTree = this.Tree;
			    // Five outcomes follow: existing and null removes the property; existing with an
			    // equal value does nothing; existing with a different value updates it; missing
			    // and null does nothing; missing with a value creates it.
			    BPD_Property target = this.Property[propertyName];

			
			    if (target != null) 
			    {
				    if (value == null) 
				    {
					    // The property leaves the collection first, then its removal is queued and
					    // posted.
					    Property.Remove(propertyName);
					    mTree.EnqueueRemoval(target);
					    mTree.PostChanges();
					    mTree.Dirty=true;
				    } 
				    else if (!value.Equals(target.Value)) 
				    {			    
					    target.Value=value;
					    mTree.EnqueueModification(target);
					    mTree.PostChanges();
					    mTree.Dirty=true;
				    }
			    }
			    else if(value!=null) 
			    {
				    target=new BPD_Property();
				    // A null or empty name leaves the new property's default Name, although the
				    // object still joins the tree.
				    if(propertyName!=null && propertyName!=string.Empty) target.Name = propertyName;
				    target.Tree=mTree;
				    target.ID=target.UniqueID();
				    // Persistent properties are hidden from the tree view.
				    target.VisibleInTree=false;
				    // The property is attached under this object before OnCollect.
				    target.SetParentEx(this);
				    target.OnCollect();
				    target.Value=value;
				    // The property is queued as an addition and the tree is marked dirty.
				    mTree.EnqueueAddition(target);
				    mTree.PostChanges();
				    mTree.Dirty=true;
			    }
		    }

		}
#endregion
}
