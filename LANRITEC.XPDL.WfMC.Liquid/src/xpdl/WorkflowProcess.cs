/* WorkflowProcess.cs: the element WorkflowProcess and its collection.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2004/XPDL2.0alpha. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// One process of a package: its header, data, activity sets, activities and transitions. The relevant data (participants, applications, data fields, in either namespace) is held in the WorkflowProcess_Choice group.
    /// </summary>
    public class WorkflowProcess : XmlCommonBase
    {
        /// <summary>
        /// Id is the only attribute without a validity flag; it starts empty, always has a value,
        /// and its setter collapses whitespace.
        /// </summary>
        protected string m_Id;
        /// <summary>
        /// From here on each optional attribute is a value field paired with an m_IsValid flag that
        /// records whether the attribute has been set; the static constructor hands both properties
        /// to the attribute metadata.
        /// </summary>
        protected string m_Name;
        protected bool m_IsValidName;
        /// <summary>
        /// Enum attributes start at what their parser returns for the default string, here
        /// "PUBLIC", while their flag stays false.
        /// </summary>
        protected Enumerations.WorkflowProcess_AccessLevel m_AccessLevel;
        protected bool m_IsValidAccessLevel;
        /// <summary>
        /// ProcessType and Status both default to "None" and follow the same enum pattern.
        /// </summary>
        protected Enumerations.WorkflowProcess_ProcessType m_ProcessType;
        protected bool m_IsValidProcessType;
        protected Enumerations.WorkflowProcess_Status m_Status;
        protected bool m_IsValidStatus;
        /// <summary>
        /// Boolean attributes start false, parsed from "false" with the same Collapse rule the
        /// attribute metadata uses.
        /// </summary>
        protected bool m_SuppressJoinFailure;
        protected bool m_IsValidSuppressJoinFailure;
        protected bool m_EnableInstanceCompensation;
        protected bool m_IsValidEnableInstanceCompensation;
        protected bool m_AdHoc;
        protected bool m_IsValidAdHoc;
        protected Enumerations.WorkflowProcess_AdHocOrdering m_AdHocOrdering;
        protected bool m_IsValidAdHocOrdering;
        /// <summary>
        /// Unlike Id and the two start-activity ids, this string keeps its whitespace: its setter
        /// and its metadata use the Preserve rule.
        /// </summary>
        protected string m_AdHocCompletionCondition;
        protected bool m_IsValidAdHocCompletionCondition;
        protected string m_DefaultStartActivitySetId;
        protected bool m_IsValidDefaultStartActivitySetId;
        /// <summary>
        /// The two start-activity ids collapse whitespace like Id but, unlike Id, throw on read
        /// while unset.
        /// </summary>
        protected string m_DefaultStartActivityId;
        protected bool m_IsValidDefaultStartActivityId;
        /// <summary>
        /// Every child element is optional: each starts null, stays null until assigned, and null
        /// means the element is absent.
        /// </summary>
        protected ProcessHeader m_ProcessHeader;
        protected RedefinableHeader m_RedefinableHeader;
        protected FormalParameters m_FormalParameters;
        /// <summary>
        /// A choice group rather than a real tag: the metadata registers it as a PseudoElement with
        /// an empty namespace, so the elements it holds sit directly inside WorkflowProcess.
        /// </summary>
        protected WorkflowProcess_Choice m_WorkflowProcess_Choice;
        protected ActivitySets m_ActivitySets;
        protected Activities m_Activities;
        protected Transitions m_Transitions;
        protected ExtendedAttributes m_ExtendedAttributes;
        protected Assignments m_Assignments;
        protected PartnerLinks m_PartnerLinks;
        protected object_ m_object_;
        /// <summary>
        /// Second choice group, registered the same way and placed last in the sequence.
        /// </summary>
        protected WorkflowProcess_ChoiceA m_WorkflowProcess_ChoiceA;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess() { Init(); }
        public WorkflowProcess(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Writes defaults straight into the fields, not through the properties, because each
        /// property setter also sets its flag to true; going through them would mark every
        /// attribute as set.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            m_AccessLevel = Enumerations.WorkflowProcess_AccessLevelFromString("PUBLIC");
            m_IsValidAccessLevel = false;
            m_ProcessType = Enumerations.WorkflowProcess_ProcessTypeFromString("None");
            m_IsValidProcessType = false;
            m_Status = Enumerations.WorkflowProcess_StatusFromString("None");
            m_IsValidStatus = false;
            m_SuppressJoinFailure = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidSuppressJoinFailure = false;
            m_EnableInstanceCompensation = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidEnableInstanceCompensation = false;
            m_AdHoc = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidAdHoc = false;
            m_AdHocOrdering = Enumerations.WorkflowProcess_AdHocOrderingFromString("Parallel");
            m_IsValidAdHocOrdering = false;
            m_AdHocCompletionCondition = "";
            m_IsValidAdHocCompletionCondition = false;
            m_DefaultStartActivitySetId = "";
            m_IsValidDefaultStartActivitySetId = false;
            m_DefaultStartActivityId = "";
            m_IsValidDefaultStartActivityId = false;
            m_ProcessHeader = null;
            m_RedefinableHeader = null;
            m_FormalParameters = null;
            m_WorkflowProcess_Choice = null;
            m_ActivitySets = null;
            m_Activities = null;
            m_Transitions = null;
            m_ExtendedAttributes = null;
            m_Assignments = null;
            m_PartnerLinks = null;
            m_object_ = null;
            m_WorkflowProcess_ChoiceA = null;
            // Attributes from other namespaces are collected here.
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "WorkflowProcess";
        }

        /// <summary>
        /// Deep copy made through the name-taking constructor so that a custom element name
        /// survives.
        /// </summary>
        public override Object Clone()
        {
            WorkflowProcess c = new WorkflowProcess(_elementName);
            // Each value is copied together with its flag; copying a value without its flag would
            // leave the copy's getter throwing or reporting the attribute as unset.
            c.m_Id = m_Id;
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_AccessLevel = m_AccessLevel;
            c.m_IsValidAccessLevel = m_IsValidAccessLevel;
            c.m_ProcessType = m_ProcessType;
            c.m_IsValidProcessType = m_IsValidProcessType;
            c.m_Status = m_Status;
            c.m_IsValidStatus = m_IsValidStatus;
            c.m_SuppressJoinFailure = m_SuppressJoinFailure;
            c.m_IsValidSuppressJoinFailure = m_IsValidSuppressJoinFailure;
            c.m_EnableInstanceCompensation = m_EnableInstanceCompensation;
            c.m_IsValidEnableInstanceCompensation = m_IsValidEnableInstanceCompensation;
            c.m_AdHoc = m_AdHoc;
            c.m_IsValidAdHoc = m_IsValidAdHoc;
            c.m_AdHocOrdering = m_AdHocOrdering;
            c.m_IsValidAdHocOrdering = m_IsValidAdHocOrdering;
            c.m_AdHocCompletionCondition = m_AdHocCompletionCondition;
            c.m_IsValidAdHocCompletionCondition = m_IsValidAdHocCompletionCondition;
            c.m_DefaultStartActivitySetId = m_DefaultStartActivitySetId;
            c.m_IsValidDefaultStartActivitySetId = m_IsValidDefaultStartActivitySetId;
            c.m_DefaultStartActivityId = m_DefaultStartActivityId;
            c.m_IsValidDefaultStartActivityId = m_IsValidDefaultStartActivityId;
            // Each child is reset to null and cloned only when the source has one, so an absent
            // element stays absent in the copy and a present one is never shared.
            c.m_ProcessHeader = null;
            if (m_ProcessHeader != null) c.m_ProcessHeader = (ProcessHeader)m_ProcessHeader.Clone();
            c.m_RedefinableHeader = null;
            if (m_RedefinableHeader != null) c.m_RedefinableHeader = (RedefinableHeader)m_RedefinableHeader.Clone();
            c.m_FormalParameters = null;
            if (m_FormalParameters != null) c.m_FormalParameters = (FormalParameters)m_FormalParameters.Clone();
            c.m_WorkflowProcess_Choice = null;
            if (m_WorkflowProcess_Choice != null) c.m_WorkflowProcess_Choice = (WorkflowProcess_Choice)m_WorkflowProcess_Choice.Clone();
            c.m_ActivitySets = null;
            if (m_ActivitySets != null) c.m_ActivitySets = (ActivitySets)m_ActivitySets.Clone();
            c.m_Activities = null;
            if (m_Activities != null) c.m_Activities = (Activities)m_Activities.Clone();
            c.m_Transitions = null;
            if (m_Transitions != null) c.m_Transitions = (Transitions)m_Transitions.Clone();
            c.m_ExtendedAttributes = null;
            if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();
            c.m_Assignments = null;
            if (m_Assignments != null) c.m_Assignments = (Assignments)m_Assignments.Clone();
            c.m_PartnerLinks = null;
            if (m_PartnerLinks != null) c.m_PartnerLinks = (PartnerLinks)m_PartnerLinks.Clone();
            c.m_object_ = null;
            if (m_object_ != null) c.m_object_ = (object_)m_object_.Clone();
            c.m_WorkflowProcess_ChoiceA = null;
            if (m_WorkflowProcess_ChoiceA != null) c.m_WorkflowProcess_ChoiceA = (WorkflowProcess_ChoiceA)m_WorkflowProcess_ChoiceA.Clone();
            // The wildcard attribute collection is cloned as a whole, replacing the empty one Init
            // created.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// No flag and no check on read: Id always returns a string, empty by default.
        /// </summary>
        public string Id { get { return m_Id; }  set { value = WhitespaceUtils.Collapse(value); m_Id = value; } }
        /// <summary>
        /// Reading Name while its flag is false throws LtInvalidStateException, so callers test
        /// IsValidName first; setting it keeps the whitespace as given and marks it valid.
        /// </summary>
        public string Name { get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; } }
        /// <summary>
        /// Changing the flag resets the value through the Name setter, which forces the flag to
        /// true, and only then stores the requested flag, so this order matters. Example: Name is
        /// "Order" and valid, set false: Name becomes "", the flag is briefly true, then false.
        /// From false, set true: Name becomes "" and stays valid. Setting the current value changes
        /// nothing.
        /// </summary>
        public bool IsValidName { get { return m_IsValidName; }  set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } } }
        /// <summary>
        /// Enum and boolean getters do not check their flag; while unset they return the default
        /// from Init, such as PUBLIC.
        /// </summary>
        public Enumerations.WorkflowProcess_AccessLevel AccessLevel { get { return m_AccessLevel; }  set { m_IsValidAccessLevel = true; m_AccessLevel = value; } }
        /// <summary>
        /// Same reset pattern as IsValidName with the default "PUBLIC"; this default, the one in
        /// Init and the one in the static metadata must stay equal.
        /// </summary>
        public bool IsValidAccessLevel { get { return m_IsValidAccessLevel; }  set { if (value != m_IsValidAccessLevel) { AccessLevel = Enumerations.WorkflowProcess_AccessLevelFromString("PUBLIC"); m_IsValidAccessLevel = value; } } }
        public Enumerations.WorkflowProcess_ProcessType ProcessType { get { return m_ProcessType; }  set { m_IsValidProcessType = true; m_ProcessType = value; } }
        public bool IsValidProcessType { get { return m_IsValidProcessType; }  set { if (value != m_IsValidProcessType) { ProcessType = Enumerations.WorkflowProcess_ProcessTypeFromString("None"); m_IsValidProcessType = value; } } }
        public Enumerations.WorkflowProcess_Status Status { get { return m_Status; }  set { m_IsValidStatus = true; m_Status = value; } }
        public bool IsValidStatus { get { return m_IsValidStatus; }  set { if (value != m_IsValidStatus) { Status = Enumerations.WorkflowProcess_StatusFromString("None"); m_IsValidStatus = value; } } }
        public bool SuppressJoinFailure { get { return m_SuppressJoinFailure; }  set { m_IsValidSuppressJoinFailure = true; m_SuppressJoinFailure = value; } }
        /// <summary>
        /// Turning the flag either way resets SuppressJoinFailure to false; the other two boolean
        /// attributes follow the same pattern.
        /// </summary>
        public bool IsValidSuppressJoinFailure { get { return m_IsValidSuppressJoinFailure; }  set { if (value != m_IsValidSuppressJoinFailure) { SuppressJoinFailure = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse); m_IsValidSuppressJoinFailure = value; } } }
        public bool EnableInstanceCompensation { get { return m_EnableInstanceCompensation; }  set { m_IsValidEnableInstanceCompensation = true; m_EnableInstanceCompensation = value; } }
        public bool IsValidEnableInstanceCompensation { get { return m_IsValidEnableInstanceCompensation; }  set { if (value != m_IsValidEnableInstanceCompensation) { EnableInstanceCompensation = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse); m_IsValidEnableInstanceCompensation = value; } } }
        public bool AdHoc { get { return m_AdHoc; }  set { m_IsValidAdHoc = true; m_AdHoc = value; } }
        public bool IsValidAdHoc { get { return m_IsValidAdHoc; }  set { if (value != m_IsValidAdHoc) { AdHoc = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse); m_IsValidAdHoc = value; } } }
        public Enumerations.WorkflowProcess_AdHocOrdering AdHocOrdering { get { return m_AdHocOrdering; }  set { m_IsValidAdHocOrdering = true; m_AdHocOrdering = value; } }
        public bool IsValidAdHocOrdering { get { return m_IsValidAdHocOrdering; }  set { if (value != m_IsValidAdHocOrdering) { AdHocOrdering = Enumerations.WorkflowProcess_AdHocOrderingFromString("Parallel"); m_IsValidAdHocOrdering = value; } } }
        /// <summary>
        /// Throws while unset, like Name; the stored text keeps its whitespace.
        /// </summary>
        public string AdHocCompletionCondition { get { if (!m_IsValidAdHocCompletionCondition) throw new LtInvalidStateException("The Property AdHocCompletionCondition is not valid. Set AdHocCompletionConditionValid = true"); return m_AdHocCompletionCondition; }  set { value = WhitespaceUtils.Preserve(value); m_IsValidAdHocCompletionCondition = true; m_AdHocCompletionCondition = value; } }
        public bool IsValidAdHocCompletionCondition { get { return m_IsValidAdHocCompletionCondition; }  set { if (value != m_IsValidAdHocCompletionCondition) { AdHocCompletionCondition = ""; m_IsValidAdHocCompletionCondition = value; } } }
        /// <summary>
        /// Throws while unset; the setter collapses whitespace, so " a  b " is stored as "a b".
        /// </summary>
        public string DefaultStartActivitySetId { get { if (!m_IsValidDefaultStartActivitySetId) throw new LtInvalidStateException("The Property DefaultStartActivitySetId is not valid. Set DefaultStartActivitySetIdValid = true"); return m_DefaultStartActivitySetId; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidDefaultStartActivitySetId = true; m_DefaultStartActivitySetId = value; } }
        public bool IsValidDefaultStartActivitySetId { get { return m_IsValidDefaultStartActivitySetId; }  set { if (value != m_IsValidDefaultStartActivitySetId) { DefaultStartActivitySetId = ""; m_IsValidDefaultStartActivitySetId = value; } } }
        public string DefaultStartActivityId { get { if (!m_IsValidDefaultStartActivityId) throw new LtInvalidStateException("The Property DefaultStartActivityId is not valid. Set DefaultStartActivityIdValid = true"); return m_DefaultStartActivityId; }  set { value = WhitespaceUtils.Collapse(value); m_IsValidDefaultStartActivityId = true; m_DefaultStartActivityId = value; } }
        public bool IsValidDefaultStartActivityId { get { return m_IsValidDefaultStartActivityId; }  set { if (value != m_IsValidDefaultStartActivityId) { DefaultStartActivityId = ""; m_IsValidDefaultStartActivityId = value; } } }
        /// <summary>
        /// Child setters accept null, unlike the children of Service and Pojo; assigning null
        /// removes the element.
        /// </summary>
        public ProcessHeader ProcessHeader { get { return m_ProcessHeader; }  set { m_ProcessHeader = value; } }
        public RedefinableHeader RedefinableHeader { get { return m_RedefinableHeader; }  set { m_RedefinableHeader = value; } }
        public FormalParameters FormalParameters { get { return m_FormalParameters; }  set { m_FormalParameters = value; } }
        public WorkflowProcess_Choice WorkflowProcess_Choice { get { return m_WorkflowProcess_Choice; }  set { m_WorkflowProcess_Choice = value; } }
        public ActivitySets ActivitySets { get { return m_ActivitySets; }  set { m_ActivitySets = value; } }
        public Activities Activities { get { return m_Activities; }  set { m_Activities = value; } }
        public Transitions Transitions { get { return m_Transitions; }  set { m_Transitions = value; } }
        public ExtendedAttributes ExtendedAttributes { get { return m_ExtendedAttributes; }  set { m_ExtendedAttributes = value; } }
        public Assignments Assignments { get { return m_Assignments; }  set { m_Assignments = value; } }
        public PartnerLinks PartnerLinks { get { return m_PartnerLinks; }  set { m_PartnerLinks = value; } }
        public object_ object_ { get { return m_object_; }  set { m_object_ = value; } }
        public WorkflowProcess_ChoiceA WorkflowProcess_ChoiceA { get { return m_WorkflowProcess_ChoiceA; }  set { m_WorkflowProcess_ChoiceA = value; } }
        /// <summary>
        /// Read-only reference: callers add to this collection instead of replacing it.
        /// </summary>
        public AttributeCol AnyAttributes { get { return _anyAttributes; } }
        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Element entries run in sequence order, ProcessHeader first and WorkflowProcess_ChoiceA
        /// last. Each property is found by reflection from its string name, and GetProperty returns
        /// null for a name that no longer exists, so renames must be made in both places.
        /// </summary>
        static WorkflowProcess()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "WorkflowProcess", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsOpt("ProcessHeader", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("ProcessHeader"), XmlElementType.Element, typeof(ProcessHeader)),
                new ElementInfoSeqClsOpt("RedefinableHeader", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("RedefinableHeader"), XmlElementType.Element, typeof(RedefinableHeader)),
                new ElementInfoSeqClsOpt("FormalParameters", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("FormalParameters"), XmlElementType.Element, typeof(FormalParameters)),
                new ElementInfoSeqClsOpt("WorkflowProcess_Choice", "", typeof(WorkflowProcess).GetProperty("WorkflowProcess_Choice"), XmlElementType.PseudoElement, typeof(WorkflowProcess_Choice)),
                new ElementInfoSeqClsOpt("ActivitySets", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("ActivitySets"), XmlElementType.Element, typeof(ActivitySets)),
                new ElementInfoSeqClsOpt("Activities", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("Activities"), XmlElementType.Element, typeof(Activities)),
                new ElementInfoSeqClsOpt("Transitions", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("Transitions"), XmlElementType.Element, typeof(Transitions)),
                new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes)),
                new ElementInfoSeqClsOpt("Assignments", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("Assignments"), XmlElementType.Element, typeof(Assignments)),
                new ElementInfoSeqClsOpt("PartnerLinks", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("PartnerLinks"), XmlElementType.Element, typeof(PartnerLinks)),
                new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("object_"), XmlElementType.Element, typeof(object_)),
                new ElementInfoSeqClsOpt("WorkflowProcess_ChoiceA", "", typeof(WorkflowProcess).GetProperty("WorkflowProcess_ChoiceA"), XmlElementType.PseudoElement, typeof(WorkflowProcess_ChoiceA)) };
            // Id is registered without a validity property; every other named attribute also
            // passes its IsValid property. Enum attributes bind their FromString and ToString
            // methods by name, and the defaults given here ("PUBLIC", "None", "false", "Parallel")
            // match those set by Init and by the IsValid setters; the string attributes have no
            // default and pass null.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoPrimitive("Id", "", typeof(WorkflowProcess).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("Name", "", typeof(WorkflowProcess).GetProperty("Name"), typeof(WorkflowProcess).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoEnum("AccessLevel", "", typeof(WorkflowProcess).GetProperty("AccessLevel"), typeof(WorkflowProcess).GetProperty("IsValidAccessLevel"), typeof(Enumerations).GetMethod("WorkflowProcess_AccessLevelFromString"), typeof(Enumerations).GetMethod("WorkflowProcess_AccessLevelToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "PUBLIC")),
                new AttributeInfoEnum("ProcessType", "", typeof(WorkflowProcess).GetProperty("ProcessType"), typeof(WorkflowProcess).GetProperty("IsValidProcessType"), typeof(Enumerations).GetMethod("WorkflowProcess_ProcessTypeFromString"), typeof(Enumerations).GetMethod("WorkflowProcess_ProcessTypeToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "None")),
                new AttributeInfoEnum("Status", "", typeof(WorkflowProcess).GetProperty("Status"), typeof(WorkflowProcess).GetProperty("IsValidStatus"), typeof(Enumerations).GetMethod("WorkflowProcess_StatusFromString"), typeof(Enumerations).GetMethod("WorkflowProcess_StatusToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "None")),
                new AttributeInfoPrimitive("SuppressJoinFailure", "", typeof(WorkflowProcess).GetProperty("SuppressJoinFailure"), typeof(WorkflowProcess).GetProperty("IsValidSuppressJoinFailure"), Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "false")),
                new AttributeInfoPrimitive("EnableInstanceCompensation", "", typeof(WorkflowProcess).GetProperty("EnableInstanceCompensation"), typeof(WorkflowProcess).GetProperty("IsValidEnableInstanceCompensation"), Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "false")),
                new AttributeInfoPrimitive("AdHoc", "", typeof(WorkflowProcess).GetProperty("AdHoc"), typeof(WorkflowProcess).GetProperty("IsValidAdHoc"), Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "false")),
                new AttributeInfoEnum("AdHocOrdering", "", typeof(WorkflowProcess).GetProperty("AdHocOrdering"), typeof(WorkflowProcess).GetProperty("IsValidAdHocOrdering"), typeof(Enumerations).GetMethod("WorkflowProcess_AdHocOrderingFromString"), typeof(Enumerations).GetMethod("WorkflowProcess_AdHocOrderingToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "Parallel")),
                new AttributeInfoPrimitive("AdHocCompletionCondition", "", typeof(WorkflowProcess).GetProperty("AdHocCompletionCondition"), typeof(WorkflowProcess).GetProperty("IsValidAdHocCompletionCondition"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("DefaultStartActivitySetId", "", typeof(WorkflowProcess).GetProperty("DefaultStartActivitySetId"), typeof(WorkflowProcess).GetProperty("IsValidDefaultStartActivitySetId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoPrimitive("DefaultStartActivityId", "", typeof(WorkflowProcess).GetProperty("DefaultStartActivityId"), typeof(WorkflowProcess).GetProperty("IsValidDefaultStartActivityId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WorkflowProcess).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
        }
    }
}
