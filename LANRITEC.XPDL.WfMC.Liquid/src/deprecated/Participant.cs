/*
 * Binds one XPDL 1.0 participant element to a .NET object. The Id and Name attributes and the four
 * child elements each map to a property. Optional strings (Name, Description) pair a value with an
 * IsValid flag whose getter throws while the flag is false. Optional child objects use null for
 * absent, and the mandatory ParticipantType child is never null after construction. The static
 * constructor builds reflection-based element and attribute tables once per type, and the
 * ClassInfo, ClassElementInfo and ClassAttributeInfo overrides hand those shared tables to the
 * XmlCommonBase machinery that reads and writes the XML.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    using System;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    /// <summary>
    /// Data class for one participant. Id and Name are attributes, and ParticipantType,
    /// Description, ExternalReference and ExtendedAttributes are child elements.
    /// </summary>
    public class Participant : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        /// <summary>
        /// Id has no IsValid flag, so it always holds a string, "" until assigned, and its
        /// attribute entry passes null where Name passes its validity property.
        /// </summary>
        protected string m_Id;
        /// <summary>
        /// This flag decides whether the Name getter returns m_Name or throws; m_Name itself keeps
        /// "" while the flag is false.
        /// </summary>
        protected bool m_IsValidName;
        protected string m_Name;
        /// <summary>
        /// This is a mandatory child: Init fills it and the public setter rejects null, so only
        /// Clone of a source holding null could leave it null.
        /// </summary>
        protected ParticipantType m_ParticipantType;
        protected bool m_IsValidDescription;
        protected string m_Description;
        protected ExternalReference m_ExternalReference;
        protected ExtendedAttributes m_ExtendedAttributes;
        /// <summary>
        /// These three static tables are shared by every Participant instance and are filled once
        /// by the static constructor before first use.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        public Participant() {
            Init();
        }
        /// <summary>
        /// Init runs first and sets the element name to "Participant", so the assignment after it
        /// must stay second for a custom name to stick.
        /// </summary>
        public Participant(string elementName) {
            Init();
            this._elementName = elementName;
        }
        /// <summary>
        /// ParticipantType is mandatory, so it starts as a fresh default object rather than null.
        /// ExternalReference and ExtendedAttributes are optional and start as null, meaning absent.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this.m_Name = "";
            this.m_IsValidName = false;
            // The new child gets its own Init defaults, so a fresh Participant already has a
            // ParticipantType whose Type is RESOURCE_SET.
            this.m_ParticipantType = new ParticipantType("ParticipantType");
            this.m_Description = "";
            this.m_IsValidDescription = false;
            this.m_ExternalReference = null;
            this.m_ExtendedAttributes = null;
            // No collections to initialize
            this._elementName = "Participant";
        }
        /// <summary>
        /// A deep copy: each non-null child object is cloned through its own Clone, so the copy
        /// shares no child objects with the original.
        /// </summary>
        public override object Clone() {
            Participant cloneObj = new Participant(this._elementName);
            // No base class to clone
            cloneObj.m_Id = this.m_Id;
            cloneObj.m_Name = this.m_Name;
            cloneObj.m_IsValidName = this.m_IsValidName;
            // The constructor's Init already gave the clone a default ParticipantType. Setting
            // null here first means a source holding null yields null rather than that default,
            // and otherwise the clone gets a deep copy.
            cloneObj.m_ParticipantType = null;
            if ((this.m_ParticipantType != null)) {
                cloneObj.m_ParticipantType = ((ParticipantType)(this.m_ParticipantType.Clone()));
            }
            cloneObj.m_Description = this.m_Description;
            cloneObj.m_IsValidDescription = this.m_IsValidDescription;
            // The clone starts with null, and a copy is made only when the source has a child, so
            // absence carries over as absence.
            cloneObj.m_ExternalReference = null;
            if ((this.m_ExternalReference != null)) {
                cloneObj.m_ExternalReference = ((ExternalReference)(this.m_ExternalReference.Clone()));
            }
            cloneObj.m_ExtendedAttributes = null;
            if ((this.m_ExtendedAttributes != null)) {
                cloneObj.m_ExtendedAttributes = ((ExtendedAttributes)(this.m_ExtendedAttributes.Clone()));
            }
            // No collections cloned
            return cloneObj;
        }
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        /// <summary>
        /// Id is collapsed on assignment, unlike the other strings, which are preserved. This
        /// matches the collapse rule for the Id attribute.
        /// </summary>
        public string Id {
            get { return this.m_Id; }
            set {
                // The XML Schema collapse rule trims the ends and turns each run of whitespace
                // into one space, so "  P1 \t x " is stored as "P1 x".
                value = WhitespaceUtils.Collapse(value);
                this.m_Id = value;
            }
        }
        public string Name {
            get {
                // Callers must check IsValidName before reading; a never-set Name throws instead
                // of returning "".
                if ((this.m_IsValidName == false)) {
                    throw (new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"));
                }
                return this.m_Name;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                // Any assignment, even "", marks the attribute present, so Name = "" writes an
                // empty Name attribute.
                this.m_IsValidName = true;
                this.m_Name = value;
            }
        }
        public bool IsValidName {
            get { return this.m_IsValidName; }
            set {
                // Setting true from false stores "" and leaves the flag true, so the attribute
                // becomes present but empty. Setting false from true wipes the old text to "" and
                // clears the flag, so re-enabling never brings back the old value.
                if ((value != this.m_IsValidName)) {
                    this.Name = "";
                    this.m_IsValidName = value;
                }
            }
        }
        /// <summary>
        /// Null is rejected because ParticipantType is a mandatory element. The object is stored by
        /// reference, not copied.
        /// </summary>
        public ParticipantType ParticipantType {
            get { return this.m_ParticipantType; }
            set {
                Throw_IfPropertyIsNull(value, "ParticipantType");
                this.m_ParticipantType = value;
            }
        }
        public string Description {
            get {
                // Same guard as Name: Description is readable only after a value has been set or
                // IsValidDescription has been turned on.
                if ((this.m_IsValidDescription == false)) {
                    throw (new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"));
                }
                return this.m_Description;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidDescription = true;
                this.m_Description = value;
            }
        }
        public bool IsValidDescription {
            get { return this.m_IsValidDescription; }
            set {
                // Same toggle rule as IsValidName: any change of the flag resets the stored text
                // to "".
                if ((value != this.m_IsValidDescription)) {
                    this.Description = "";
                    this.m_IsValidDescription = value;
                }
            }
        }
        /// <summary>
        /// For these optional children, null means the element is absent.
        /// </summary>
        public ExternalReference ExternalReference {
            get { return this.m_ExternalReference; }
            set {
                if ((value == null)) {
                    this.m_ExternalReference = null;
                }
                else {
                    this.m_ExternalReference = value;
                }
            }
        }
        public ExtendedAttributes ExtendedAttributes {
            get { return this.m_ExtendedAttributes; }
            set {
                if ((value == null)) {
                    this.m_ExtendedAttributes = null;
                }
                else {
                    this.m_ExtendedAttributes = value;
                }
            }
        }
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        public override XmlObjectBase GetBase() {
            return this;
        }
        /// <summary>
        /// These overrides return the per-type static tables, so every instance describes its XML
        /// shape through the same arrays.
        /// </summary>
        protected override ParentElementInfo ClassInfo {
            get { return Participant.ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo {
            get { return Participant.ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return Participant.ms_attributeInfo; }
        }
        /// <summary>
        /// Element order here fixes the serialized sequence: ParticipantType, Description,
        /// ExternalReference, ExtendedAttributes. Id and Name are unqualified attributes (empty
        /// namespace), and Name is written only while IsValidName is true.
        /// </summary>
        static Participant() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None,
                XmlObjectBase.XmlElementType.Element, "Participant", "http://www.wfmc.org/2002/XPDL1.0", null,
                true, false);
            // The element property names are resolved with GetProperty at type load. A renamed
            // property would give a null PropertyInfo here, and only the optional entries bind a
            // second IsValid property.
            ms_elementInfo = new ElementInfo[] {
                    new ElementInfoSeqClsMnd("ParticipantType", "http://www.wfmc.org/2002/XPDL1.0", typeof(Participant).GetProperty("ParticipantType", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), XmlObjectBase.XmlElementType.Element, typeof(ParticipantType), false),
                    new ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(Participant).GetProperty("Description", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(Participant).GetProperty("IsValidDescription", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqClsOpt("ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", typeof(Participant).GetProperty("ExternalReference", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), XmlObjectBase.XmlElementType.Element, typeof(ExternalReference)),
                    new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(Participant).GetProperty("ExtendedAttributes", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes))};
            // End Ordered Element Info
            AttributeInfo[] attInfoArray = new AttributeInfo[] {
                    new AttributeInfoPrimitive("Id", "", typeof(Participant).GetProperty("Id", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                    new AttributeInfoPrimitive("Name", "", typeof(Participant).GetProperty("Name", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(Participant).GetProperty("IsValidName", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)};
            ms_attributeInfo = attInfoArray;
        }
    }
}
