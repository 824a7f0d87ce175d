/* ActivitySet.cs: the elements ActivitySets and ActivitySet and the collection of ActivitySet.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// The activity sets (embedded subprocesses) of a process.
    /// </summary>
    public class ActivitySets : XmlCommonBase
    {
        /// <summary>
        /// Child ActivitySet elements in list order, created in Init with no lower or upper limit,
        /// so an empty list is valid.
        /// </summary>
        protected ActivitySetCol m_ActivitySet;
        /// <summary>
        /// Extension elements from other namespaces; the static metadata places them after all
        /// ActivitySet elements.
        /// </summary>
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        /// <summary>
        /// Static metadata shared by all instances, built once in the static constructor and handed
        /// to the base class through ClassInfo, ClassElementInfo and ClassAttributeInfo.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public ActivitySets() { Init(); }
        /// <summary>
        /// Init resets _elementName to ActivitySets, so the caller's name must be assigned after it
        /// or it would be overwritten.
        /// </summary>
        public ActivitySets(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Init builds fresh collections, so any object it leaves has no children and no
            // extension content.
            m_ActivitySet = new ActivitySetCol("ActivitySet", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ActivitySets";
        }

        /// <summary>
        /// Deep copy: the clone's constructor supplies empty collections, and every ActivitySet and
        /// extension element is cloned into them, so editing the clone never changes this object's
        /// children.
        /// </summary>
        public override Object Clone()
        {
            ActivitySets c = new ActivitySets(_elementName);
            foreach (ActivitySet obj in m_ActivitySet)
                c.m_ActivitySet.Add((ActivitySet)obj.Clone());
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            // The clone's own attribute collection is replaced by a copy of this one, not merged
            // with it.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// No setter: the collection object is fixed by Init, and callers add or remove activity
        /// sets through it.
        /// </summary>
        public ActivitySetCol ActivitySet { get { return m_ActivitySet; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static ActivitySets()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "ActivitySets", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // The array order is the XML child order: all ActivitySet elements, then extension
            // elements. Properties are found by name through reflection, so renaming ActivitySet
            // or AnyElement without changing these strings makes GetProperty return null.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("ActivitySet", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActivitySets).GetProperty("ActivitySet"), XmlElementType.Element),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ActivitySets).GetProperty("AnyElement")) };
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActivitySets).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }

    /// <summary>
    /// An activity set: the activities and transitions of a block activity (embedded subprocess).
    /// </summary>
    public class ActivitySet : XmlCommonBase
    {
        /// <summary>
        /// Id has no validity flag; it is always treated as present and starts as an empty string.
        /// </summary>
        protected string m_Id;
        protected string m_Name;
        /// <summary>
        /// Each m_IsValid flag records whether its optional attribute is present; while the flag is
        /// false, the value field beside it holds the default.
        /// </summary>
        protected bool m_IsValidName;
        protected bool m_AdHoc;
        protected bool m_IsValidAdHoc;
        protected Enumerations.ActivitySet_AdHocOrdering m_AdHocOrdering;
        protected bool m_IsValidAdHocOrdering;
        protected string m_AdHocCompletionCondition;
        protected bool m_IsValidAdHocCompletionCondition;
        protected string m_DefaultStartActivityId;
        protected bool m_IsValidDefaultStartActivityId;
        /// <summary>
        /// Optional child elements: null means the element is absent. Clone copies each one only
        /// when it is set.
        /// </summary>
        protected Activities m_Activities;
        protected Transitions m_Transitions;
        /// <summary>
        /// Bound to the XML child named Object through the static metadata.
        /// </summary>
        protected object_ m_object_;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public ActivitySet() { Init(); }
        public ActivitySet(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Every optional attribute starts absent, with its flag false.
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            // AdHoc defaults to false and AdHocOrdering to Parallel. The same defaults appear in
            // the IsValidAdHoc and IsValidAdHocOrdering setters and in the static attribute
            // metadata, so a change must be made in all three places.
            m_AdHoc = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidAdHoc = false;
            m_AdHocOrdering = Enumerations.ActivitySet_AdHocOrderingFromString("Parallel");
            m_IsValidAdHocOrdering = false;
            m_AdHocCompletionCondition = "";
            m_IsValidAdHocCompletionCondition = false;
            m_DefaultStartActivityId = "";
            m_IsValidDefaultStartActivityId = false;
            m_Activities = null;
            m_Transitions = null;
            m_object_ = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ActivitySet";
        }

        public override Object Clone()
        {
            // Fields are copied directly rather than through the setters. Whitespace rules are
            // therefore not reapplied, and each validity flag keeps its value instead of being
            // forced to true.
            ActivitySet c = new ActivitySet(_elementName);
            c.m_Id = m_Id;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_AdHoc = m_AdHoc;
            c.m_IsValidAdHoc = m_IsValidAdHoc;
            c.m_AdHocOrdering = m_AdHocOrdering;
            c.m_IsValidAdHocOrdering = m_IsValidAdHocOrdering;
            c.m_AdHocCompletionCondition = m_AdHocCompletionCondition;
            c.m_IsValidAdHocCompletionCondition = m_IsValidAdHocCompletionCondition;
            c.m_DefaultStartActivityId = m_DefaultStartActivityId;
            c.m_IsValidDefaultStartActivityId = m_IsValidDefaultStartActivityId;
            // Init has already set these to null on the clone; an absent child stays null, and a
            // present one is deep-copied.
            c.m_Activities = null;
            if (m_Activities != null) c.m_Activities = (Activities)m_Activities.Clone();
            c.m_Transitions = null;
            if (m_Transitions != null) c.m_Transitions = (Transitions)m_Transitions.Clone();
            c.m_object_ = null;
            if (m_object_ != null) c.m_object_ = (object_)m_object_.Clone();
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// Collapse trims the ends and turns each inner run of whitespace into one space, so "  a
        /// b " is stored as "a b".
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        /// <summary>
        /// Reading Name while it is not valid throws. Any set, even to an empty string, marks it
        /// valid, and Preserve keeps the text's whitespace as given.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// A change of flag first resets Name to "", whose setter forces the flag true, and then
        /// stores the requested flag. For example, IsValidName = false on a name "Main" leaves ""
        /// and false. Setting the value the flag already has does nothing.
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        /// <summary>
        /// Unlike Name, AdHoc can always be read; while its flag is false it returns the default
        /// false.
        /// </summary>
        public bool AdHoc { get { return m_AdHoc; }  set { m_IsValidAdHoc = true; m_AdHoc = value; } }
        public bool IsValidAdHoc { get { return m_IsValidAdHoc; }  set { if (value != m_IsValidAdHoc) { AdHoc = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse); m_IsValidAdHoc = value; } } }
        public Enumerations.ActivitySet_AdHocOrdering AdHocOrdering { get { return m_AdHocOrdering; }  set { m_IsValidAdHocOrdering = true; m_AdHocOrdering = value; } }
        /// <summary>
        /// Turning the flag on or off resets AdHocOrdering to Parallel, so an ordering chosen
        /// earlier is lost when the attribute is dropped and enabled again.
        /// </summary>
        public bool IsValidAdHocOrdering { get { return m_IsValidAdHocOrdering; }  set { if (value != m_IsValidAdHocOrdering) { AdHocOrdering = Enumerations.ActivitySet_AdHocOrderingFromString("Parallel"); m_IsValidAdHocOrdering = value; } } }
        /// <summary>
        /// Throws while not valid, as Name does; Preserve leaves the condition text's whitespace
        /// unchanged.
        /// </summary>
        public string AdHocCompletionCondition { get { if (!m_IsValidAdHocCompletionCondition) throw new LtInvalidStateException("The Property AdHocCompletionCondition is not valid. Set AdHocCompletionConditionValid = true"); return m_AdHocCompletionCondition; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidAdHocCompletionCondition = true; m_AdHocCompletionCondition = value; } }
        public bool IsValidAdHocCompletionCondition { get { return m_IsValidAdHocCompletionCondition; }  set { if (value != m_IsValidAdHocCompletionCondition) { AdHocCompletionCondition = ""; m_IsValidAdHocCompletionCondition = value; } } }
        /// <summary>
        /// Throws while not valid; the value is collapsed the same way as Id.
        /// </summary>
        public string DefaultStartActivityId { get { if (!m_IsValidDefaultStartActivityId) throw new LtInvalidStateException("The Property DefaultStartActivityId is not valid. Set DefaultStartActivityIdValid = true"); return m_DefaultStartActivityId; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidDefaultStartActivityId = true; m_DefaultStartActivityId = value; } }
        public bool IsValidDefaultStartActivityId { get { return m_IsValidDefaultStartActivityId; }  set { if (value != m_IsValidDefaultStartActivityId) { DefaultStartActivityId = ""; m_IsValidDefaultStartActivityId = value; } } }
        /// <summary>
        /// The same object is held, not a copy, so later changes to it show in this tree; setting
        /// null removes the optional child.
        /// </summary>
        public Activities Activities { get { return m_Activities; }  set { m_Activities = value; } }
        public Transitions Transitions { get { return m_Transitions; }  set { m_Transitions = value; } }
        public object_ object_ { get { return m_object_; }  set { m_object_ = value; } }
        public ElementCol AnyElement { get { return m_AnyElement; } }
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static ActivitySet()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "ActivitySet", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // XML child order: Activities, Transitions, Object, then extension elements. The Opt
            // entries mark the first three as optional, each with its class type. Properties are
            // found by name, so a rename needs these strings changed too.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("Activities", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActivitySet).GetProperty("Activities"), XmlElementType.Element, typeof(Activities)),
                new ElementInfoSeqClsOpt("Transitions", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActivitySet).GetProperty("Transitions"), XmlElementType.Element, typeof(Transitions)),
                new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActivitySet).GetProperty("object_"), XmlElementType.Element, typeof(object_)),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ActivitySet).GetProperty("AnyElement")) };
            // Id is described without a validity property, matching its flag-less field, while the
            // other optional attributes pass their IsValid property. AdHoc and AdHocOrdering also
            // carry their collapsed default text, false and Parallel, which must match Init.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(ActivitySet).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(ActivitySet).GetProperty("Name"), typeof(ActivitySet).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("AdHoc", "", typeof(ActivitySet).GetProperty("AdHoc"), typeof(ActivitySet).GetProperty("IsValidAdHoc"), Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "false")),
                new AttributeInfoEnum("AdHocOrdering", "", typeof(ActivitySet).GetProperty("AdHocOrdering"), typeof(ActivitySet).GetProperty("IsValidAdHocOrdering"), typeof(Enumerations).GetMethod("ActivitySet_AdHocOrderingFromString"), typeof(Enumerations).GetMethod("ActivitySet_AdHocOrderingToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "Parallel")),
                new AttributeInfoPrimitive("AdHocCompletionCondition", "", typeof(ActivitySet).GetProperty("AdHocCompletionCondition"), typeof(ActivitySet).GetProperty("IsValidAdHocCompletionCondition"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("DefaultStartActivityId", "", typeof(ActivitySet).GetProperty("DefaultStartActivityId"), typeof(ActivitySet).GetProperty("IsValidDefaultStartActivityId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ActivitySet).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }

    /// <summary>
    /// The repeated ActivitySet elements of its parent.
    /// </summary>
    public class ActivitySetCol : XmlCollectionCommonBase
    {
        /// <summary>
        /// One namespace serves both to match incoming elements and to write each item.
        /// </summary>
        protected string _targetNamespace;
        /// <summary>
        /// Internal, so instances come from owners such as ActivitySets.Init. The minOccurs and
        /// maxOccurs bounds are kept for the count check on writing and are copied by Clone.
        /// </summary>
        internal ActivitySetCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        public ActivitySet Add(ActivitySet newClass) { base.Add(newClass); return newClass; }
        /// <summary>
        /// The new item takes the collection's element name, the same name FromXml matches on.
        /// </summary>
        public ActivitySet Add() { ActivitySet newClass = new ActivitySet(_elementName); base.Add(newClass); return newClass; }
        public void Insert(int index, ActivitySet obj) { _coll.Insert(index, obj); }
        public ActivitySet this[int index] { get { return (ActivitySet)_coll[index]; } }
        /// <summary>
        /// Keeps the name, namespace and bounds, and clones every item in order, so the copy shares
        /// no ActivitySet with this collection.
        /// </summary>
        public override object Clone()
        {
            ActivitySetCol c = new ActivitySetCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach (ActivitySet obj in _coll)
                c.Add((ActivitySet)obj.Clone());
            return c;
        }
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            // The count check runs before any item is written. Each item is then written under
            // this collection's namespace with namespace registration turned off.
            ValidateCount(context);
            foreach (ActivitySet cls in _coll)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            // Reads a run of sibling elements: each one whose name and namespace match becomes a
            // new ActivitySet, and the first that does not match ends the run. For children
            // ActivitySet, ActivitySet, Foo, two items are added and Foo is returned for the next
            // reader; null is returned when the siblings run out.
            while (xmlChild != null)
            {
                if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;
                ActivitySet newClass = new ActivitySet(_elementName);
                // Attributes are read from xmlChild itself, and its content is read starting at
                // the first element among its children.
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
