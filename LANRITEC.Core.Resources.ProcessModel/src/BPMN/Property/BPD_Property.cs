/*
 * Models a named, typed value attached to a BPMN object and kept in two indexes: its owner's
 * Property collection keyed by Name, and the tree's BPMN_Properties keyed by ID. SetParentEx, the
 * Name setter and DetachFromParent keep the owner entry in step with the current name, while
 * OnCollect and OnUnCollect maintain the tree index. The type code is derived from the stored
 * value when there is one, and setting it converts the value. The category is held as an ID and
 * resolved through the tree on first read.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property
{
    using System;
    using System.Drawing;
    using System.Xml.Serialization;

    using System.ComponentModel;
    using System.ComponentModel.Design;

	using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;

    [Serializable]
    public class BPD_Property : BPD_Object
    {
        /// <summary>
        /// Resolved lazily from fCategoryID; XmlSerializer writes the ID, since Category is marked
        /// XmlIgnore.
        /// </summary>
        private LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Category fCategory = null;
        private string fCategoryID;
        private object fValue;
        private bool fCorrelation;
        /// <summary>
        /// Only reported while fValue is null; otherwise the Type getter overwrites it from the
        /// value's runtime type.
        /// </summary>
        private TypeCode fType;
        private bool treatAsXPDLDataField = false;
		private bool isWF = false;

		public override void Accept(BP_BaseVisitor visitor)
		{
			Accept<BPD_Property>(this, visitor);
		}

        public BPD_Property()
        {
            XBPDProperty();
        }

        private void XBPDProperty()
        {
            // CategoryID is cleared before Category is set to null, because a null Category leaves
            // the ID untouched.
            this.Correlation = false;
            this.Type = TypeCode.String;
            this.CategoryID = "";
            this.Category = null;
        }

        [Description("* Category object reference")]
        [Category("BPMN Property")]
        [XmlIgnore]
        [Browsable(false) ]
        public LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Category Category
        {
            get 
            {
                // Resolves once and caches; a null result is not cached, so a missing category is
                // looked up again on each read.
                if ((fCategory == null) && (this.fCategoryID != ""))
                    fCategory = Tree.Categories[this.fCategoryID];
                return fCategory; 
            }
            set 
            {
                fCategory = value;
                // Setting null keeps the old ID, so the next read resolves the category from the
                // tree again.
                if (fCategory != null)
                    this.fCategoryID = fCategory.ID;
            }
        }

		[Description("Include this property in XPDL DataFields")]
		[Category("IProcessObjectAttr")]
		public bool IsXPDLDataField
		{
			get { return treatAsXPDLDataField; }
			set { treatAsXPDLDataField = value; }
		}

		[Category("IProcessObjectAttr")]
		[Description("Generate as a WF DependencyPropery")]
		public bool IsWFField
		{
			get { return isWF; }
			set { isWF = value; }
		}

		[Browsable( false )]
        [Description("* The ID of the category object")]
        [Category("BPMN Property")]
        public string CategoryID
        {
            get { return fCategoryID; }
            set { fCategoryID = value; }
        }

        [Description("The value of the property is a .NET object of any type")]
        [TypeConverter(typeof(BPD_PropertyValueConverter))]
        [Category("BPMN Property")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(false)]
        public object Value
        {
            get { return this.fValue; }
            set { this.fValue = value; }
        }

        [Description("Correlate incoming message with process instance")]
        [Category("BPMN Property")]
        public bool Correlation
        {
            get { return this.fCorrelation; }
            set { this.fCorrelation = value; }
        }

        [Category("BPMN Property")]
        [Description("The type of this property")]
        public TypeCode Type
        {
            get {
                // Example: after Value is set to the integer 5, this reports Int32 whatever code
                // was assigned before.
                if (this.fValue != null)
                    this.fType = System.Type.GetTypeCode(this.fValue.GetType());
                return this.fType; 
            }
            set 
            {
                try
                {
                    this.fType = value;
                    // fType is assigned before converting, so if ChangeType throws, for example
                    // setting Int32 while the value is null, the exception is discarded and Value
                    // keeps its old object.
                    this.fValue = Convert.ChangeType(this.fValue, fType);
                }
                catch (Exception)
                {
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public TypeCode ValueType
        {
            // Alias for Type that is hidden from the property grid and from XmlSerializer.
            get
            {
                return this.Type; 
            }
            set
            {
                this.Type = value;
            }
        }


        public BPD_Property(BPMNTree itsTree, string itsID)
        {
            XBPD_Property();
            this.Tree = itsTree;
            this.ID = itsID;
        }

        private void XBPD_Property()
        {
            this.XBPDProperty();
        }


        /// <summary>
        /// Shared by every instance in the process, so default names keep counting across trees.
        /// </summary>
        private static int fNextSequenceNumber = 1;
        public override string Name
        {
            get
            {
                return base.Name;
            }

            set
            {
                // Without a tree there is no owner to update, so only the name changes.
                if (this.Tree == null)
                {
                    base.Name = value;
                    return;
                }

                if (this.Parent == null)
                    this.Parent = (Tree as BPMNTree).FindOneByID(this.ParentID);

                BPD_Base owner = (this.Parent as BPD_Base);

                if (owner == null)
                {
                    base.Name = value;
                    return;
                }

                try
                {
                    // Remove under the old name, rename, then add under the new name; the owner's
                    // collection is keyed by Name, so any other order would leave a stale key.
                    // Exceptions here are ignored.
                    owner.Property.Remove(this.Name);
                    base.Name = value;
                    owner.Property.Add(this.Name, this);
                }
                catch
                {
                }
            }
        }

        public override string DefaultName()
        {
            string prefix = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_Property");

            // Example: if the resource text is P and the counter is 1, this returns P 1 and the
            // next call returns P 2.
            return prefix + " " + fNextSequenceNumber++;
        }

        public override void OnCollect()
        {
            // Adds only when the ID is not yet present, so repeated collection leaves one entry.
            if ((this.Tree as BPMNTree).BPMN_Properties[this.ID] == null)
                (this.Tree as BPMNTree).BPMN_Properties.Add(this.ID, this);
        }

        public override void OnUnCollect()
        {
            (this.Tree as BPMNTree).BPMN_Properties.Remove(this.ID);
        }


        public override void DetachFromParent()
        {
            // Removes the owner's entry under the current Name before the base detach runs.
            if (Parent is BPD_Base)
                (Parent as BPD_Base).Property.Remove(this.Name);
            base.DetachFromParent();
        }

        public virtual void Copy(BPD_Property x, BPD_Property y)
        {
            base.Copy(x, y);
        }

        public override void OnDeSerialize(BPTree  theModel)
        {
   
        }

        protected override System.Drawing.Color getRenderColor()
        {
            return Color.Black;

        }

        protected override string getRenderName()
        {
            return base.getRenderName();
        }

        public override object OnOpenRequest()
        {

            return null;
        }

        public override string UniqueID()
        {
            // Example: a base UniqueID of X becomes slX.
            return "sl" + base.UniqueID();
        }

        public override bool IsMoveable()
        {
            // Properties cannot be moved, copied or used as drop targets in the tree.
            return false;
        }

        public override bool IsCopyable()
        {
            return false;
        }

        /// <summary>
        /// Check if "this" object is a viable drop target
        /// for object "theObject"
        /// </summary>
        /// <param name="theObject">theObject to be dropped on "this"</param>
        /// <returns>true if "theObject" can be dropped on "this"</returns>
        public override bool OnCheckIsDropDestination(BPObject theObject)
        {
            return false;
        }

        public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
        {
            return base.Move(FromParentObject, ToParentObject);
        }

        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.Property;
        }

        public override void SetParentEx(BPObject itsParent)
        {
            base.SetParentEx(itsParent);
            BPD_Base owner = itsParent as BPD_Base;

            if (owner == null)
                return;

            // An existing entry under the same name is removed first, so the new one replaces it
            // instead of colliding.
            if (owner.Property[Name] != null)
                owner.Property.Remove(Name);

            owner.Property.Add(Name, this);
        }


        public override System.Type[] AllowableParentTypes()
        {
            // A single BPObject entry admits any BPObject as parent, though SetParentEx registers
            // the property only with BPD_Base owners.
            System.Type[] Types = new System.Type[1];
            Types[0] = typeof(BPObject);
            return Types;
        }

        public override string DuplicatedLabel(BPObject potentialParent)
        {
            return "~" +Name;
        }
    }
}
