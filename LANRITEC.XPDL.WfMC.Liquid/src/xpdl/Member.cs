/* Member.cs: the element Member of a record type and its collection.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// One member of a record type: exactly one data type.
    /// </summary>
    public class Member : XmlCommonBase
    {
        /// <summary>
        /// The nine fields below are the branches of one choice. ClearChoice and the property
        /// setters keep at most one of them non-null, and _validElement names the branch that is
        /// set.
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
        /// Holds the chosen branch's name as a string such as "ArrayType", or "" when no branch is
        /// set. ChoiceSelectedElement exposes it read-only, so callers can tell which branch is
        /// present without testing nine properties for null.
        /// </summary>
        protected string _validElement;
        /// <summary>
        /// These three static tables are built once in the static constructor and shared by every
        /// Member. The base class reaches them only through ClassInfo, ClassElementInfo and
        /// ClassAttributeInfo.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Member() { Init(); }
        /// <summary>
        /// Init runs first and sets the name to "Member", so the name given here replaces that
        /// default. MemberCol.Add() and MemberCol.FromXml use this constructor to give each item
        /// the collection's element name.
        /// </summary>
        public Member(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Leaves a Member with no branch chosen and an empty selection name, so a new instance
        /// holds no data type until one setter is called.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_BasicType = null;
            m_DeclaredType = null;
            m_SchemaType = null;
            m_ExternalReference = null;
            m_RecordType = null;
            m_UnionType = null;
            m_EnumerationType = null;
            m_ArrayType = null;
            m_ListType = null;
            _validElement = "";
            _elementName = "Member";
        }

        /// <summary>
        /// Nulls every branch and records selectedElement as the choice. Each setter calls this
        /// before storing its own field, and that order matters: storing first would let this call
        /// wipe the new value.
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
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

        /// <summary>
        /// Deep copy. Each non-null branch is cloned through its own Clone, and the selection name
        /// is copied as is. The fields are written directly and ClearChoice never runs, so the copy
        /// keeps exactly the source's branch and shares no child object with it.
        /// </summary>
        public override Object Clone()
        {
            Member c = new Member(_elementName);
            c.m_BasicType = null;
            if (m_BasicType != null) c.m_BasicType = (BasicType)m_BasicType.Clone();
            c.m_DeclaredType = null;
            if (m_DeclaredType != null) c.m_DeclaredType = (DeclaredType)m_DeclaredType.Clone();
            c.m_SchemaType = null;
            if (m_SchemaType != null) c.m_SchemaType = (SchemaType)m_SchemaType.Clone();
            c.m_ExternalReference = null;
            if (m_ExternalReference != null) c.m_ExternalReference = (ExternalReference)m_ExternalReference.Clone();
            c.m_RecordType = null;
            if (m_RecordType != null) c.m_RecordType = (RecordType)m_RecordType.Clone();
            c.m_UnionType = null;
            if (m_UnionType != null) c.m_UnionType = (UnionType)m_UnionType.Clone();
            c.m_EnumerationType = null;
            if (m_EnumerationType != null) c.m_EnumerationType = (EnumerationType)m_EnumerationType.Clone();
            c.m_ArrayType = null;
            if (m_ArrayType != null) c.m_ArrayType = (ArrayType)m_ArrayType.Clone();
            c.m_ListType = null;
            if (m_ListType != null) c.m_ListType = (ListType)m_ListType.Clone();
            c._validElement = _validElement;
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Each setter clears all branches and then stores its value. Example: after BasicType = b
        /// and then DeclaredType = d, BasicType reads null and ChoiceSelectedElement is
        /// "DeclaredType". Assigning null to any branch, even one that is not chosen, clears the
        /// chosen branch too and leaves the selection as "".
        /// </summary>
        public BasicType BasicType { get { return m_BasicType; }  set { ClearChoice(value == null ? "" : "BasicType"); m_BasicType = value; } }
        public DeclaredType DeclaredType { get { return m_DeclaredType; }  set { ClearChoice(value == null ? "" : "DeclaredType"); m_DeclaredType = value; } }
        public SchemaType SchemaType { get { return m_SchemaType; }  set { ClearChoice(value == null ? "" : "SchemaType"); m_SchemaType = value; } }
        public ExternalReference ExternalReference { get { return m_ExternalReference; }  set { ClearChoice(value == null ? "" : "ExternalReference"); m_ExternalReference = value; } }
        public RecordType RecordType { get { return m_RecordType; }  set { ClearChoice(value == null ? "" : "RecordType"); m_RecordType = value; } }
        public UnionType UnionType { get { return m_UnionType; }  set { ClearChoice(value == null ? "" : "UnionType"); m_UnionType = value; } }
        public EnumerationType EnumerationType { get { return m_EnumerationType; }  set { ClearChoice(value == null ? "" : "EnumerationType"); m_EnumerationType = value; } }
        public ArrayType ArrayType { get { return m_ArrayType; }  set { ClearChoice(value == null ? "" : "ArrayType"); m_ArrayType = value; } }
        public ListType ListType { get { return m_ListType; }  set { ClearChoice(value == null ? "" : "ListType"); m_ListType = value; } }
        public string ChoiceSelectedElement { get { return _validElement; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Describes Member to the serializer as a choice group with nine optional class entries
        /// and no attributes. Each entry ties an element name to the property of the same name
        /// through GetProperty. GetProperty returns null for an unknown name, so renaming a
        /// property without changing its string here breaks that entry.
        /// </summary>
        static Member()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "Member", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("BasicType"), XmlElementType.Element, typeof(BasicType)),
                new ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("DeclaredType"), XmlElementType.Element, typeof(DeclaredType)),
                new ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("SchemaType"), XmlElementType.Element, typeof(SchemaType)),
                new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("ExternalReference"), XmlElementType.Element, typeof(ExternalReference)),
                new ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("RecordType"), XmlElementType.Element, typeof(RecordType)),
                new ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("UnionType"), XmlElementType.Element, typeof(UnionType)),
                new ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("EnumerationType"), XmlElementType.Element, typeof(EnumerationType)),
                new ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("ArrayType"), XmlElementType.Element, typeof(ArrayType)),
                new ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Member).GetProperty("ListType"), XmlElementType.Element, typeof(ListType)) };
            // Member has no attributes of its own, so this table is empty.
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }

    /// <summary>
    /// The repeated Member elements of its parent.
    /// </summary>
    public class MemberCol : XmlCollectionCommonBase
    {
        /// <summary>
        /// The namespace that items are matched against when reading and written in when writing.
        /// TargetNamespace and Namespace both return it, so unlike Member the collection takes its
        /// namespace from whoever builds it.
        /// </summary>
        protected string _targetNamespace;
        /// <summary>
        /// Internal, so only code in this assembly creates the collection. The bounds given here
        /// are kept for ValidateCount and copied unchanged by Clone.
        /// </summary>
        internal MemberCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        /// <summary>
        /// Both Add overloads return the item, so a caller can fill it in place. The parameterless
        /// overload names the new Member after the collection's element name rather than the
        /// default "Member".
        /// </summary>
        public Member Add(Member newClass) { base.Add(newClass); return newClass; }
        public Member Add() { Member newClass = new Member(_elementName); base.Add(newClass); return newClass; }
        /// <summary>
        /// Insert puts the object straight into the underlying list at index rather than going
        /// through base.Add. The indexer below casts each stored item back to Member.
        /// </summary>
        public void Insert(int index, Member obj) { _coll.Insert(index, obj); }
        public Member this[int index] { get { return (Member)_coll[index]; } }
        /// <summary>
        /// Copies the element name, namespace and bounds, then deep-clones each item in list order.
        /// The copy can be changed without touching this collection.
        /// </summary>
        public override object Clone()
        {
            MemberCol c = new MemberCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach (Member obj in _coll)
                c.Add((Member)obj.Clone());
            return c;
        }
        /// <summary>
        /// Checks the item count against the bounds before anything is written. It then writes each
        /// Member in list order under the collection's own namespace, with namespace registration
        /// off. An empty list writes no elements.
        /// </summary>
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            ValidateCount(context);
            foreach (Member cls in _coll)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }
        /// <summary>
        /// Reads a run of sibling elements. Each one whose name and namespace match becomes a new
        /// Member, is parsed starting from its own first child element, and is added in document
        /// order. The loop stops at the first element that does not match, or at the end, and
        /// returns that element or null so the caller goes on from there. Example: children Member,
        /// Member, Other give two items and return Other.
        /// </summary>
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            while (xmlChild != null)
            {
                if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;
                Member newClass = new Member(_elementName);
                XmlObjectBase.FromXml(newClass.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                base.Add(newClass);
                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
            }
            return xmlChild;
        }
        protected override string TargetNamespace { get { return _targetNamespace; } }
        public override string Namespace { get { return _targetNamespace; } }
    }
}
