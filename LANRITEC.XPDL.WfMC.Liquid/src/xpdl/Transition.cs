/* Transition.cs: the element Transition (a sequence flow between two activities).
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// A transition from the activity From to the activity To; the attribute To is held in the property To_.
    /// </summary>
    public class Transition : XmlCommonBase
    {
        protected string m_Id;
        protected string m_From;
        protected string m_To_;
        protected string m_Name;
        /// <summary>
        /// The flag, not the stored string, decides whether the optional Name attribute is read
        /// back and written out.
        /// </summary>
        protected bool m_IsValidName;
        /// <summary>
        /// Quantity starts at 1 with its flag false. Unlike Name, its getter never checks the flag,
        /// so a transition without the attribute still reads as 1.
        /// </summary>
        protected int m_Quantity;
        protected bool m_IsValidQuantity;
        protected Condition m_Condition;
        protected Description m_Description;
        protected ExtendedAttributes m_ExtendedAttributes;
        protected Assignments m_Assignments;
        protected object_ m_object_;
        protected ConnectorGraphicsInfos m_ConnectorGraphicsInfos;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        /// <summary>
        /// These tables are filled once by the static constructor below, before any instance or
        /// static member is used. They find properties by their public names, so renaming a
        /// property without changing its string breaks serialization.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        /// <summary>
        /// Init runs before the element name is assigned, so the name given to the second
        /// constructor always replaces the default "Transition".
        /// </summary>
        public Transition() { Init(); }
        public Transition(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_From = "";
            m_To_ = "";
            m_Name = "";
            m_IsValidName = false;
            m_Quantity = 1;
            m_IsValidQuantity = false;
            m_Condition = null;
            m_Description = null;
            m_ExtendedAttributes = null;
            m_Assignments = null;
            m_object_ = null;
            m_ConnectorGraphicsInfos = null;
            // Zero to any number of elements from namespaces other than the target one are
            // accepted here; -1 means there is no upper limit.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Transition";
        }

        public override Object Clone()
        {
            // The element name is passed through, so a Transition read under a different tag keeps
            // that tag in the copy.
            Transition c = new Transition(_elementName);
            c.m_Id = m_Id;
            c.m_From = m_From;
            c.m_To_ = m_To_;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_Quantity = m_Quantity;
            c.m_IsValidQuantity = m_IsValidQuantity;
            // Each optional child is reset to null and then cloned only when present, so the copy
            // never shares a child object with this instance.
            c.m_Condition = null;
            if (m_Condition != null) c.m_Condition = (Condition)m_Condition.Clone();
            c.m_Description = null;
            if (m_Description != null) c.m_Description = (Description)m_Description.Clone();
            c.m_ExtendedAttributes = null;
            if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
            c.m_Assignments = null;
            if (m_Assignments != null) c.m_Assignments = (Assignments)m_Assignments.Clone();
            c.m_object_ = null;
            if (m_object_ != null) c.m_object_ = (object_)m_object_.Clone();
            c.m_ConnectorGraphicsInfos = null;
            if (m_ConnectorGraphicsInfos != null) c.m_ConnectorGraphicsInfos = (ConnectorGraphicsInfos)m_ConnectorGraphicsInfos.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            // This replaces the empty AttributeCol that Init built for the copy, so the copy keeps
            // the same extra attributes.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Id, From and To_ collapse whitespace on assignment, the same rule their attribute
        /// entries use, so values set in code match values read from XML.
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        public string From { get { return m_From; }  set { value = WhitespaceUtils.Collapse(value); m_From = value; } }
        /// <summary>
        /// The property carries a trailing underscore, but the attribute table maps it to the XML
        /// attribute "To".
        /// </summary>
        public string To_ { get { return m_To_; }  set { value = WhitespaceUtils.Collapse(value); m_To_ = value; } }
        /// <summary>
        /// Reading Name while its flag is false throws instead of returning the stored empty
        /// string, so check IsValidName first when the attribute may be absent.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// Assigning Name forces the flag to true, so the flag must be written after it. Any change
        /// of the flag, either way, resets Name to an empty string.
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        public int Quantity { get { return m_Quantity; }  set { m_IsValidQuantity = true; m_Quantity = value; } }
        /// <summary>
        /// The same ordering applies here. For example, if Quantity is 5 and IsValidQuantity is set
        /// to false, the Quantity setter stores 1 and sets the flag true, and then the flag becomes
        /// false, so Quantity reads 1.
        /// </summary>
        public bool IsValidQuantity { get { return m_IsValidQuantity; }  set { if (value != m_IsValidQuantity) { Quantity = 1; m_IsValidQuantity = value; } } }
        /// <summary>
        /// These child setters store the value as given, and null removes the optional element.
        /// Because the group is a sequence, setting one child leaves the others untouched.
        /// </summary>
        public Condition Condition { get { return m_Condition; }  set { m_Condition = value; } }
        public Description Description { get { return m_Description; }  set { m_Description = value; } }
        public ExtendedAttributes ExtendedAttributes { get { return m_ExtendedAttributes; }  set { m_ExtendedAttributes = value; } }
        public Assignments Assignments { get { return m_Assignments; }  set { m_Assignments = value; } }
        /// <summary>
        /// The table maps this property to the XML element "Object".
        /// </summary>
        public object_ object_ { get { return m_object_; }  set { m_object_ = value; } }
        public ConnectorGraphicsInfos ConnectorGraphicsInfos { get { return m_ConnectorGraphicsInfos; }  set { m_ConnectorGraphicsInfos = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// A static constructor runs once per type, before the first instance is created, so
        /// ClassInfo, ClassElementInfo and ClassAttributeInfo never return null to an instance.
        /// </summary>
        static Transition()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Transition", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // Entries are listed in sequence order, with the untyped AnyElement collection last,
            // so foreign elements are taken only after the known children.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("Condition", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("Condition"), XmlElementType.Element, typeof(Condition)),
                new ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("Description"), XmlElementType.Element, typeof(Description)),
                new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes)),
                new ElementInfoSeqClsOpt("Assignments", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("Assignments"), XmlElementType.Element, typeof(Assignments)),
                new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("object_"), XmlElementType.Element, typeof(object_)),
                new ElementInfoSeqClsOpt("ConnectorGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("ConnectorGraphicsInfos"), XmlElementType.Element, typeof(ConnectorGraphicsInfos)),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Transition).GetProperty("AnyElement")) };
            // Id, From and To carry no validity property and are always written. Name and Quantity
            // are optional, and Quantity is converted as an integer with a collapsed default of
            // "1", matching the value Init stores.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(Transition).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("From", "", typeof(Transition).GetProperty("From"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("To", "", typeof(Transition).GetProperty("To_"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(Transition).GetProperty("Name"), typeof(Transition).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Quantity", "", typeof(Transition).GetProperty("Quantity"), typeof(Transition).GetProperty("IsValidQuantity"), Conversions.ConversionType.type_integer, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "1")),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transition).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
