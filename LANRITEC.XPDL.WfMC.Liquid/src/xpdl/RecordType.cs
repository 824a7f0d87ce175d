/*
 * Maps an XML element made of Member children, wildcard elements and wildcard attributes onto an
 * object. Init builds fresh, empty collections each time an instance is constructed, and Clone
 * deep-copies their contents. The static constructor fills the shared metadata arrays that the
 * ClassInfo, ClassElementInfo and ClassAttributeInfo overrides hand to the base class.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    public class RecordType : XmlCommonBase
    {
        protected MemberCol m_Member;//MemberCol
        protected ElementCol m_AnyElement;//MultiElement<ElementInfoUnTyped>
        protected AttributeCol _anyAttributes;//AttributeInfoAny

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        #region "Constructors"
        public RecordType() => Init();
        public RecordType(string elementName)
        {
            Init();
			// Init runs first because it resets _elementName to RecordType, so the requested name
			// must be assigned afterwards to stick.
			_elementName = elementName;
		}
        protected override void Init()
        {
            global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_Member = new MemberCol("Member", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
            // Holds child elements matched by the ##other wildcard rather than by a fixed name;
            // like m_Member it starts empty.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "RecordType";
        }
        #endregion
        #region "Copying"
        public override object Clone()
        {
            // The copy is built through the naming constructor so a custom element name is kept.
            // Each member and wildcard element is then cloned rather than shared, so changing the
            // copy leaves this instance untouched.
            RecordType i_RecordType = new RecordType(_elementName);
            foreach (Member xObj in m_Member) { i_RecordType.m_Member.Add((Member)xObj.Clone()); }
            foreach (Element xObj in m_AnyElement) { i_RecordType.m_AnyElement.Add((Element)xObj.Clone()); }
            i_RecordType._anyAttributes = (AttributeCol)_anyAttributes.Clone();

            return i_RecordType;
        }
        #endregion
        #region "Accessor Methods"

        public MemberCol Member => m_Member;

    public ElementCol AnyElement => m_AnyElement;

    public AttributeCol AnyAttributes => _anyAttributes;
    #endregion
        #region "Overridden Methods"
        protected override string TargetNamespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }

        public override string Namespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }
        public override XmlObjectBase GetBase() { return this; }

        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Runs once for the type and fills static metadata that every instance shares. Each
        /// property is looked up by its name string, so renaming Member, AnyElement or
        /// AnyAttributes without updating these strings makes GetProperty return null.
        /// </summary>
        static RecordType()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence,XmlElementType.Element, "RecordType","http://www.wfmc.org/2004/XPDL2.0alpha", null, true,false);

            ElementInfo[]	xelementInfo = {
                    new ElementInfoSeqClsCol("Member","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(RecordType).GetProperty("Member"), XmlElementType.Element)
,
                    new ElementInfoSeqUntpdCol("AnyElement","", typeof(RecordType).GetProperty("AnyElement"))

			    };
            ms_elementInfo = xelementInfo;
            AttributeInfo[]	xattributeInfo = {
                    new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha",typeof(RecordType).GetProperty("AnyAttributes")
                      , true
                      , "##other"
                      , "http://www.wfmc.org/2004/XPDL2.0alpha"
                      , null)
                
			    };
            ms_attributeInfo = xattributeInfo;
        }
        #endregion
    }
}
