/* WorkflowProcess.cs: the XPDL 1.0 elements WorkflowProcesses and WorkflowProcess and the collection of WorkflowProcess.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2002/XPDL1.0. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    /// <summary>
    /// The processes of an XPDL 1.0 package.
    /// </summary>
    public class WorkflowProcesses : XmlCommonBase
    {
        /// <summary>
        /// Holds the repeated child processes; Init gives every instance its own collection, with a
        /// minimum of 0 occurrences.
        /// </summary>
        protected WorkflowProcessCol m_WorkflowProcess;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcesses() { Init(); }
        public WorkflowProcesses(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // A fresh collection on each Init, so instances never share their process list.
            m_WorkflowProcess = new WorkflowProcessCol("WorkflowProcess", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
            _elementName = "WorkflowProcesses";
        }

        public override Object Clone()
        {
            WorkflowProcesses c = new WorkflowProcesses(_elementName);
            // Deep copy: each process is cloned into the copy's own collection, which keeps the
            // bounds Init gave it.
            foreach (WorkflowProcess obj in m_WorkflowProcess)
                c.m_WorkflowProcess.Add((WorkflowProcess)obj.Clone());
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// Read-only: callers change the contents through the collection's Add and Insert, not by
        /// replacing it.
        /// </summary>
        public WorkflowProcessCol WorkflowProcess { get { return m_WorkflowProcess; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static WorkflowProcesses()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "WorkflowProcesses", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            // The single child entry maps repeated WorkflowProcess elements onto the collection
            // property; there are no attributes.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("WorkflowProcess", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcesses).GetProperty("WorkflowProcess"), XmlElementType.Element) };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }

    /// <summary>
    /// One process of an XPDL 1.0 package. ProcessHeader is mandatory and is created by Init.
    /// </summary>
    public class WorkflowProcess : XmlCommonBase
    {
        /// <summary>
        /// Id is always present, Name and AccessLevel pair with presence flags, ProcessHeader is
        /// mandatory, and every other child is optional, with null meaning absent.
        /// </summary>
        protected string m_Id;
        protected string m_Name;
        protected bool m_IsValidName;
        protected Enumerations.WorkflowProcess_AccessLevelA m_AccessLevel;
        protected bool m_IsValidAccessLevel;
        protected ProcessHeader m_ProcessHeader;
        protected RedefinableHeader m_RedefinableHeader;
        protected FormalParameters m_FormalParameters;
        protected DataFields m_DataFields;
        protected Participants m_Participants;
        protected Applications m_Applications;
        protected ActivitySets m_ActivitySets;
        protected Activities m_Activities;
        protected Transitions m_Transitions;
        protected ExtendedAttributes m_ExtendedAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess() { Init(); }
        public WorkflowProcess(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            // The access level starts parsed from "PUBLIC", but its flag stays false, so that
            // value is only a default while the attribute is absent.
            m_AccessLevel = Enumerations.WorkflowProcess_AccessLevelAFromString("PUBLIC");
            m_IsValidAccessLevel = false;
            // Created here with its element name, so a new process always has the mandatory
            // header.
            m_ProcessHeader = new ProcessHeader("ProcessHeader");
            // All optional children start out absent.
            m_RedefinableHeader = null;
            m_FormalParameters = null;
            m_DataFields = null;
            m_Participants = null;
            m_Applications = null;
            m_ActivitySets = null;
            m_Activities = null;
            m_Transitions = null;
            m_ExtendedAttributes = null;
            _elementName = "WorkflowProcess";
        }

        public override Object Clone()
        {
            WorkflowProcess c = new WorkflowProcess(_elementName);
            c.m_Id = m_Id;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_AccessLevel = m_AccessLevel;
            c.m_IsValidAccessLevel = m_IsValidAccessLevel;
            // Deep copy: each child is cloned when set and left null otherwise, so the copy shares
            // no child objects with the original.
            c.m_ProcessHeader = null;
            if (m_ProcessHeader != null) c.m_ProcessHeader = (ProcessHeader)m_ProcessHeader.Clone();
            c.m_RedefinableHeader = null;
            if (m_RedefinableHeader != null) c.m_RedefinableHeader = (RedefinableHeader)m_RedefinableHeader.Clone();
            c.m_FormalParameters = null;
            if (m_FormalParameters != null) c.m_FormalParameters = (FormalParameters)m_FormalParameters.Clone();
            c.m_DataFields = null;
            if (m_DataFields != null) c.m_DataFields = (DataFields)m_DataFields.Clone();
            c.m_Participants = null;
            if (m_Participants != null) c.m_Participants = (Participants)m_Participants.Clone();
            c.m_Applications = null;
            if (m_Applications != null) c.m_Applications = (Applications)m_Applications.Clone();
            c.m_ActivitySets = null;
            if (m_ActivitySets != null) c.m_ActivitySets = (ActivitySets)m_ActivitySets.Clone();
            c.m_Activities = null;
            if (m_Activities != null) c.m_Activities = (Activities)m_Activities.Clone();
            c.m_Transitions = null;
            if (m_Transitions != null) c.m_Transitions = (Transitions)m_Transitions.Clone();
            c.m_ExtendedAttributes = null;
            if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// Id collapses whitespace, while Name below keeps it, matching the rules each is
        /// registered with.
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        /// <summary>
        /// Reading an absent Name throws LtInvalidStateException; assigning any value marks it
        /// present.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// Changing the flag resets Name to "" and then stores the flag, so setting false leaves
        /// the name absent and empty, and setting true leaves it present and empty.
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        /// <summary>
        /// Unlike Name, reading an absent AccessLevel does not throw; it returns the stored value,
        /// so check IsValidAccessLevel to tell a set value from the "PUBLIC" default.
        /// </summary>
        public Enumerations.WorkflowProcess_AccessLevelA AccessLevel { get { return m_AccessLevel; }  set { m_IsValidAccessLevel = true; m_AccessLevel = value; } }
        /// <summary>
        /// Any change of flag resets the value to "PUBLIC" before storing the flag.
        /// </summary>
        public bool IsValidAccessLevel { get { return m_IsValidAccessLevel; }  set { if (value != m_IsValidAccessLevel) { AccessLevel = Enumerations.WorkflowProcess_AccessLevelAFromString("PUBLIC"); m_IsValidAccessLevel = value; } } }
        /// <summary>
        /// Null is rejected through Throw_IfPropertyIsNull, which keeps the header mandatory; the
        /// setters below accept null as absent.
        /// </summary>
        public ProcessHeader ProcessHeader { get { return m_ProcessHeader; }  set { Throw_IfPropertyIsNull(value, "ProcessHeader"); m_ProcessHeader = value; } }
        public RedefinableHeader RedefinableHeader { get { return m_RedefinableHeader; }  set { m_RedefinableHeader = value; } }
        public FormalParameters FormalParameters { get { return m_FormalParameters; }  set { m_FormalParameters = value; } }
        public DataFields DataFields { get { return m_DataFields; }  set { m_DataFields = value; } }
        public Participants Participants { get { return m_Participants; }  set { m_Participants = value; } }
        public Applications Applications { get { return m_Applications; }  set { m_Applications = value; } }
        public ActivitySets ActivitySets { get { return m_ActivitySets; }  set { m_ActivitySets = value; } }
        public Activities Activities { get { return m_Activities; }  set { m_Activities = value; } }
        public Transitions Transitions { get { return m_Transitions; }  set { m_Transitions = value; } }
        public ExtendedAttributes ExtendedAttributes { get { return m_ExtendedAttributes; }  set { m_ExtendedAttributes = value; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static WorkflowProcess()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "WorkflowProcess", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            // The entries follow the order of the XML sequence: the mandatory ProcessHeader first,
            // then the optional children in the order listed.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsMnd("ProcessHeader", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("ProcessHeader"), XmlElementType.Element, typeof(ProcessHeader), false),
                new ElementInfoSeqClsOpt("RedefinableHeader", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("RedefinableHeader"), XmlElementType.Element, typeof(RedefinableHeader)),
                new ElementInfoSeqClsOpt("FormalParameters", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("FormalParameters"), XmlElementType.Element, typeof(FormalParameters)),
                new ElementInfoSeqClsOpt("DataFields", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("DataFields"), XmlElementType.Element, typeof(DataFields)),
                new ElementInfoSeqClsOpt("Participants", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("Participants"), XmlElementType.Element, typeof(Participants)),
                new ElementInfoSeqClsOpt("Applications", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("Applications"), XmlElementType.Element, typeof(Applications)),
                new ElementInfoSeqClsOpt("ActivitySets", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("ActivitySets"), XmlElementType.Element, typeof(ActivitySets)),
                new ElementInfoSeqClsOpt("Activities", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("Activities"), XmlElementType.Element, typeof(Activities)),
                new ElementInfoSeqClsOpt("Transitions", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("Transitions"), XmlElementType.Element, typeof(Transitions)),
                new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(WorkflowProcess).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes)) };
            // AccessLevel converts through Enumerations methods found by name and uses "PUBLIC" as
            // its default; property and method names here are looked up by string, so renaming one
            // means changing it here too.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(WorkflowProcess).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(WorkflowProcess).GetProperty("Name"), typeof(WorkflowProcess).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoEnum("AccessLevel", "", typeof(WorkflowProcess).GetProperty("AccessLevel"), typeof(WorkflowProcess).GetProperty("IsValidAccessLevel"), typeof(Enumerations).GetMethod("WorkflowProcess_AccessLevelAFromString"), typeof(Enumerations).GetMethod("WorkflowProcess_AccessLevelAToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "PUBLIC")) };
        }
    }

    /// <summary>
    /// The repeated WorkflowProcess elements of its parent.
    /// </summary>
    public class WorkflowProcessCol : XmlCollectionCommonBase
    {
        protected string _targetNamespace;
        /// <summary>
        /// Internal, so collections are created only inside this assembly, as
        /// WorkflowProcesses.Init does.
        /// </summary>
        internal WorkflowProcessCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        /// <summary>
        /// Returns the added process so callers can go on filling it in.
        /// </summary>
        public WorkflowProcess Add(WorkflowProcess newClass) { base.Add(newClass); return newClass; }
        /// <summary>
        /// Creates the new process under the collection's own element name before adding it.
        /// </summary>
        public WorkflowProcess Add() { WorkflowProcess newClass = new WorkflowProcess(_elementName); base.Add(newClass); return newClass; }
        public void Insert(int index, WorkflowProcess obj) { _coll.Insert(index, obj); }
        public WorkflowProcess this[int index] { get { return (WorkflowProcess)_coll[index]; } }
        public override object Clone()
        {
            // Keeps the name, namespace and occurrence bounds, then clones each process in order.
            WorkflowProcessCol c = new WorkflowProcessCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach (WorkflowProcess obj in _coll)
                c.Add((WorkflowProcess)obj.Clone());
            return c;
        }
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            // The count is checked against the bounds before anything is written; each process is
            // then written under the collection's namespace.
            ValidateCount(context);
            foreach (WorkflowProcess cls in _coll)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            // Reads consecutive sibling elements while their name and namespace match, turning
            // each into a WorkflowProcess. The first sibling that does not match stops the loop
            // and is returned so the parent can carry on from it; null is returned once the
            // siblings run out. For example, with children WorkflowProcess, WorkflowProcess and
            // ExtendedAttributes, two processes are added and the ExtendedAttributes element is
            // returned.
            while (xmlChild != null)
            {
                if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;
                WorkflowProcess newClass = new WorkflowProcess(_elementName);
                // The new process is filled from the child element, starting at that element's
                // first child element.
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
