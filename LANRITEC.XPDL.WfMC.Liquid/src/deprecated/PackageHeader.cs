/*
 * Holds the header of an XPDL 1.0 package: three required text values (XPDLVersion, Vendor,
 * Created) and four optional ones (Description, Documentation, PriorityUnit, CostUnit), each
 * optional one paired with a validity flag. The public properties are the only path for values,
 * and each setter applies WhitespaceUtils.Preserve before storing. The static constructor builds a
 * metadata table once for all instances. The table binds each value to its property by reflection,
 * and the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides hand it to the
 * XmlCommonBase machinery. Optional values follow a rule: reading one whose flag is false throws,
 * writing one sets its flag, and changing the flag resets the text.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    using System;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    public class PackageHeader : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        /// <summary>
        /// The three required values have no validity flag. Init sets them to empty strings, and
        /// their getters never throw.
        /// </summary>
        protected string m_XPDLVersion;
        protected string m_Vendor;
        protected string m_Created;
        /// <summary>
        /// Each optional value is paired with an m_IsValid flag. The public getter throws while the
        /// flag is false, and the public setter turns it on, so the flag and the text must change
        /// together.
        /// </summary>
        protected bool m_IsValidDescription;
        protected string m_Description;
        protected bool m_IsValidDocumentation;
        protected string m_Documentation;
        protected bool m_IsValidPriorityUnit;
        protected string m_PriorityUnit;
        protected bool m_IsValidCostUnit;
        protected string m_CostUnit;
        /// <summary>
        /// These three tables are built once in the static constructor and shared by every
        /// instance. The Class* overrides return them unchanged.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        public PackageHeader() {
            Init();
        }
        /// <summary>
        /// Init sets _elementName to its default, so the caller's name must be assigned after Init
        /// runs or it would be overwritten.
        /// </summary>
        public PackageHeader(string elementName) {
            Init();
            this._elementName = elementName;
        }
        /// <summary>
        /// Resets every field to empty, with each optional flag off, so a new header reads only the
        /// three required values until the optional ones are set.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_XPDLVersion = "";
            this.m_Vendor = "";
            this.m_Created = "";
            this.m_Description = "";
            this.m_IsValidDescription = false;
            this.m_Documentation = "";
            this.m_IsValidDocumentation = false;
            this.m_PriorityUnit = "";
            this.m_IsValidPriorityUnit = false;
            this.m_CostUnit = "";
            this.m_IsValidCostUnit = false;
            // No complex members to initialize
            // No collections to initialize
            // No attributes to initialize
            this._elementName = "PackageHeader";
        }
        /// <summary>
        /// Copies the fields directly rather than through the setters, so Preserve is not applied
        /// again and each validity flag is kept exactly. The clone also keeps this object's element
        /// name. Strings are immutable, so sharing them between the copies is harmless.
        /// </summary>
        public override object Clone() {
            PackageHeader cloneObj = new PackageHeader(this._elementName);
            // No base class to clone
            cloneObj.m_XPDLVersion = this.m_XPDLVersion;
            cloneObj.m_Vendor = this.m_Vendor;
            cloneObj.m_Created = this.m_Created;
            cloneObj.m_Description = this.m_Description;
            cloneObj.m_IsValidDescription = this.m_IsValidDescription;
            cloneObj.m_Documentation = this.m_Documentation;
            cloneObj.m_IsValidDocumentation = this.m_IsValidDocumentation;
            cloneObj.m_PriorityUnit = this.m_PriorityUnit;
            cloneObj.m_IsValidPriorityUnit = this.m_IsValidPriorityUnit;
            cloneObj.m_CostUnit = this.m_CostUnit;
            cloneObj.m_IsValidCostUnit = this.m_IsValidCostUnit;
            // No complex members cloned
            // No collections cloned
            // No attributes cloned
            return cloneObj;
        }
        /// <summary>
        /// Returns the same fixed namespace string used in the static metadata and by Namespace.
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        public string XPDLVersion {
            get { return this.m_XPDLVersion; }
            set {
                // Values pass through WhitespaceUtils.Preserve before storage. The same step is
                // repeated in every setter of this class.
                value = WhitespaceUtils.Preserve(value);
                this.m_XPDLVersion = value;
            }
        }
        public string Vendor {
            get { return this.m_Vendor; }
            set {
                value = WhitespaceUtils.Preserve(value);
                this.m_Vendor = value;
            }
        }
        public string Created {
            get { return this.m_Created; }
            set {
                value = WhitespaceUtils.Preserve(value);
                this.m_Created = value;
            }
        }
        /// <summary>
        /// Throws LtInvalidStateException unless the flag is on. Callers should check
        /// IsValidDescription before reading, or catch the exception.
        /// </summary>
        public string Description {
            get {
                if ((this.m_IsValidDescription == false)) {
                    throw (new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"));
                }
                return this.m_Description;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                // Assigning any value, including an empty string, marks Description as present.
                this.m_IsValidDescription = true;
                this.m_Description = value;
            }
        }
        /// <summary>
        /// Acts only when the flag actually changes. Turning it on gives an empty Description, and
        /// turning it off erases the stored text. Setting the same value keeps the text unchanged.
        /// </summary>
        public bool IsValidDescription {
            get { return this.m_IsValidDescription; }
            set {
                if ((value != this.m_IsValidDescription)) {
                    // Assigning through the property clears the text and briefly sets the flag to
                    // true. The next line then stores the requested state. For example, with "abc"
                    // stored and false assigned, the text becomes "" and the flag becomes false.
                    this.Description = "";
                    this.m_IsValidDescription = value;
                }
            }
        }
        /// <summary>
        /// Same guard and set rules as Description, tied to m_IsValidDocumentation.
        /// </summary>
        public string Documentation {
            get {
                if ((this.m_IsValidDocumentation == false)) {
                    throw (new LtInvalidStateException("The Property Documentation is not valid. Set DocumentationValid = true"));
                }
                return this.m_Documentation;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidDocumentation = true;
                this.m_Documentation = value;
            }
        }
        /// <summary>
        /// Same reset behaviour as IsValidDescription: a change in either direction leaves
        /// Documentation empty.
        /// </summary>
        public bool IsValidDocumentation {
            get { return this.m_IsValidDocumentation; }
            set {
                if ((value != this.m_IsValidDocumentation)) {
                    this.Documentation = "";
                    this.m_IsValidDocumentation = value;
                }
            }
        }
        /// <summary>
        /// Same guard and set rules as Description, tied to m_IsValidPriorityUnit.
        /// </summary>
        public string PriorityUnit {
            get {
                if ((this.m_IsValidPriorityUnit == false)) {
                    throw (new LtInvalidStateException("The Property PriorityUnit is not valid. Set PriorityUnitValid = true"));
                }
                return this.m_PriorityUnit;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidPriorityUnit = true;
                this.m_PriorityUnit = value;
            }
        }
        /// <summary>
        /// A change of flag leaves PriorityUnit empty. Assigning the current value changes nothing.
        /// </summary>
        public bool IsValidPriorityUnit {
            get { return this.m_IsValidPriorityUnit; }
            set {
                if ((value != this.m_IsValidPriorityUnit)) {
                    this.PriorityUnit = "";
                    this.m_IsValidPriorityUnit = value;
                }
            }
        }
        /// <summary>
        /// Same guard and set rules as Description, tied to m_IsValidCostUnit.
        /// </summary>
        public string CostUnit {
            get {
                if ((this.m_IsValidCostUnit == false)) {
                    throw (new LtInvalidStateException("The Property CostUnit is not valid. Set CostUnitValid = true"));
                }
                return this.m_CostUnit;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidCostUnit = true;
                this.m_CostUnit = value;
            }
        }
        /// <summary>
        /// A change of flag leaves CostUnit empty. Assigning the current value changes nothing.
        /// </summary>
        public bool IsValidCostUnit {
            get { return this.m_IsValidCostUnit; }
            set {
                if ((value != this.m_IsValidCostUnit)) {
                    this.CostUnit = "";
                    this.m_IsValidCostUnit = value;
                }
            }
        }
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        /// <summary>
        /// The object serves as its own base, since it holds all of its data itself.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
        protected override ParentElementInfo ClassInfo {
            get { return PackageHeader.ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo {
            get { return PackageHeader.ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return PackageHeader.ms_attributeInfo; }
        }
        /// <summary>
        /// Runs once per type. Its tables are read only through the Class* overrides.
        /// </summary>
        static PackageHeader() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None,
                XmlObjectBase.XmlElementType.Element, "PackageHeader", "http://www.wfmc.org/2002/XPDL1.0", null,
                true, false);
            // Lists seven entries in the order XPDLVersion, Vendor, Created, then the four
            // optional values. The first three bind only the value property, and the last four
            // also bind the matching IsValid property. GetProperty looks up each property by its
            // name string, so renaming a property without updating this string leaves a null
            // binding.
            ms_elementInfo = new ElementInfo[] {
                    new ElementInfoSeqPrimMnd("XPDLVersion", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("XPDLVersion", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqPrimMnd("Vendor", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("Vendor", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqPrimMnd("Created", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("Created", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("Description", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(PackageHeader).GetProperty("IsValidDescription", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqPrimOpt("Documentation", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("Documentation", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(PackageHeader).GetProperty("IsValidDocumentation", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqPrimOpt("PriorityUnit", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("PriorityUnit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(PackageHeader).GetProperty("IsValidPriorityUnit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                    new ElementInfoSeqPrimOpt("CostUnit", "http://www.wfmc.org/2002/XPDL1.0", typeof(PackageHeader).GetProperty("CostUnit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(PackageHeader).GetProperty("IsValidCostUnit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), Conversions.ConversionType.type_string,  null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1))};
            // End Ordered Element Info
            AttributeInfo[] attInfoArray = new AttributeInfo[] {};
            // The header has no attributes, so the attribute table is empty.
            ms_attributeInfo = attInfoArray;
        }
    }
}
