/* MessageFlow.cs: the element MessageFlow and its content group MessageFlow_Group.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// A message flow from Source to Target; its children are held in the MessageFlow_Group, as Lane holds them in Lane_Group.
    /// </summary>
    public class MessageFlow : XmlCommonBase
    {
        /// <summary>
        /// Id, Source and Target are always present as strings and default to "". Name is optional,
        /// so its value is paired with m_IsValidName, which records whether it has been set.
        /// </summary>
        protected string m_Id;
        protected string m_Name;
        protected bool m_IsValidName;
        protected string m_Source;
        protected string m_Target;
        /// <summary>
        /// Stays null until a caller assigns a group. Init does not create one, unlike the
        /// mandatory header that Package creates.
        /// </summary>
        protected MessageFlow_Group m_MessageFlow_Group;
        /// <summary>
        /// Collects attributes from namespaces other than the element's own (the "##other"
        /// wildcard), kept apart from the four named attributes.
        /// </summary>
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public MessageFlow() { Init(); }
        public MessageFlow(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Resets every named attribute to "", marks Name unset, leaves the group null and starts
        /// an empty wildcard attribute collection.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            m_Source = "";
            m_Target = "";
            m_MessageFlow_Group = null;
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "MessageFlow";
        }

        /// <summary>
        /// Copies the strings and the Name flag as they are and deep-clones the group if present.
        /// The wildcard attributes are cloned too, so the copy shares no child object with the
        /// source.
        /// </summary>
        public override Object Clone()
        {
            MessageFlow c = new MessageFlow(_elementName);
            c.m_Id = m_Id;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_Source = m_Source;
            c.m_Target = m_Target;
            c.m_MessageFlow_Group = null;
            if (m_MessageFlow_Group != null) c.m_MessageFlow_Group = (MessageFlow_Group)m_MessageFlow_Group.Clone();
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Id, Source and Target collapse whitespace when set, so " a   b " is stored as "a b".
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        /// <summary>
        /// Reading Name before it is set throws LtInvalidStateException. Setting it keeps
        /// whitespace as given and marks it set, so Name = "" stores a present but empty attribute
        /// rather than an absent one.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// Changing the flag resets the value. Going from true to false stores "" and marks Name
        /// unset. Going from false to true sets Name to "", which already raises the flag. Setting
        /// the flag to its current value does nothing, so the text is kept.
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        public string Source { get { return m_Source; }  set { value = WhitespaceUtils.Collapse(value); m_Source = value; } }
        public string Target { get { return m_Target; }  set { value = WhitespaceUtils.Collapse(value); m_Target = value; } }
        /// <summary>
        /// No null check: assigning null removes the group.
        /// </summary>
        public MessageFlow_Group MessageFlow_Group { get { return m_MessageFlow_Group; }  set { m_MessageFlow_Group = value; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Describes MessageFlow as a sequence with one child entry, the group, typed as a
        /// pseudo-element with an empty namespace, plus five attribute entries. Name also passes
        /// IsValidName, so the serializer can see whether the optional attribute is present; Id,
        /// Source and Target pass no such flag. The whitespace rule in each entry matches the rule
        /// its setter applies.
        /// </summary>
        static MessageFlow()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "MessageFlow", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("MessageFlow_Group", "", typeof(MessageFlow).GetProperty("MessageFlow_Group"), XmlElementType.PseudoElement, typeof(MessageFlow_Group)) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(MessageFlow).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(MessageFlow).GetProperty("Name"), typeof(MessageFlow).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Source", "", typeof(MessageFlow).GetProperty("Source"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Target", "", typeof(MessageFlow).GetProperty("Target"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(MessageFlow).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }

    /// <summary>
    /// The children of a MessageFlow element: the message, the object and the connector graphics.
    /// </summary>
    public class MessageFlow_Group : XmlCommonBase
    {
        /// <summary>
        /// Message, Object and ConnectorGraphicsInfos are optional and start null. m_AnyElement
        /// collects child elements from other namespaces and starts empty.
        /// </summary>
        protected MessageType m_Message;
        protected object_ m_object_;
        protected ConnectorGraphicsInfos m_ConnectorGraphicsInfos;
        protected ElementCol m_AnyElement;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public MessageFlow_Group() { Init(); }
        public MessageFlow_Group(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Message = null;
            m_object_ = null;
            m_ConnectorGraphicsInfos = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _elementName = "MessageFlow_Group";
        }

        /// <summary>
        /// Clones each present child and copies a clone of every wildcard element into the empty
        /// collection that the new instance's Init created, so no child object is shared.
        /// </summary>
        public override Object Clone()
        {
            MessageFlow_Group c = new MessageFlow_Group(_elementName);
            c.m_Message = null;
            if (m_Message != null) c.m_Message = (MessageType)m_Message.Clone();
            c.m_object_ = null;
            if (m_object_ != null) c.m_object_ = (object_)m_object_.Clone();
            c.m_ConnectorGraphicsInfos = null;
            if (m_ConnectorGraphicsInfos != null) c.m_ConnectorGraphicsInfos = (ConnectorGraphicsInfos)m_ConnectorGraphicsInfos.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public MessageType Message { get { return m_Message; }  set { m_Message = value; } }
        /// <summary>
        /// The element Object maps to a property named object_, because object is a C# keyword and
        /// cannot be a plain identifier. The reflection lookup in the static constructor must use
        /// this same name.
        /// </summary>
        public object_ object_ { get { return m_object_; }  set { m_object_ = value; } }
        public ConnectorGraphicsInfos ConnectorGraphicsInfos { get { return m_ConnectorGraphicsInfos; }  set { m_ConnectorGraphicsInfos = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Registered as a group, not an element. Its entries run in sequence order: Message,
        /// Object, ConnectorGraphicsInfos, then any foreign elements. The group has no attributes
        /// of its own.
        /// </summary>
        static MessageFlow_Group()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Group, "MessageFlow_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("Message", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(MessageFlow_Group).GetProperty("Message"), XmlElementType.Element, typeof(MessageType)),
                new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(MessageFlow_Group).GetProperty("object_"), XmlElementType.Element, typeof(object_)),
                new ElementInfoSeqClsOpt("ConnectorGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(MessageFlow_Group).GetProperty("ConnectorGraphicsInfos"), XmlElementType.Element, typeof(ConnectorGraphicsInfos)),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(MessageFlow_Group).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }
}
