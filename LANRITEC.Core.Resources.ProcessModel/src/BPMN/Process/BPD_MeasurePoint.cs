/*
 * Folder-like BPMN node that may nest inside other measure points and hold diagrams and other
 * children. It is kept in the BPMNTree's BPMN_MeasurePoints dictionary while collected, can never
 * be moved, copied or used as a drop target, and opens nothing. Exportable walks nested measure
 * points looking for a diagram, and GetTargetList offers children as targets either by type or by
 * having suppliers.
 */
using System;
using System.Collections;
using System.Drawing;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process {
    /// <summary>
    /// Summary description for BPD_MeasurePoint.
    /// </summary>
    [Serializable]
    public class BPD_MeasurePoint : BPD_Base
    {
        public override void Accept(BP_BaseVisitor visitor) {
            this.Accept<BPD_MeasurePoint>( this, visitor );
        }

        /// Summary : get diagram children of this process
        /// <returns>a list of diagram</returns>
        public ArrayList DiagramChildren() {
            // Only direct children are examined; diagrams inside nested measure points are not
            // included.
            ArrayList dChildren = new ArrayList();
            foreach(DictionaryEntry entry in this.Children) {
                if( entry.Value is Document.BPD_Diagram ) dChildren.Add( entry.Value );
            }
            return dChildren;
        }
        
        /// Summary : Returns wether this process can be exported.
        public bool Exportable {
            get {
                // True as soon as a direct child is a diagram; nested measure points are checked
                // recursively until one reports true, and no children gives false. Example: A
                // holds B and B holds a diagram, so A finds B, B finds the diagram and A is
                // exportable.
                bool result = false;
                foreach(DictionaryEntry entry in this.Children) {
                    BPD_Base obj = entry.Value as BPD_Base;
                    if( obj is Document.BPD_Diagram ) {
                        result = true;
                        break;
                    }
                    if( obj is BPD_MeasurePoint && !result ) { 
                        result = (obj as BPD_MeasurePoint).Exportable;    
                    }
                }
                return result;
            }            
        }
        
        public override Type[] AllowableParentTypes() {
            Type [] types = new Type[] { 
                                           typeof( BPD_MeasurePoint )
                                       };
            return types;
        }
        
        /// Get child of this node for display in the tree.
        public override System.Collections.ArrayList OnGetVisualChildren(ArrayList itsChildren) {
            foreach (DictionaryEntry theEntry in this.Children) {
                // Direct cast; only children with VisibleInTree set are listed.
                BPObject theObject = (BPObject) theEntry.Value;
                if(theObject.VisibleInTree) itsChildren.Add(theObject);        
            }
            return itsChildren;
        }

        public override string DefaultName() {
            string theName = ProcessModelPlugin.Plugin.GetResourceString( "DefaultNames.BPD_MeasurePoint" );
            // Uses the static counter declared at the end of the class, shared by all measure
            // points.
            return theName + " " + fNextSequenceNumber++;
        }

        /// <summary>
        /// Returns all BP folders and models that are potential targets for this folder.
        /// </summary>
        public override ArrayList GetTargetList() {
            // Diagrams, measure points, groupings and property sets count as targets when visible
            // in the tree; any other child counts when its GetSupplierList returns a non-empty
            // list.
            ArrayList theTargets = new ArrayList();
            
            foreach( DictionaryEntry Entry in Children) {
                BPD_Object TempTarget = Entry.Value as BPD_Object;
                
                if( TempTarget is Document.BPD_Diagram 
                    || TempTarget is BPD_MeasurePoint
                    || TempTarget is Grouping.BPD_Grouping
                    || TempTarget is Property.BPD_PropertySet
                    ) {
                    if( TempTarget.VisibleInTree ) theTargets.Add( Entry.Value );                
                } else {
                    ArrayList supplierList = (Entry.Value as BPD_Object).GetSupplierList();
                    if( supplierList != null && supplierList.Count > 0 ) {
                        theTargets.Add( Entry.Value );
                        supplierList = null;    // legacy reference clean.
                    }
                }                      
            }            
            return theTargets;
        }


        public override void OnCollect() {
            // Adds only when the ID is absent, so collecting twice does not throw; the base
            // OnCollect is not called.
            if( (Tree as BPMNTree).BPMN_MeasurePoints[ID] == null )
                (Tree as BPMNTree).BPMN_MeasurePoints.Add( ID , this );
        }

        public override void SetParentEx(BPObject itsParent) {
            base.SetParentEx( itsParent );
        }

        /// <summary>
        /// Removes the dictionary entry; the base OnUnCollect is not called.
        /// </summary>
        public override void OnUnCollect() {
            (Tree as BPMNTree).BPMN_MeasurePoints.Remove( ID );
        }

        public virtual void Copy(BPD_MeasurePoint x,BPD_MeasurePoint y) {
            base.Copy(x,y);
        }
        
        /// <summary>
        /// Nothing is restored after deserialization.
        /// </summary>
        public override void OnDeSerialize( BPTree theModel )
        {
        }
        
        /// Summary : 	return the color scheme of this node.
        protected override System.Drawing.Color getRenderColor() {
            // Always black, whatever the node's state.
            return System.Drawing.Color.Black;
        }
        
        /// Summary : get the name of this node for displaying.
        protected override string getRenderName() {
            return base.getRenderName();
        }
        
        public override Object OnOpenRequest() {
            // An open request yields null.
            return null;
        }
        
        public BPD_MeasurePoint( BPTree itsTree , string itsID ) {
            XBPD_MeasurePoint();
            // Unlike BP_Department's constructor, ID is assigned before Tree.
            ID = itsID;
            Tree = itsTree;     // This will implicitely add the object to the tree's dictionary.
        }

        private void XBPD_MeasurePoint() {
        }
        
        //  return a unique ID beginning with "mp" and "."
        public override string UniqueID() {
            return "mp"+ base.UniqueID();
        }
        
        /// Summary : 	Returns if this node disallow move.
        public override bool IsMoveable() { return false;}
        /// <summary>
        /// Moves, copies and drops onto a measure point are all refused; Move itself still passes
        /// straight to the base when called.
        /// </summary>
        public override bool IsCopyable() { return false;}
        public override bool OnCheckIsDropDestination( BPObject theObject){ return false; }
        public override bool Move(BPObject FromParentObject,BPObject ToParentObject) {
            return base.Move( FromParentObject , ToParentObject );
        }

        public override BPTree.TreeIconIndex IconIndex() {return BPTree.TreeIconIndex.MeasurePoint; }
        public BPD_MeasurePoint() {
            XBPD_MeasurePoint();
        }
        /// <summary>
        /// Static, so one count is shared by every measure point.
        /// </summary>
        private static int fNextSequenceNumber = 1;
    }
}
