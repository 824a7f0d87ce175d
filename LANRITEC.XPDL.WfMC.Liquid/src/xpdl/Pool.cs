/* Pool.cs: the element Pool and its collection.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// A pool: the process it shows (Process), its lanes and its graphics.
    /// </summary>
    public class Pool : XmlCommonBase
    {
        protected string m_Id;
        protected string m_Name;
        /// <summary>
        /// Tells whether Name holds a real value; while false, the Name getter throws instead of
        /// returning the stored empty string.
        /// </summary>
        protected bool m_IsValidName;
        /// <summary>
        /// Starts as HORIZONTAL but is only treated as set once m_IsValidOrientation is true;
        /// unlike Name, reading it never throws.
        /// </summary>
        protected Enumerations.Pool_Orientation m_Orientation;
        protected bool m_IsValidOrientation;
        protected string m_Process;
        protected bool m_IsValidProcess;
        protected string m_Participant;
        protected bool m_IsValidParticipant;
        /// <summary>
        /// Has no validity flag: it always holds a value, true until changed, matching the
        /// attribute default "true" in the static constructor.
        /// </summary>
        protected bool m_BoundaryVisible;
        /// <summary>
        /// Lanes, object_ and NodeGraphicsInfos are optional children; null means the element is
        /// absent, and Clone copies each only when it is present.
        /// </summary>
        protected Lanes m_Lanes;
        protected object_ m_object_;
        protected NodeGraphicsInfos m_NodeGraphicsInfos;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Pool() { Init(); }
        public Pool(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Id has no validity flag and starts as an empty string.
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            m_Orientation = Enumerations.Pool_OrientationFromString("HORIZONTAL");
            m_IsValidOrientation = false;
            m_Process = "";
            m_IsValidProcess = false;
            m_Participant = "";
            m_IsValidParticipant = false;
            // Parses the literal "true" under the collapse rule, so BoundaryVisible starts as
            // true; keep it in step with the attribute default below.
            m_BoundaryVisible = Conversions.booleanFromString("true", WhitespaceUtils.WhitespaceRule.Collapse);
            m_Lanes = null;
            m_object_ = null;
            m_NodeGraphicsInfos = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Pool";
        }

        public override Object Clone()
        {
            // Builds the copy through the constructor so Init runs first, then overwrites every
            // field; child objects are cloned, strings and flags copied.
            Pool c = new Pool(_elementName);
            c.m_Id = m_Id;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_Orientation = m_Orientation;
            c.m_IsValidOrientation = m_IsValidOrientation;
            c.m_Process = m_Process;
            c.m_IsValidProcess = m_IsValidProcess;
            c.m_Participant = m_Participant;
            c.m_IsValidParticipant = m_IsValidParticipant;
            c.m_BoundaryVisible = m_BoundaryVisible;
            // Reset to null explicitly so an absent child stays absent in the copy even if Init
            // ever stops nulling it.
            c.m_Lanes = null;
            if (m_Lanes != null) c.m_Lanes = (Lanes)m_Lanes.Clone();
            c.m_object_ = null;
            if (m_object_ != null) c.m_object_ = (object_)m_object_.Clone();
            c.m_NodeGraphicsInfos = null;
            if (m_NodeGraphicsInfos != null) c.m_NodeGraphicsInfos = (NodeGraphicsInfos)m_NodeGraphicsInfos.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Collapse trims the ends and folds inner whitespace runs to one space, e.g. "  p1   a "
        /// becomes "p1 a".
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        /// <summary>
        /// Setting Name also marks it valid. Unlike the other strings it uses Preserve, so
        /// whitespace is stored as given.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// Only a real change acts: the setter goes through Name = "", which clears the value and
        /// marks it valid, then stores the requested flag. Setting true from false leaves a valid
        /// empty Name; setting false clears the old value.
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        public Enumerations.Pool_Orientation Orientation { get { return m_Orientation; }  set { m_IsValidOrientation = true; m_Orientation = value; } }
        /// <summary>
        /// Switching the flag either way resets Orientation to HORIZONTAL through its setter, then
        /// stores the requested flag.
        /// </summary>
        public bool IsValidOrientation { get { return m_IsValidOrientation; }  set { if (value != m_IsValidOrientation) { Orientation = Enumerations.Pool_OrientationFromString("HORIZONTAL"); m_IsValidOrientation = value; } } }
        /// <summary>
        /// Throws LtInvalidStateException until Process is set or IsValidProcess is made true;
        /// setting it collapses whitespace and marks it valid.
        /// </summary>
        public string Process { get { if (!m_IsValidProcess) throw new LtInvalidStateException("The Property Process is not valid. Set ProcessValid = true"); return m_Process; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidProcess = true; m_Process = value; } }
        public bool IsValidProcess { get { return m_IsValidProcess; }  set { if (value != m_IsValidProcess) { Process = ""; m_IsValidProcess = value; } } }
        /// <summary>
        /// Follows the same rule as Process: reading throws while invalid, and writing collapses
        /// whitespace and sets the flag.
        /// </summary>
        public string Participant { get { if (!m_IsValidParticipant) throw new LtInvalidStateException("The Property Participant is not valid. Set ParticipantValid = true"); return m_Participant; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidParticipant = true; m_Participant = value; } }
        public bool IsValidParticipant { get { return m_IsValidParticipant; }  set { if (value != m_IsValidParticipant) { Participant = ""; m_IsValidParticipant = value; } } }
        public bool BoundaryVisible { get { return m_BoundaryVisible; }  set { m_BoundaryVisible = value; } }
        public Lanes Lanes { get { return m_Lanes; }  set { m_Lanes = value; } }
        /// <summary>
        /// Exposed for the XML child element named Object, as bound in the static constructor.
        /// </summary>
        public object_ object_ { get { return m_object_; }  set { m_object_ = value; } }
        public NodeGraphicsInfos NodeGraphicsInfos { get { return m_NodeGraphicsInfos; }  set { m_NodeGraphicsInfos = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Binds XML names to properties by reflection; the child entries are listed in sequence
        /// order: Lanes, Object, NodeGraphicsInfos, then foreign elements.
        /// </summary>
        static Pool()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Pool", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("Lanes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pool).GetProperty("Lanes"), XmlElementType.Element, typeof(Lanes)),
                new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pool).GetProperty("object_"), XmlElementType.Element, typeof(object_)),
                new ElementInfoSeqClsOpt("NodeGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pool).GetProperty("NodeGraphicsInfos"), XmlElementType.Element, typeof(NodeGraphicsInfos)),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Pool).GetProperty("AnyElement")) };
            // Optional attributes (Name, Orientation, Process, Participant) pass their IsValid
            // property along with the value property. Id and BoundaryVisible pass none.
            // Orientation's and BoundaryVisible's last arguments are defaults that match the
            // values Init assigns.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(Pool).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(Pool).GetProperty("Name"), typeof(Pool).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoEnum("Orientation", "", typeof(Pool).GetProperty("Orientation"), typeof(Pool).GetProperty("IsValidOrientation"), typeof(Enumerations).GetMethod("Pool_OrientationFromString"), typeof(Enumerations).GetMethod("Pool_OrientationToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "HORIZONTAL")),
                new AttributeInfoPrimitive("Process", "", typeof(Pool).GetProperty("Process"), typeof(Pool).GetProperty("IsValidProcess"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Participant", "", typeof(Pool).GetProperty("Participant"), typeof(Pool).GetProperty("IsValidParticipant"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("BoundaryVisible", "", typeof(Pool).GetProperty("BoundaryVisible"), Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "true")),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Pool).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }

    /// <summary>
    /// The repeated Pool elements of its parent.
    /// </summary>
    public class PoolCol : XmlCollectionCommonBase
    {
        /// <summary>
        /// Namespace used both to match incoming elements and to write outgoing ones for every Pool
        /// in this collection.
        /// </summary>
        protected string _targetNamespace;
        /// <summary>
        /// Internal, so only code in this assembly creates the collection, fixing its element name,
        /// namespace and occurrence bounds.
        /// </summary>
        internal PoolCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        public Pool Add(Pool newClass) { base.Add(newClass); return newClass; }
        /// <summary>
        /// Creates the Pool with this collection's element name, so it is written under that name
        /// rather than the default "Pool".
        /// </summary>
        public Pool Add() { Pool newClass = new Pool(_elementName); base.Add(newClass); return newClass; }
        /// <summary>
        /// Inserts straight into the underlying list rather than through base.Add.
        /// </summary>
        public void Insert(int index, Pool obj) { _coll.Insert(index, obj); }
        public Pool this[int index] { get { return (Pool)_coll[index]; } }
        public override object Clone()
        {
            PoolCol c = new PoolCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach (Pool obj in _coll)
                c.Add((Pool)obj.Clone());
            return c;
        }
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            // Checks the number of items against the occurrence bounds before anything is written.
            ValidateCount(context);
            foreach (Pool cls in _coll)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            // Reads a run of sibling elements: each one matching this collection's name and
            // namespace becomes a new Pool.
            while (xmlChild != null)
            {
                // The first sibling that does not match ends the run; it is returned so the
                // parent's parser can continue from it.
                if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;
                Pool newClass = new Pool(_elementName);
                // Fills the new Pool from the element's attributes and children, starting at the
                // first child element.
                XmlObjectBase.FromXml(newClass.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                base.Add(newClass);
                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
            }
            // Null when every remaining sibling was a Pool.
            return xmlChild;
        }
        protected override string TargetNamespace { get { return _targetNamespace; } }
        public override string Namespace { get { return _targetNamespace; } }
    }
}
