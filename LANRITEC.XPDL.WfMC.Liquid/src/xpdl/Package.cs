/* Package.cs: the root element Package of an XPDL 2.0 document.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// The root element of an XPDL 2.0 package. PackageHeader is mandatory and is created by Init; everything else is optional.
    /// </summary>
    public class Package : XmlCommonBase
    {
        /// <summary>
        /// Id is a plain attribute that is always present. Name, Language and QueryLanguage are
        /// optional, and each is paired with an m_IsValid flag that records whether it is set.
        /// </summary>
        protected string m_Id;
        protected string m_Name;
        protected bool m_IsValidName;
        protected string m_Language;
        protected bool m_IsValidLanguage;
        protected string m_QueryLanguage;
        protected bool m_IsValidQueryLanguage;
        /// <summary>
        /// The header is the only child that is always present: Init creates it and its setter
        /// refuses null. Every other child below starts null and is optional.
        /// </summary>
        protected PackageHeader m_PackageHeader;
        protected RedefinableHeader m_RedefinableHeader;
        protected ConformanceClass m_ConformanceClass;
        protected Script m_Script;
        protected ExternalPackages m_ExternalPackages;
        protected TypeDeclarations m_TypeDeclarations;
        protected Participants m_Participants;
        protected Applications m_Applications;
        protected DataFields m_DataFields;
        protected PartnerLinkTypes m_PartnerLinkTypes;
        protected Pools m_Pools;
        protected MessageFlows m_MessageFlows;
        protected Associations m_Associations;
        protected Artifacts m_Artifacts;
        protected WorkflowProcesses m_WorkflowProcesses;
        protected ExtendedAttributes m_ExtendedAttributes;
        /// <summary>
        /// Collect child elements and attributes from other namespaces. Both start empty.
        /// </summary>
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Package() { Init(); }
        public Package(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Creates a header named "PackageHeader", so a new Package already has its mandatory
        /// child. Every other child is null and every optional attribute is unset.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            m_Language = "";
            m_IsValidLanguage = false;
            m_QueryLanguage = "";
            m_IsValidQueryLanguage = false;
            m_PackageHeader = new PackageHeader("PackageHeader");
            m_RedefinableHeader = null;
            m_ConformanceClass = null;
            m_Script = null;
            m_ExternalPackages = null;
            m_TypeDeclarations = null;
            m_Participants = null;
            m_Applications = null;
            m_DataFields = null;
            m_PartnerLinkTypes = null;
            m_Pools = null;
            m_MessageFlows = null;
            m_Associations = null;
            m_Artifacts = null;
            m_WorkflowProcesses = null;
            m_ExtendedAttributes = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Package";
        }

        /// <summary>
        /// Copies the attributes with their validity flags, then deep-clones each present child in
        /// sequence order, then the wildcard content. The fresh header made by the copy's own Init
        /// is replaced by a clone of this one, so the two packages never share a header.
        /// </summary>
        public override Object Clone()
        {
            Package c = new Package(_elementName);
            c.m_Id = m_Id;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_Language = m_Language;
            c.m_IsValidLanguage = m_IsValidLanguage;
            c.m_QueryLanguage = m_QueryLanguage;
            c.m_IsValidQueryLanguage = m_IsValidQueryLanguage;
            c.m_PackageHeader = null;
            if (m_PackageHeader != null) c.m_PackageHeader = (PackageHeader)m_PackageHeader.Clone();
            c.m_RedefinableHeader = null;
            if (m_RedefinableHeader != null) c.m_RedefinableHeader = (RedefinableHeader)m_RedefinableHeader.Clone();
            c.m_ConformanceClass = null;
            if (m_ConformanceClass != null) c.m_ConformanceClass = (ConformanceClass)m_ConformanceClass.Clone();
            c.m_Script = null;
            if (m_Script != null) c.m_Script = (Script)m_Script.Clone();
            c.m_ExternalPackages = null;
            if (m_ExternalPackages != null) c.m_ExternalPackages = (ExternalPackages)m_ExternalPackages.Clone();
            c.m_TypeDeclarations = null;
            if (m_TypeDeclarations != null) c.m_TypeDeclarations = (TypeDeclarations)m_TypeDeclarations.Clone();
            c.m_Participants = null;
            if (m_Participants != null) c.m_Participants = (Participants)m_Participants.Clone();
            c.m_Applications = null;
            if (m_Applications != null) c.m_Applications = (Applications)m_Applications.Clone();
            c.m_DataFields = null;
            if (m_DataFields != null) c.m_DataFields = (DataFields)m_DataFields.Clone();
            c.m_PartnerLinkTypes = null;
            if (m_PartnerLinkTypes != null) c.m_PartnerLinkTypes = (PartnerLinkTypes)m_PartnerLinkTypes.Clone();
            c.m_Pools = null;
            if (m_Pools != null) c.m_Pools = (Pools)m_Pools.Clone();
            c.m_MessageFlows = null;
            if (m_MessageFlows != null) c.m_MessageFlows = (MessageFlows)m_MessageFlows.Clone();
            c.m_Associations = null;
            if (m_Associations != null) c.m_Associations = (Associations)m_Associations.Clone();
            c.m_Artifacts = null;
            if (m_Artifacts != null) c.m_Artifacts = (Artifacts)m_Artifacts.Clone();
            c.m_WorkflowProcesses = null;
            if (m_WorkflowProcesses != null) c.m_WorkflowProcesses = (WorkflowProcesses)m_WorkflowProcesses.Clone();
            c.m_ExtendedAttributes = null;
            if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Id collapses whitespace on set, so " p  1 " is stored as "p 1".
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        /// <summary>
        /// Name keeps whitespace as given, while Language and QueryLanguage collapse it. Each of
        /// the three getters throws LtInvalidStateException until its value has been set or its
        /// flag turned on.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// Changing a validity flag resets its value to "". Example: after Language = "en", setting
        /// IsValidLanguage = false leaves Language unset; a later IsValidLanguage = true makes it
        /// present but "".
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        public string Language { get { if (!m_IsValidLanguage) throw new LtInvalidStateException("The Property Language is not valid. Set LanguageValid = true"); return m_Language; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidLanguage = true; m_Language = value; } }
        public bool IsValidLanguage { get { return m_IsValidLanguage; }  set { if (value != m_IsValidLanguage) { Language = ""; m_IsValidLanguage = value; } } }
        public string QueryLanguage { get { if (!m_IsValidQueryLanguage) throw new LtInvalidStateException("The Property QueryLanguage is not valid. Set QueryLanguageValid = true"); return m_QueryLanguage; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidQueryLanguage = true; m_QueryLanguage = value; } }
        public bool IsValidQueryLanguage { get { return m_IsValidQueryLanguage; }  set { if (value != m_IsValidQueryLanguage) { QueryLanguage = ""; m_IsValidQueryLanguage = value; } } }
        /// <summary>
        /// Throw_IfPropertyIsNull guards the mandatory header, so PackageHeader cannot be set to
        /// null through this setter. The other child setters accept null, which drops that child.
        /// </summary>
        public PackageHeader PackageHeader { get { return m_PackageHeader; }  set { Throw_IfPropertyIsNull(value, "PackageHeader"); m_PackageHeader = value; } }
        public RedefinableHeader RedefinableHeader { get { return m_RedefinableHeader; }  set { m_RedefinableHeader = value; } }
        public ConformanceClass ConformanceClass { get { return m_ConformanceClass; }  set { m_ConformanceClass = value; } }
        public Script Script { get { return m_Script; }  set { m_Script = value; } }
        public ExternalPackages ExternalPackages { get { return m_ExternalPackages; }  set { m_ExternalPackages = value; } }
        public TypeDeclarations TypeDeclarations { get { return m_TypeDeclarations; }  set { m_TypeDeclarations = value; } }
        public Participants Participants { get { return m_Participants; }  set { m_Participants = value; } }
        public Applications Applications { get { return m_Applications; }  set { m_Applications = value; } }
        public DataFields DataFields { get { return m_DataFields; }  set { m_DataFields = value; } }
        public PartnerLinkTypes PartnerLinkTypes { get { return m_PartnerLinkTypes; }  set { m_PartnerLinkTypes = value; } }
        public Pools Pools { get { return m_Pools; }  set { m_Pools = value; } }
        public MessageFlows MessageFlows { get { return m_MessageFlows; }  set { m_MessageFlows = value; } }
        public Associations Associations { get { return m_Associations; }  set { m_Associations = value; } }
        public Artifacts Artifacts { get { return m_Artifacts; }  set { m_Artifacts = value; } }
        public WorkflowProcesses WorkflowProcesses { get { return m_WorkflowProcesses; }  set { m_WorkflowProcesses = value; } }
        public ExtendedAttributes ExtendedAttributes { get { return m_ExtendedAttributes; }  set { m_ExtendedAttributes = value; } }
        /// <summary>
        /// AnyElement and AnyAttributes have no setters. Callers edit the collections Init created
        /// in place.
        /// </summary>
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// The element table lists the children in the order they appear inside a Package: the
        /// mandatory PackageHeader, then the optional blocks from RedefinableHeader to
        /// ExtendedAttributes, then foreign elements. Each entry finds its property by name through
        /// GetProperty, so a renamed property must be renamed in its string here too.
        /// </summary>
        static Package()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Package", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsMnd("PackageHeader", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("PackageHeader"), XmlElementType.Element, typeof(PackageHeader), false),
                new ElementInfoSeqClsOpt("RedefinableHeader", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("RedefinableHeader"), XmlElementType.Element, typeof(RedefinableHeader)),
                new ElementInfoSeqClsOpt("ConformanceClass", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("ConformanceClass"), XmlElementType.Element, typeof(ConformanceClass)),
                new ElementInfoSeqClsOpt("Script", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("Script"), XmlElementType.Element, typeof(Script)),
                new ElementInfoSeqClsOpt("ExternalPackages", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("ExternalPackages"), XmlElementType.Element, typeof(ExternalPackages)),
                new ElementInfoSeqClsOpt("TypeDeclarations", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("TypeDeclarations"), XmlElementType.Element, typeof(TypeDeclarations)),
                new ElementInfoSeqClsOpt("Participants", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("Participants"), XmlElementType.Element, typeof(Participants)),
                new ElementInfoSeqClsOpt("Applications", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("Applications"), XmlElementType.Element, typeof(Applications)),
                new ElementInfoSeqClsOpt("DataFields", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("DataFields"), XmlElementType.Element, typeof(DataFields)),
                new ElementInfoSeqClsOpt("PartnerLinkTypes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("PartnerLinkTypes"), XmlElementType.Element, typeof(PartnerLinkTypes)),
                new ElementInfoSeqClsOpt("Pools", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("Pools"), XmlElementType.Element, typeof(Pools)),
                new ElementInfoSeqClsOpt("MessageFlows", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("MessageFlows"), XmlElementType.Element, typeof(MessageFlows)),
                new ElementInfoSeqClsOpt("Associations", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("Associations"), XmlElementType.Element, typeof(Associations)),
                new ElementInfoSeqClsOpt("Artifacts", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("Artifacts"), XmlElementType.Element, typeof(Artifacts)),
                new ElementInfoSeqClsOpt("WorkflowProcesses", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("WorkflowProcesses"), XmlElementType.Element, typeof(WorkflowProcesses)),
                new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes)),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Package).GetProperty("AnyElement")) };
            // The four named attributes have no namespace. Name, Language and QueryLanguage also
            // pass their validity property, which is how the serializer learns whether each is
            // present; Id passes none. The final entry routes attributes from other namespaces
            // into AnyAttributes.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(Package).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(Package).GetProperty("Name"), typeof(Package).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Language", "", typeof(Package).GetProperty("Language"), typeof(Package).GetProperty("IsValidLanguage"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("QueryLanguage", "", typeof(Package).GetProperty("QueryLanguage"), typeof(Package).GetProperty("IsValidQueryLanguage"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Package).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
