/*
 * Holds the properties attached to a BPMN element and lists the visible ones as tree children. The
 * collection can come from a constructor or from SetPropertyCollection. SetParentEx also replaces
 * it with the parent's Property collection, and makes this set the parent's PropertySet. Add
 * places a property under a given parent and registers it in the tree's BPMN property table.
 */
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property
{
	public class BPD_PropertySet:BPD_Object
	{
		private BPD_PropertyCollection fProperties=null;
		private BP_Category fCategory=null;
		private string fCategoryID=null;
		private static int fNextSequenceNumber=1;
		public override void Accept(BP_BaseVisitor visitor)
		{
			Accept(this, visitor);
		}
		[XmlIgnore]
		public BP_Category Category
		{
			get{return fCategory;}
			set{fCategory=value;}
		}
		public string CategoryID
		{
			get{return this.fCategoryID;}
			set{this.fCategoryID=value;}
		}
		[XmlIgnore]
		public BPD_PropertyCollection Properties
		{
			get{return this.fProperties;}
			set{this.fProperties=value;}
		}
		public void SetPropertyCollection(BPD_PropertyCollection itsProperties)
		{
			this.fProperties=itsProperties;
		}
		protected override string getRenderName()
		{
			return base.Name;
		}
		public BPD_PropertySet()
		{
			XPropertySet();
		}
		/// <summary>
		/// Replaces any collection the set already held with the parent's Property collection. The
		/// parent must be a BPD_Base, because the result of the as-cast is used without a null
		/// check.
		/// </summary>
		public override void SetParentEx(BPObject itsParent)
		{
			base.SetParentEx (itsParent);
			(itsParent as BPD_Base).PropertySet=this;
			fProperties=(itsParent as BPD_Base).Property;
		}
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.PropertySet;
		}
		/// <summary>
		/// Appends the counter with no space and does not increment it, so every call gives the
		/// same suffix. The tree constructor sets it back to 1.
		/// </summary>
		public override string DefaultName()
		{
			string def=ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_PropertySet");
			string theName = def + 
				fNextSequenceNumber;
			return theName;
		}
		public BPD_PropertySet(BPMNTree itsTree, string itsID): base()
		{
			ID		= itsID;
			Tree	= itsTree;
			XPropertySet();
			fNextSequenceNumber=1;
		}
		public BPD_PropertySet(BPD_PropertyCollection itsProperties, BPD_Base itsParent):base()
		{
			Parent	 = itsParent;
			Tree	 = Parent.Tree;
			XPropertySet();
			fProperties=itsProperties;
		}
		protected void XPropertySet()
		{
			fProperties=new BPD_PropertyCollection();
		}
		/// <summary>
		/// Sets the tree before the parent, then queues the addition and stores the property by ID
		/// in the tree's property table, so the tree must be a BPMNTree.
		/// </summary>
		public void Add(BPD_Property p,BPD_Base itsParent)
		{
			p.Tree=itsParent.Tree;
			p.SetParentEx(itsParent);
			p.Tree.EnqueueAddition(p);
			(p.Tree as BPMNTree).BPMN_Properties.Add(p.ID,p);
		}
		/// <summary>
		/// Lists nothing unless bit 128 of the tree's visibility mask is set. Otherwise it lists
		/// each property marked VisibleInTree.
		/// </summary>
		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			if((Tree.VisibilityMask & 128L)==0)
				return itsChildren;
			if(fProperties==null)
				return itsChildren;
			foreach(stringBPD_PropertyEntry se in fProperties)
			{
				System.Collections.DictionaryEntry de=(System.Collections.DictionaryEntry)se;
				BPD_Property bp=de.Value as BPD_Property;
				if((bp!=null) && bp.VisibleInTree)
				{
					itsChildren.Add(bp);
				}
			}
			return itsChildren;
		}
	}
}
