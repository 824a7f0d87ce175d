/*
 * Represents a workflow transition element as an object that can be read from and written to XML.
 * It holds the Id, From and To attributes, an optional Name attribute, and optional Condition,
 * Description and ExtendedAttributes child elements. The static constructor builds metadata tables
 * that bind each XML item to a property by reflection, and the base class reaches those tables
 * through ClassInfo, ClassElementInfo and ClassAttributeInfo. Name and Description each carry a
 * flag that records whether the value is present, and reading either one while its flag is false
 * throws. Init sets the defaults both constructors rely on, and Clone deep-copies the child
 * objects.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    
    
    public class Transition : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        protected string m_Id;
        
        protected string m_From;
        
        protected string m_To;
        
        /// <summary>
        /// False means the optional Name attribute is absent, and m_Name then holds "".
        /// </summary>
        protected bool m_IsValidName;
        
        protected string m_Name;
        
        /// <summary>
        /// Null when the transition has no Condition child element.
        /// </summary>
        protected Condition m_Condition;
        
        protected bool m_IsValidDescription;
        
        protected string m_Description;
        
        protected ExtendedAttributes m_ExtendedAttributes;
        
        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public Transition() {
            this.Init();
        }
        
        /// <summary>
        /// Init runs first and sets the default "Transition", so the argument then overrides it;
        /// Clone passes the current name here so a renamed element keeps its name.
        /// </summary>
        public Transition(string elementName) {
            this.Init();
            this._elementName = elementName;
        }
        
        /// <summary>
        /// Both constructors call this before anything else, so every field starts in its empty or
        /// absent state.
        /// </summary>
        protected override void Init() {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this.m_From = "";
            this.m_To = "";
            this.m_Name = "";
            this.m_IsValidName = false;
            this.m_Condition = null;
            this.m_Description = "";
            this.m_IsValidDescription = false;
            this.m_ExtendedAttributes = null;
            this._elementName = "Transition";
        }

        /// <summary>
        /// Strings are shared by reference, which is harmless because they are immutable. Condition
        /// and ExtendedAttributes are cloned, so editing the copy's children leaves the original's
        /// untouched. The validity flags are copied too, so absent optional values stay absent.
        /// </summary>
        public override object Clone() {
            Transition c = new Transition(this._elementName);
            c.m_Id = this.m_Id;
            c.m_From = this.m_From;
            c.m_To = this.m_To;
            c.m_Name = this.m_Name;
            c.m_IsValidName = this.m_IsValidName;
            c.m_Condition = null;
            if ((this.m_Condition != null)) {
                c.m_Condition = ((Condition)(this.m_Condition.Clone()));
            }
            c.m_Description = this.m_Description;
            c.m_IsValidDescription = this.m_IsValidDescription;
            c.m_ExtendedAttributes = null;
            if ((this.m_ExtendedAttributes != null)) {
                c.m_ExtendedAttributes = ((ExtendedAttributes)(this.m_ExtendedAttributes.Clone()));
            }
            return c;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public string Id {
            get {
                return this.m_Id;
            }
            set {
                // Whitespace is collapsed on every set, matching the Collapse rule registered for
                // this attribute in the static tables; for example "  t1 \n " is stored as "t1".
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                this.m_Id = value;
            }
        }
        
        public string From {
            get {
                return this.m_From;
            }
            set {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                this.m_From = value;
            }
        }
        
        public string To {
            get {
                return this.m_To;
            }
            set {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                this.m_To = value;
            }
        }
        
        /// <summary>
        /// The getter throws LtInvalidStateException while IsValidName is false, so callers must
        /// check that flag first. Any assignment, even "", marks the name as present.
        /// </summary>
        public string Name {
            get {
                if ((this.m_IsValidName == false)) {
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
                }
                return this.m_Name;
            }
            set {
                // Preserve keeps the text exactly as given, which matches the rule declared for
                // Name in the attribute table.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                this.m_IsValidName = true;
                this.m_Name = value;
            }
        }
        
        public bool IsValidName {
            get {
                return this.m_IsValidName;
            }
            set {
                // This acts only when the flag changes. It goes through the Name setter, which
                // clears the text and sets the flag to true, and then stores the requested flag.
                // Switching to false discards the old name, and switching to true yields a present
                // but empty name.
                if ((value != this.m_IsValidName)) {
                    this.Name = "";
                    this.m_IsValidName = value;
                }
            }
        }
        
        public Condition Condition {
            get {
                return this.m_Condition;
            }
            set {
                // Assigning null removes the optional Condition child. A non-null object is stored
                // as given, not copied, so later edits to it show through this transition.
                if ((value == null)) {
                    this.m_Condition = null;
                } else {
                    this.m_Condition = value;
                }
            }
        }
        
        public string Description {
            get {
                if ((this.m_IsValidDescription == false)) {
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }
                return this.m_Description;
            }
            set {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                this.m_IsValidDescription = true;
                this.m_Description = value;
            }
        }
        
        public bool IsValidDescription {
            get {
                return this.m_IsValidDescription;
            }
            set {
                // This works like IsValidName: the old description is cleared on any change, and
                // switching to true leaves an empty description that will still be written.
                if ((value != this.m_IsValidDescription)) {
                    this.Description = "";
                    this.m_IsValidDescription = value;
                }
            }
        }
        
        /// <summary>
        /// Null means no ExtendedAttributes child is written.
        /// </summary>
        public ExtendedAttributes ExtendedAttributes {
            get {
                return this.m_ExtendedAttributes;
            }
            set {
                if ((value == null)) {
                    this.m_ExtendedAttributes = null;
                } else {
                    this.m_ExtendedAttributes = value;
                }
            }
        }
        
        /// <summary>
        /// Namespace and TargetNamespace return the same URI that the static tables use for the
        /// element and its children, so a change must be made in all of them together.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        /// <summary>
        /// The object is its own base, so no wrapped inner object is involved.
        /// </summary>
        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() {
            return this;
        }
        
        /// <summary>
        /// These three properties expose the static tables that the base class uses to serialize
        /// and deserialize. The tables are shared by every instance of the type.
        /// </summary>
        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo {
            get {
                return ms_parentElementInfo;
            }
        }
        
        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo {
            get {
                return ms_elementInfo;
            }
        }
        
        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo {
            get {
                return ms_attributeInfo;
            }
        }
        
        /// <summary>
        /// This runs once, before the type is first used. The names passed to GetProperty must
        /// match the public properties exactly; if a property is renamed, GetProperty returns null
        /// and that item loses its binding.
        /// </summary>
        static Transition() {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Transition", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            // Child elements are registered in sequence order: Condition, Description,
            // ExtendedAttributes. Description is paired with IsValidDescription, so the flag
            // decides whether it is present.
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {
                    new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Condition", "http://www.wfmc.org/2002/XPDL1.0", typeof(Transition).GetProperty("Condition"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(Condition)),
                    new LiquidTechnologies.LtXmlLib5.ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(Transition).GetProperty("Description"), typeof(Transition).GetProperty("IsValidDescription"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(Transition).GetProperty("ExtendedAttributes"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes))};
            // Four attributes are registered, each with an empty namespace. Id, From and To use
            // the Collapse rule, while Name uses Preserve and is paired with IsValidName to mark
            // it as present or absent.
            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {
                    new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Id", "", typeof(Transition).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                    new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("From", "", typeof(Transition).GetProperty("From"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                    new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("To", "", typeof(Transition).GetProperty("To"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                    new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Name", "", typeof(Transition).GetProperty("Name"), typeof(Transition).GetProperty("IsValidName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)};
        }
    }
}
