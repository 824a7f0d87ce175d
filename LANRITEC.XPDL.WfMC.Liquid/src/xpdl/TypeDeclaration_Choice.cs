/*
 * Models an XML choice among nine type declaration elements and holds at most one of them at a
 * time. Every setter first calls ClearChoice, which nulls all nine fields and records the chosen
 * element's name in _validElement. Only then is the new value stored, so the fields and
 * ChoiceSelectedElement stay consistent. The static constructor describes the class as a choice
 * group of PseudoElement type, with one optional class-typed entry per member and no attributes.
 * Clone deep-copies whichever member is set and copies the selection name without going through
 * the setters.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Element TypeDeclaration_Choice.
    /// </summary>
    /// <seealso cref="BasicType" />
    /// <seealso cref="DeclaredType" />
    /// <seealso cref="SchemaType" />
    /// <seealso cref="ExternalReference" />
    /// <seealso cref="RecordType" />
    /// <seealso cref="UnionType" />
    /// <seealso cref="EnumerationType" />
    /// <seealso cref="ArrayType" />
    /// <seealso cref="ListType" />
    public class TypeDeclaration_Choice : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        /// <summary>
        /// At most one of these nine fields is non-null at any time, and _validElement records
        /// which one.
        /// </summary>
        protected BasicType m_BasicType;
        protected DeclaredType m_DeclaredType;
        protected SchemaType m_SchemaType;
        protected ExternalReference m_ExternalReference;
        protected RecordType m_RecordType;
        protected UnionType m_UnionType;
        protected EnumerationType m_EnumerationType;
        protected ArrayType m_ArrayType;
        protected ListType m_ListType;
        /// <summary>
        /// Holds the property name of the selected member, or an empty string when nothing is
        /// selected; it is exposed as ChoiceSelectedElement.
        /// </summary>
        protected string _validElement;
        static private LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        static private LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        static private LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public TypeDeclaration_Choice() { Init(); }

        public TypeDeclaration_Choice(string elementName) {
            Init();
            // Overrides the default name that Init sets, so it must follow the Init call.
            _elementName = elementName;
        }

        protected override void Init() {
            // Writes a static field on Registration shared beyond this instance, on every
            // construction and clone.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_BasicType = null;
            m_DeclaredType = null;
            m_SchemaType = null;
            m_ExternalReference = null;
            m_RecordType = null;
            m_UnionType = null;
            m_EnumerationType = null;
            m_ArrayType = null;
            m_ListType = null;
            _elementName = "TypeDeclaration_Choice";
            // An empty string means no member is selected, which matches the all-null fields
            // above.
            _validElement="";
        }

        /// <summary>
        /// Resets the choice to a single selection: every member is dropped, then the name passed
        /// in becomes the selection. Callers pass an empty string to leave nothing selected, and
        /// they must assign the matching field afterwards, or the recorded name would point at a
        /// null member.
        /// </summary>
        protected void ClearChoice(string selectedElement) {
            m_BasicType = null;
            m_DeclaredType = null;
            m_SchemaType = null;
            m_ExternalReference = null;
            m_RecordType = null;
            m_UnionType = null;
            m_EnumerationType = null;
            m_ArrayType = null;
            m_ListType = null;
            _validElement = selectedElement;
        }

        public override object Clone() {
            // The new instance already has all members null through Init, so each null assignment
            // below only restates that state before any member that is set gets cloned.
            TypeDeclaration_Choice c = new TypeDeclaration_Choice(_elementName);
            c.m_BasicType = null;
            // Each member is cloned only when it is set, which gives the copy its own object
            // instead of a shared reference.
            if (m_BasicType != null)
                c.m_BasicType = (BasicType) m_BasicType.Clone();

            c.m_DeclaredType = null;
            if (m_DeclaredType != null)
                c.m_DeclaredType = (DeclaredType) m_DeclaredType.Clone();

            c.m_SchemaType = null;
            if (m_SchemaType != null)
                c.m_SchemaType = (SchemaType) m_SchemaType.Clone();

            c.m_ExternalReference = null;
            if (m_ExternalReference != null)
                c.m_ExternalReference = (ExternalReference) m_ExternalReference.Clone();

            c.m_RecordType = null;
            if (m_RecordType != null)
                c.m_RecordType = (RecordType) m_RecordType.Clone();

            c.m_UnionType = null;
            if (m_UnionType != null)
                c.m_UnionType = (UnionType) m_UnionType.Clone();

            c.m_EnumerationType = null;
            if (m_EnumerationType != null)
                c.m_EnumerationType = (EnumerationType) m_EnumerationType.Clone();

            c.m_ArrayType = null;
            if (m_ArrayType != null)
                c.m_ArrayType = (ArrayType) m_ArrayType.Clone();

            c.m_ListType = null;
            if (m_ListType != null)
                c.m_ListType = (ListType) m_ListType.Clone();

            // Copied as a plain field because the copy's members were assigned directly, bypassing
            // ClearChoice, which would otherwise have recorded the name.
            c._validElement = _validElement;
            return c;
        }


        override protected string TargetNamespace{
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }
        /// <summary>
        /// Element BasicType.
        /// </summary>
        public BasicType BasicType {
            get { return m_BasicType;}
            set {
                // Selecting a member drops whichever one was held before. Example: with
                // DeclaredType set, assigning BasicType = b leaves DeclaredType null, BasicType b
                // and ChoiceSelectedElement "BasicType". Assigning null clears the whole choice,
                // even when a different member was the one selected.
                ClearChoice(value != null ? "BasicType" : "");
                if (value == null) m_BasicType=null; else m_BasicType = value; 
            }
        }

        /// <summary>
        /// Element DeclaredType.
        /// </summary>
        public DeclaredType DeclaredType {
            get { return m_DeclaredType;}
            set {
                // Same pattern as BasicType: ClearChoice runs before the field is stored, so the
                // new value is not wiped by it.
                ClearChoice(value != null ? "DeclaredType" : "");
                if (value == null) m_DeclaredType=null; else m_DeclaredType = value; 
            }
        }

        /// <summary>
        /// Element SchemaType.
        /// </summary>
        public SchemaType SchemaType {
            get { return m_SchemaType;}
            set {
                // Assigning a SchemaType drops any other member; assigning null leaves no member
                // selected at all.
                ClearChoice(value != null ? "SchemaType" : "");
                if (value == null) m_SchemaType=null; else m_SchemaType = value; 
            }
        }

        /// <summary>
        /// Element ExternalReference.
        /// </summary>
        public ExternalReference ExternalReference {
            get { return m_ExternalReference;}
            set {
                // Follows the same rule, so setting ExternalReference to null also clears a
                // selected RecordType or any other member.
                ClearChoice(value != null ? "ExternalReference" : "");
                if (value == null) m_ExternalReference=null; else m_ExternalReference = value; 
            }
        }

        /// <summary>
        /// Element RecordType.
        /// </summary>
        public RecordType RecordType {
            get { return m_RecordType;}
            set {
                // ClearChoice records "RecordType" before the field is stored, keeping
                // ChoiceSelectedElement aligned with the only non-null field.
                ClearChoice(value != null ? "RecordType" : "");
                if (value == null) m_RecordType=null; else m_RecordType = value; 
            }
        }

        /// <summary>
        /// Element UnionType.
        /// </summary>
        public UnionType UnionType {
            get { return m_UnionType;}
            set {
                // Same single-selection rule as the other members, with "UnionType" recorded as
                // the selected name.
                ClearChoice(value != null ? "UnionType" : "");
                if (value == null) m_UnionType=null; else m_UnionType = value; 
            }
        }

        /// <summary>
        /// Element EnumerationType.
        /// </summary>
        public EnumerationType EnumerationType {
            get { return m_EnumerationType;}
            set {
                // Selecting EnumerationType replaces any earlier selection; null empties the
                // choice.
                ClearChoice(value != null ? "EnumerationType" : "");
                if (value == null) m_EnumerationType=null; else m_EnumerationType = value; 
            }
        }

        /// <summary>
        /// Element ArrayType.
        /// </summary>
        public ArrayType ArrayType {
            get { return m_ArrayType;}
            set {
                // Selecting ArrayType nulls the eight other members before storing this one.
                ClearChoice(value != null ? "ArrayType" : "");
                if (value == null) m_ArrayType=null; else m_ArrayType = value; 
            }
        }

        /// <summary>
        /// Element ListType.
        /// </summary>
        public ListType ListType {
            get { return m_ListType;}
            set {
                // Last of the nine alternatives; it follows the same clear-then-store order as the
                // others.
                ClearChoice(value != null ? "ListType" : "");
                if (value == null) m_ListType=null; else m_ListType = value; 
            }
        }

        /// <summary>
        /// Valid Selected Element for Choice (BasicType, DeclaredType, SchemaType, ExternalReference, RecordType, UnionType, EnumerationType, ArrayType, ListType)
        /// </summary>
        /// <value>Selected value as String</value>
        public string ChoiceSelectedElement {
            // Returns the name recorded by the last setter, or an empty string after construction
            // or after any setter received null.
            get { return _validElement; }
        }

        override public string Namespace {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
         }

        override public LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() {
            return this;
        }

        override protected LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo {
            get {
                return ms_parentElementInfo;
            }
        }

        override protected LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo {
            get {
                return ms_elementInfo;
            }
        }

        override protected LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo {
            get {
                return ms_attributeInfo;
            }
        }

        static TypeDeclaration_Choice() {
            // Unlike the trigger classes, this class is declared as a Choice group of
            // PseudoElement type, so its metadata describes a set of alternatives rather than a
            // sequence.
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.PseudoElement, "TypeDeclaration_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("BasicType"), XmlObjectBase.XmlElementType.Element, typeof(BasicType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("DeclaredType"), XmlObjectBase.XmlElementType.Element, typeof(DeclaredType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("SchemaType"), XmlObjectBase.XmlElementType.Element, typeof(SchemaType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("ExternalReference"), XmlObjectBase.XmlElementType.Element, typeof(ExternalReference)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("RecordType"), XmlObjectBase.XmlElementType.Element, typeof(RecordType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("UnionType"), XmlObjectBase.XmlElementType.Element, typeof(UnionType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("EnumerationType"), XmlObjectBase.XmlElementType.Element, typeof(EnumerationType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("ArrayType"), XmlObjectBase.XmlElementType.Element, typeof(ArrayType)), 
            new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TypeDeclaration_Choice).GetProperty("ListType"), XmlObjectBase.XmlElementType.Element, typeof(ListType))};
            // An empty array rather than null, so the attribute metadata has zero entries instead
            // of a missing table.
            LiquidTechnologies.LtXmlLib5.AttributeInfo[] ig = new LiquidTechnologies.LtXmlLib5.AttributeInfo[0];
            ms_attributeInfo = ig;
        }

    } // End of Class TypeDeclaration_Choice

} // End of Namespace
