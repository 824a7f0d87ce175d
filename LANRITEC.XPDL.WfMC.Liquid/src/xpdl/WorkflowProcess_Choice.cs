/* WorkflowProcess_Choice.cs is part of the LtXml object framework. 
   It contains all the classes representing the mappings of the XSD types 
   http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_Choice, http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_Choice_Seq, http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_Choice_SeqA, http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_ChoiceA, http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_ChoiceA_Seq.
*/

using System;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

// Unable to use inheritance hence assigning apropiate settings based on FxCop rules 
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member 
#pragma warning disable 0649 // was never assigned and will always have its default value 
#pragma warning disable 0169 // The private field or event is never used 
#pragma warning disable 0108 // The member 

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
/* class WorkflowProcess_Choice : This is the class mapping the XSD ComplexType "http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_Choice". */
    public class WorkflowProcess_Choice : XmlCommonBase
    {
        // OptClsSimpleSeqWithinChoice
        protected WorkflowProcess_Choice_Seq m_WorkflowProcess_Choice_Seq;
        // OptClsSimpleSeqWithinChoice
        protected WorkflowProcess_Choice_SeqA m_WorkflowProcess_Choice_SeqA;

        /// <summary>
        /// Holds the property name of whichever branch of the choice was last assigned. It is set
        /// only through ClearChoice, so it stays in step with which of the two sequence fields is
        /// non-null.
        /// </summary>
        protected string _validElement;

        /// <summary>
        /// Element and attribute metadata shared by every instance of this class. It is filled once
        /// in the static constructor and handed to the base class through ClassInfo,
        /// ClassElementInfo and ClassAttributeInfo.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess_Choice() { Init(); }
        /// <summary>
        /// Init runs first and sets the default element name. The assignment after it then
        /// overrides that name, so the object serializes under the caller's tag.
        /// </summary>
        public WorkflowProcess_Choice(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Resets the object to an empty choice: neither branch is set and the selected-element
        /// name is empty. Both constructors call it before anything else.
        /// </summary>
        protected override void Init()
        {
            // Every Init in this file sets the shared Registration.iRegistrationIndicator field to
            // 0 before resetting its own fields.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

            m_WorkflowProcess_Choice_Seq = null;
            m_WorkflowProcess_Choice_SeqA = null;


            _elementName = "WorkflowProcess_Choice";
            _validElement = "";
        }

        /// <summary>
        /// Enforces the one-branch rule of the choice. Each branch setter calls this first, which
        /// drops both branches and records the new selection. For example, assigning
        /// WorkflowProcess_Choice_SeqA after WorkflowProcess_Choice_Seq leaves the Seq field null
        /// and ChoiceSelectedElement equal to "WorkflowProcess_Choice_SeqA". Assigning null records
        /// an empty name.
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_WorkflowProcess_Choice_Seq = null;
            m_WorkflowProcess_Choice_SeqA = null;

            _validElement = selectedElement;
        }

        /// <summary>
        /// Makes a deep copy. Each non-null branch is cloned rather than shared, so editing the
        /// copy's children never touches the original.
        /// </summary>
        public override Object Clone()
        {
            WorkflowProcess_Choice c = new WorkflowProcess_Choice(_elementName);
            c.m_WorkflowProcess_Choice_Seq = null;
            if (m_WorkflowProcess_Choice_Seq != null) c.m_WorkflowProcess_Choice_Seq = (WorkflowProcess_Choice_Seq)m_WorkflowProcess_Choice_Seq.Clone();
            c.m_WorkflowProcess_Choice_SeqA = null;
            if (m_WorkflowProcess_Choice_SeqA != null) c.m_WorkflowProcess_Choice_SeqA = (WorkflowProcess_Choice_SeqA)m_WorkflowProcess_Choice_SeqA.Clone();

            // The selection name is copied as well. The clone therefore reports the same chosen
            // branch as the object it came from.
            c._validElement = _validElement;
            return c;
        }


        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        // OptClsSimpleSeqWithinChoice
        public WorkflowProcess_Choice_Seq WorkflowProcess_Choice_Seq { get { return m_WorkflowProcess_Choice_Seq; }  set { ClearChoice(value == null ? "" : "WorkflowProcess_Choice_Seq"); if (value == null) m_WorkflowProcess_Choice_Seq = null; else m_WorkflowProcess_Choice_Seq = value; } }
        // OptClsSimpleSeqWithinChoice
        public WorkflowProcess_Choice_SeqA WorkflowProcess_Choice_SeqA { get { return m_WorkflowProcess_Choice_SeqA; }  set { ClearChoice(value == null ? "" : "WorkflowProcess_Choice_SeqA"); if (value == null) m_WorkflowProcess_Choice_SeqA = null; else m_WorkflowProcess_Choice_SeqA = value; } }

        /// <summary>
        /// Read-only view of the branch chosen last, or the empty name when none is set. The only
        /// way to change it is to assign one of the branch properties.
        /// </summary>
        public string ChoiceSelectedElement { get { return _validElement; } }

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        /// <summary>
        /// The serializer works on the object this returns. The collection class below calls
        /// GetBase() on each item before writing or reading it.
        /// </summary>
        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
        /// <summary>
        /// These three overrides expose the static metadata, so every instance shares one set of
        /// element descriptors.
        /// </summary>
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
        /// <summary>
        /// Builds the metadata once per type. ParentElementInfo marks this type as a Choice group
        /// with no attributes.
        /// </summary>
        static WorkflowProcess_Choice()
                {
                    ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Group, "WorkflowProcess_Choice",
                                            "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
                    // Each descriptor ties a child to its public property, which is found by
                    // reflection using the property's name. If a property were renamed,
                    // GetProperty would return null for it. Both branches are Group entries with
                    // an empty namespace, because a sequence group has no element tag of its own.
                    ms_elementInfo = new ElementInfo[] {
                        new ElementInfoChoiceClsOpt("WorkflowProcess_Choice_Seq", "",	// OptClsSimpleSeqWithinChoice
                                            typeof(WorkflowProcess_Choice).GetProperty("WorkflowProcess_Choice_Seq"), XmlElementType.Group, 
                                                typeof(WorkflowProcess_Choice_Seq)), 
                        new ElementInfoChoiceClsOpt("WorkflowProcess_Choice_SeqA", "",	// OptClsSimpleSeqWithinChoice
                                            typeof(WorkflowProcess_Choice).GetProperty("WorkflowProcess_Choice_SeqA"), XmlElementType.Group, 
                                                typeof(WorkflowProcess_Choice_SeqA)) };
                    // An empty array rather than null, so the base class can iterate it without a
                    // check.
                    ms_attributeInfo = new AttributeInfo[] { };
                }
   }

/* class WorkflowProcess_Choice_Seq : This is the class mapping the XSD ComplexType "http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_Choice_Seq". */
    public class WorkflowProcess_Choice_Seq : XmlCommonBase
    {
        /// <summary>
        /// Three optional children in the 2.0alpha namespace. Each stays null until it is assigned
        /// or read from XML.
        /// </summary>
        protected Participants m_Participants;
        protected Applications m_Applications;
        protected DataFields m_DataFields;

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess_Choice_Seq() { Init(); }
        public WorkflowProcess_Choice_Seq(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Clears all three optional children and restores the default element name.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

            m_Participants = null;
            m_Applications = null;
            m_DataFields = null;


            _elementName = "WorkflowProcess_Choice_Seq";
        }

        /// <summary>
        /// Deep copy that clones each child that is present; absent children stay null in the copy.
        /// </summary>
        public override Object Clone()
        {
            WorkflowProcess_Choice_Seq c = new WorkflowProcess_Choice_Seq(_elementName);
            c.m_Participants = null;
            if (m_Participants != null) c.m_Participants = (Participants)m_Participants.Clone();
            c.m_Applications = null;
            if (m_Applications != null) c.m_Applications = (Applications)m_Applications.Clone();
            c.m_DataFields = null;
            if (m_DataFields != null) c.m_DataFields = (DataFields)m_DataFields.Clone();

            return c;
        }


        /// <summary>
        /// The setters below take null to clear an optional child. They do nothing else, since this
        /// sequence keeps no selection state.
        /// </summary>
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        // OptCls
        public Participants Participants { get { return m_Participants; }  set { if (value == null) m_Participants = null; else m_Participants = value; } }
        // OptCls
        public Applications Applications { get { return m_Applications; }  set { if (value == null) m_Applications = null; else m_Applications = value; } }
        // OptCls
        public DataFields DataFields { get { return m_DataFields; }  set { if (value == null) m_DataFields = null; else m_DataFields = value; } }

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
        /// <summary>
        /// Declares this type as a Sequence group. The order of the descriptors below fixes the
        /// order of Participants, Applications and DataFields in the XML.
        /// </summary>
        static WorkflowProcess_Choice_Seq()
                {
                    ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Group, "WorkflowProcess_Choice_Seq",
                                            "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
                    // Each child is matched by its local name in the 2.0alpha namespace. The
                    // reflected property supplies its value and the listed class type is used for
                    // it.
                    ms_elementInfo = new ElementInfo[] {
                        new ElementInfoSeqClsOpt("Participants", "http://www.wfmc.org/2004/XPDL2.0alpha",		// OptCls
                                            typeof(WorkflowProcess_Choice_Seq).GetProperty("Participants"), XmlElementType.Element, 
                                                typeof(Participants)), 
                        new ElementInfoSeqClsOpt("Applications", "http://www.wfmc.org/2004/XPDL2.0alpha",		// OptCls
                                            typeof(WorkflowProcess_Choice_Seq).GetProperty("Applications"), XmlElementType.Element, 
                                                typeof(Applications)), 
                        new ElementInfoSeqClsOpt("DataFields", "http://www.wfmc.org/2004/XPDL2.0alpha",		// OptCls
                                            typeof(WorkflowProcess_Choice_Seq).GetProperty("DataFields"), XmlElementType.Element, 
                                                typeof(DataFields)) };
                    ms_attributeInfo = new AttributeInfo[] { };
                }
   }

/* class WorkflowProcess_Choice_SeqA : This is the class mapping the XSD ComplexType "http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_Choice_SeqA". */
    public class WorkflowProcess_Choice_SeqA : XmlCommonBase
    {
        // OptClsSimpleRequiredSeqWithinChoice
        protected deprecated.DataFields m_DataFields;
        // OptClsSimpleRequiredSeqWithinChoice
        protected deprecated.Participants m_Participants;
        // OptClsSimpleRequiredSeqWithinChoice
        protected deprecated.Applications m_Applications;

        /// <summary>
        /// Static metadata for the variant sequence, built once in the static constructor below.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess_Choice_SeqA() { Init(); }
        public WorkflowProcess_Choice_SeqA(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Same reset as the other sequence, but on fields typed from the deprecated namespace.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

            m_DataFields = null;
            m_Participants = null;
            m_Applications = null;


            _elementName = "WorkflowProcess_Choice_SeqA";
        }

        /// <summary>
        /// Deep copy. The casts to the deprecated types match the field types, so the clone holds
        /// the same kinds of objects as the original.
        /// </summary>
        public override Object Clone()
        {
            WorkflowProcess_Choice_SeqA c = new WorkflowProcess_Choice_SeqA(_elementName);
            c.m_DataFields = null;
            if (m_DataFields != null) c.m_DataFields = (deprecated.DataFields)m_DataFields.Clone();
            c.m_Participants = null;
            if (m_Participants != null) c.m_Participants = (deprecated.Participants)m_Participants.Clone();
            c.m_Applications = null;
            if (m_Applications != null) c.m_Applications = (deprecated.Applications)m_Applications.Clone();

            return c;
        }


        /// <summary>
        /// TargetNamespace reports the 2.0alpha namespace for this group. Its children, however,
        /// are described further down with a different namespace.
        /// </summary>
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        // OptClsSimpleRequiredSeqWithinChoice
        public deprecated.DataFields DataFields { get { return m_DataFields; }  set { if (value == null) m_DataFields = null; else m_DataFields = value; } }
        // OptClsSimpleRequiredSeqWithinChoice
        public deprecated.Participants Participants { get { return m_Participants; }  set { if (value == null) m_Participants = null; else m_Participants = value; } }
        // OptClsSimpleRequiredSeqWithinChoice
        public deprecated.Applications Applications { get { return m_Applications; }  set { if (value == null) m_Applications = null; else m_Applications = value; } }

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
        /// <summary>
        /// The sequence order here is DataFields, Participants, Applications. It differs from the
        /// order in WorkflowProcess_Choice_Seq, and that order decides which sequence the children
        /// are read and written in.
        /// </summary>
        static WorkflowProcess_Choice_SeqA()
                {
                    ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Group, "WorkflowProcess_Choice_SeqA",
                                            "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
                    // Each child element is matched in the 2002 XPDL1.0 namespace rather than the
                    // 2.0alpha one. This is what tells this branch apart from
                    // WorkflowProcess_Choice_Seq, which uses the same local names.
                    ms_elementInfo = new ElementInfo[] {
                        new ElementInfoSeqClsOpt("DataFields", "http://www.wfmc.org/2002/XPDL1.0",	// OptClsSimpleRequiredSeqWithinChoice
                                            typeof(WorkflowProcess_Choice_SeqA).GetProperty("DataFields"), XmlElementType.Element, 
                                                typeof(deprecated.DataFields)), 
                        new ElementInfoSeqClsOpt("Participants", "http://www.wfmc.org/2002/XPDL1.0",	// OptClsSimpleRequiredSeqWithinChoice
                                            typeof(WorkflowProcess_Choice_SeqA).GetProperty("Participants"), XmlElementType.Element, 
                                                typeof(deprecated.Participants)), 
                        new ElementInfoSeqClsOpt("Applications", "http://www.wfmc.org/2002/XPDL1.0",	// OptClsSimpleRequiredSeqWithinChoice
                                            typeof(WorkflowProcess_Choice_SeqA).GetProperty("Applications"), XmlElementType.Element, 
                                                typeof(deprecated.Applications)) };
                    ms_attributeInfo = new AttributeInfo[] { };
                }
   }

/* class WorkflowProcess_ChoiceA : This is the class mapping the XSD ComplexType "http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_ChoiceA". */
    public class WorkflowProcess_ChoiceA : XmlCommonBase
    {
        // OptClsSimpleSeqWithinChoice
        protected WorkflowProcess_ChoiceA_Seq m_WorkflowProcess_ChoiceA_Seq;

        /// <summary>
        /// Name of the selected branch, kept in step with the single branch field by ClearChoice.
        /// </summary>
        protected string _validElement;

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess_ChoiceA() { Init(); }
        public WorkflowProcess_ChoiceA(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Starts with no branch selected and an empty selection name.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

            m_WorkflowProcess_ChoiceA_Seq = null;


            _elementName = "WorkflowProcess_ChoiceA";
            _validElement = "";
        }

        /// <summary>
        /// With only one branch, this clears that branch and records the new name. Assigning null
        /// therefore both clears the field and empties ChoiceSelectedElement.
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_WorkflowProcess_ChoiceA_Seq = null;

            _validElement = selectedElement;
        }

        /// <summary>
        /// Clones the selected sequence if present and carries over the selection name.
        /// </summary>
        public override Object Clone()
        {
            WorkflowProcess_ChoiceA c = new WorkflowProcess_ChoiceA(_elementName);
            c.m_WorkflowProcess_ChoiceA_Seq = null;
            if (m_WorkflowProcess_ChoiceA_Seq != null) c.m_WorkflowProcess_ChoiceA_Seq = (WorkflowProcess_ChoiceA_Seq)m_WorkflowProcess_ChoiceA_Seq.Clone();

            c._validElement = _validElement;
            return c;
        }


        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        // OptClsSimpleSeqWithinChoice
        public WorkflowProcess_ChoiceA_Seq WorkflowProcess_ChoiceA_Seq { get { return m_WorkflowProcess_ChoiceA_Seq; }  set { ClearChoice(value == null ? "" : "WorkflowProcess_ChoiceA_Seq"); if (value == null) m_WorkflowProcess_ChoiceA_Seq = null; else m_WorkflowProcess_ChoiceA_Seq = value; } }

        /// <summary>
        /// Returns "WorkflowProcess_ChoiceA_Seq" once that branch is assigned a non-null value, and
        /// the empty name otherwise.
        /// </summary>
        public string ChoiceSelectedElement { get { return _validElement; } }

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
        /// <summary>
        /// Choice group metadata with a single optional group branch and no attributes.
        /// </summary>
        static WorkflowProcess_ChoiceA()
                {
                    ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Group, "WorkflowProcess_ChoiceA",
                                            "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
                    // The branch is found through the reflected WorkflowProcess_ChoiceA_Seq
                    // property. As a group, it has an empty namespace.
                    ms_elementInfo = new ElementInfo[] {
                        new ElementInfoChoiceClsOpt("WorkflowProcess_ChoiceA_Seq", "",	// OptClsSimpleSeqWithinChoice
                                            typeof(WorkflowProcess_ChoiceA).GetProperty("WorkflowProcess_ChoiceA_Seq"), XmlElementType.Group, 
                                                typeof(WorkflowProcess_ChoiceA_Seq)) };
                    ms_attributeInfo = new AttributeInfo[] { };
                }
   }

/* class WorkflowProcess_ChoiceA_Seq : This is the class mapping the XSD ComplexType "http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess_ChoiceA_Seq". */
    public class WorkflowProcess_ChoiceA_Seq : XmlCommonBase
    {
        /// <summary>
        /// Optional untyped element held as a generic Element rather than a generated class.
        /// </summary>
        protected Element m_Extensions;
        /// <summary>
        /// Collection of wildcard elements. Unlike the other fields it is never null, because Init
        /// always creates it.
        /// </summary>
        protected ElementCol m_AnyElement;

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public WorkflowProcess_ChoiceA_Seq() { Init(); }
        public WorkflowProcess_ChoiceA_Seq(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;

            m_Extensions = null;
            // The collection is built with the ##other wildcard, the 2.0alpha namespace, a minimum
            // count of 0 and -1 as the maximum. Callers reach it through the get-only AnyElement
            // property and cannot replace it.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);


            _elementName = "WorkflowProcess_ChoiceA_Seq";
        }

        /// <summary>
        /// Deep copy. The new instance's Init has already made an empty AnyElement with the same
        /// settings, so only the items need copying.
        /// </summary>
        public override Object Clone()
        {
            WorkflowProcess_ChoiceA_Seq c = new WorkflowProcess_ChoiceA_Seq(_elementName);
            c.m_Extensions = null;
            if (m_Extensions != null) c.m_Extensions = (Element)m_Extensions.Clone();
            
            // Each wildcard element is cloned and added in its original order. Otherwise the two
            // objects would share child nodes.
            foreach (Element e in m_AnyElement)
                c.m_AnyElement.Add((Element)e.Clone());

            return c;
        }


        /// <summary>
        /// In the Extensions setter below, a non-null value has its namespace passed to
        /// TestNamespace with the ##any wildcard before it is stored. Null skips the check and
        /// clears the field.
        /// </summary>
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        // OptUnTypedEleSeq of WorkflowProcess_ChoiceA_Seq
        public Element Extensions { get { return m_Extensions; }  set { if (value != null) XmlObjectBase.TestNamespace(value.Namespace, "##any", "http://www.wfmc.org/2004/XPDL2.0alpha"); m_Extensions = value;} }
        // MultiUnTypedEleSeq of WorkflowProcess_ChoiceA_Seq
        public ElementCol AnyElement { get { return m_AnyElement; }}

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
        /// <summary>
        /// A Sequence group holding an optional Extensions element followed by the open collection
        /// of other elements.
        /// </summary>
        static WorkflowProcess_ChoiceA_Seq()
                {
                    ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Group, "WorkflowProcess_ChoiceA_Seq",
                                            "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
                    // Extensions is an optional untyped element checked against ##any. AnyElement
                    // is an untyped collection with an empty name, bound through the reflected
                    // AnyElement property.
                    ms_elementInfo = new ElementInfo[] {
                        new ElementInfoSeqUntpdOpt("Extensions", "http://www.wfmc.org/2004/XPDL2.0alpha",		// OptUnTypedEleSeq
                                            typeof(WorkflowProcess_ChoiceA_Seq).GetProperty("Extensions"), "##any", "http://www.wfmc.org/2004/XPDL2.0alpha"), 
                        new ElementInfoSeqUntpdCol("AnyElement", "",		// MultiUnTypedEleSeq
                                            typeof(WorkflowProcess_ChoiceA_Seq).GetProperty("AnyElement")) };
                    ms_attributeInfo = new AttributeInfo[] { };
                }
   }

/* class WorkflowProcessCol : This is the class mapping the XSD Collection "http://www.wfmc.org/2004/XPDL2.0alpha:WorkflowProcess*" */
    public class WorkflowProcessCol : XmlCollectionCommonBase
    {
        /// <summary>
        /// Namespace given at construction. It is used both to match incoming elements and to write
        /// outgoing ones.
        /// </summary>
        protected string  _targetNamespace;

        /// <summary>
        /// Internal, so only code in this assembly can create the collection. It stores the element
        /// name and the occurrence bounds that ValidateCount checks during output.
        /// </summary>
        internal WorkflowProcessCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) 
        { 
            _targetNamespace = targetNamespace;
            _elementName = elementName; 
            _minOccurs = minOccurs; 
            _maxOccurs = maxOccurs; 
        }

        /// <summary>
        /// Adds an existing WorkflowProcess and returns the same instance, so calls can be chained.
        /// </summary>
        new public WorkflowProcess Add(WorkflowProcess newClass) { base.Add(newClass); return ((WorkflowProcess)newClass); }
        /// <summary>
        /// Creates a new WorkflowProcess named after this collection's element, appends it and
        /// returns it for the caller to fill in.
        /// </summary>
        public WorkflowProcess Add() { WorkflowProcess newClass = new WorkflowProcess(_elementName); base.Add(newClass); return ((WorkflowProcess)newClass); }
        /// <summary>
        /// Places the item straight into the underlying list at index, shifting later items up by
        /// one.
        /// </summary>
        public void Insert(int index, WorkflowProcess obj) { _coll.Insert(index, obj); }
        /// <summary>
        /// Typed indexer over the underlying list. An out-of-range index throws as the list does.
        /// </summary>
        new public WorkflowProcess this[int index] {get { return ((WorkflowProcess)_coll[index]);}}
    
        /// <summary>
        /// Copies the name, namespace and bounds, then deep-clones every item in order.
        /// </summary>
        public override object Clone()
        {
            WorkflowProcessCol c = new WorkflowProcessCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            
            foreach (WorkflowProcess obj in _coll)
                c.Add((WorkflowProcess)obj.Clone());

            return c;
        }

        /// <summary>
        /// Checks the item count against the bounds before writing anything. Each item is then
        /// written with namespace registration off and this collection's namespace.
        /// </summary>
        protected override void ToXml(XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri , XmlSerializationContext context, bool isOptionalChoice)
        {
            ValidateCount(context);

            foreach (WorkflowProcess cls in _coll)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }

        /// <summary>
        /// Reads consecutive matching sibling elements starting at xmlChild. It returns the first
        /// node it did not consume, so the caller can go on parsing the next part of the content
        /// from there.
        /// </summary>
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent , System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            // A null xmlChild means the siblings have run out. In that case the loop ends and null
            // is returned.
            while (xmlChild != null)
            {
                // Nodes that are not elements are not parsed. The loop simply moves past them.
                if (xmlChild.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // The first element whose name or namespace does not match ends the run. For
                    // example, with siblings WorkflowProcess, WorkflowProcess, Extensions, two
                    // items are added and Extensions is returned.
                    if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                        break;

                    // Each matching element produces a new item carrying this collection's element
                    // name.
                    WorkflowProcess newClass = new WorkflowProcess(_elementName);
                    // The item is filled from the element's own children, starting at the first
                    // element found among them.
                    XmlObjectBase.FromXml(newClass.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                    // base.Add appends the parsed item to the collection.
                    base.Add(newClass);
                }

                // Advances to the next sibling element. This step also moves past the non-element
                // nodes skipped above.
                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
            }

            // Returns either the element that broke the run or null when every sibling matched.
            return xmlChild;
        }

        /// <summary>
        /// Both namespace properties report the namespace given at construction, not a fixed string
        /// as in the classes above.
        /// </summary>
        protected override string TargetNamespace { get { return _targetNamespace; } }
        public override string Namespace { get { return _targetNamespace; } }
    }

// Restore the state of those warnings that were disabled for this file 
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member 
#pragma warning restore 0649 // was never assigned and will always have its default value 
#pragma warning restore 0169 // The private field or event is never used 
#pragma warning restore 0108 // The member 
}
