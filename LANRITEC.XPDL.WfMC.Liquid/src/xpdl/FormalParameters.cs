/*
 * Defines four XML-bound element classes for one XPDL 2.0 alpha namespace. Each class derives from
 * XmlCommonBase and describes itself to the LtXmlLib5 runtime through static metadata. A static
 * constructor builds that metadata once per type, binding XML items to public properties by
 * reflecting on their names, and the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides
 * hand it out. Both constructors call Init before applying any custom element name, and Clone
 * rebuilds a copy field by field. FormalParameters holds two child groups that may be null,
 * FormLayout and HomeClass hold only text and wildcard attributes, and Icon adds integer and
 * enumerated attributes guarded by validity flags.
 */
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Element whose content is a sequence of two pseudo-element groups plus a collection of
    /// attributes from other namespaces. Each group is a separate object that stays null until it
    /// is assigned.
    /// </summary>
    public class FormalParameters : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {

        /// <summary>
        /// Content of the first group. It is null until set, and Clone copies it only when it is
        /// present.
        /// </summary>
        protected FormalParameters_Choice m_FormalParameters_Choice;
        protected FormalParameters_ChoiceA m_FormalParameters_ChoiceA;
        /// <summary>
        /// Collects attributes matched by the ##other wildcard, which in XML Schema means any
        /// namespace other than the target namespace. Init creates a new collection, so two
        /// instances never start out sharing one.
        /// </summary>
        protected AttributeCol _anyAttributes;


        public FormalParameters() : base()
        {
            this.Init();
        }

        /// <summary>
        /// Init runs first and sets the default element name, so the given name has to be assigned
        /// after it. Swapping these two lines would name every instance FormalParameters whatever
        /// was passed.
        /// </summary>
        public FormalParameters(string elementName)
            : base()
        {
            this.Init();
            this._elementName = elementName;
        }

        /// <summary>
        /// Resets the object to its empty form: both groups null, a new empty attribute collection
        /// and the default name. Every call also writes zero to the shared static
        /// Registration.iRegistrationIndicator, so constructing any class in this file touches that
        /// field.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_FormalParameters_Choice = null;
            m_FormalParameters_ChoiceA = null;
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "FormalParameters";
        }

        public override object Clone()
        {
            // Built through the name-taking constructor so a renamed element keeps its name in the
            // copy. That constructor's Init has already nulled both groups, so the explicit nulls
            // below only matter for the absent case.
            FormalParameters c = new FormalParameters(this._elementName);
            c.m_FormalParameters_Choice = null;
            // Present groups are cloned rather than shared, so editing the copy's groups leaves
            // the source untouched; a null group stays null.
            if (m_FormalParameters_Choice != null)
                c.m_FormalParameters_Choice = (FormalParameters_Choice)m_FormalParameters_Choice.Clone();
            c.m_FormalParameters_ChoiceA = null;
            if (m_FormalParameters_ChoiceA != null)
                c.m_FormalParameters_ChoiceA = (FormalParameters_ChoiceA)m_FormalParameters_ChoiceA.Clone();
            // The attribute collection is cloned as well, so a wildcard attribute added to one
            // object does not appear in the other.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return c;
        }

        /// <summary>
        /// Must agree with Namespace and with the namespace in the static metadata; all three
        /// repeat the same string and have to change together.
        /// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        /// <summary>
        /// Runs once per type before first use and builds metadata shared by every instance.
        /// Properties are found by name through reflection. Renaming FormalParameters_Choice,
        /// FormalParameters_ChoiceA or AnyAttributes without updating these strings makes
        /// GetProperty return null.
        /// </summary>
        static FormalParameters()
        {
            // Passes null where the three text-holding classes below pass their Text property,
            // since FormalParameters has no Text member.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "FormalParameters", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            // Array order is the sequence order: Choice before ChoiceA. Both are registered as
            // pseudo-elements with an empty element name.
            FormalParameters.ms_elementInfo = new ElementInfo[] {
                    new ElementInfoSeqClsOpt("FormalParameters_Choice", "", typeof(FormalParameters).GetProperty("FormalParameters_Choice"), XmlElementType.PseudoElement, typeof(FormalParameters_Choice)),
                    new ElementInfoSeqClsOpt("FormalParameters_ChoiceA", "", typeof(FormalParameters).GetProperty("FormalParameters_ChoiceA"), XmlElementType.PseudoElement, typeof(FormalParameters_ChoiceA))};
            // A single wildcard entry, so every foreign-namespace attribute goes through
            // AnyAttributes.
            FormalParameters.ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormalParameters).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }

        /// <summary>
        /// Both setter branches store the value as given, so assigning null removes the group. The
        /// setter does no validation or cloning, so the caller's object is held by reference.
        /// </summary>
        public FormalParameters_Choice FormalParameters_Choice
        {
            get
            {
                return m_FormalParameters_Choice;
            }

            set
            {
                if (value == null)
                {
                    m_FormalParameters_Choice = null;
                }
                else
                {
                    m_FormalParameters_Choice = value;
                }
            }
        }

        /// <summary>
        /// Same behaviour as FormalParameters_Choice: null clears the second group, and any other
        /// value is stored by reference.
        /// </summary>
        public FormalParameters_ChoiceA FormalParameters_ChoiceA
        {
            get
            {
                return m_FormalParameters_ChoiceA;
            }

            set
            {
                if (value == null)
                {
                    m_FormalParameters_ChoiceA = null;
                }
                else
                {
                    m_FormalParameters_ChoiceA = value;
                }
            }
        }

        /// <summary>
        /// Read-only access to the live collection; callers add or remove attributes on it rather
        /// than replacing it.
        /// </summary>
        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        /// <summary>
        /// Returns the instance itself, so the XmlObjectBase view and this object are one and the
        /// same.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// The static metadata fields are shared by all instances and returned as they are by the
        /// overrides below, so changing an array at run time affects every object of the type.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        private static ElementInfo[] ms_elementInfo;

        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        private static AttributeInfo[] ms_attributeInfo;

        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
    }

    /// <summary>
    /// Element with text content and wildcard attributes only; no child elements are declared.
    /// </summary>
    public class FormLayout : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {

        protected AttributeCol _anyAttributes;
        /// <summary>
        /// Init sets this to an empty string. The Text setter stores any value, including null,
        /// without checks.
        /// </summary>
        protected string _elementText;


        public FormLayout() : base()
        {
            this.Init();
        }

        public FormLayout(string elementName)
            : base()
        {
            // Same ordering rule as FormalParameters: Init sets the default name FormLayout, so
            // the custom name must come after it.
            this.Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            // Writes the same shared static field as the other classes, then sets empty text, a
            // new wildcard collection and the default name.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementText = "";
            this._elementName = "FormLayout";
        }

        public override object Clone()
        {
            // Strings are immutable, so copying the text reference is enough; only the attribute
            // collection needs a real clone.
            FormLayout c = new FormLayout(this._elementName);
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            c._elementText = this._elementText;
            return c;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        /// <summary>
        /// Looked up by the name Text in the static constructor, so renaming it breaks the binding.
        /// </summary>
        public string Text
        {
            get
            {
                return this._elementText;
            }

            set
            {
                this._elementText = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }

        static FormLayout()
        {
            // Passes the Text property to the element metadata, which ties it to the element's
            // content.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "FormLayout", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormLayout).GetProperty("Text"), true, false);
            // An empty element array, because FormLayout declares no child elements.
            ElementInfo[] c = new ElementInfo[0];
            FormLayout.ms_elementInfo = c;
            FormLayout.ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormLayout).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }

        private static ParentElementInfo ms_parentElementInfo;

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        private static ElementInfo[] ms_elementInfo;

        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        private static AttributeInfo[] ms_attributeInfo;

        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
    }

    /// <summary>
    /// Same shape as FormLayout: text content, wildcard attributes and no children. Only the
    /// default name and the metadata that refers to it differ.
    /// </summary>
    public class HomeClass : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {

        protected AttributeCol _anyAttributes;
        protected string _elementText;


        public HomeClass() : base()
        {
            this.Init();
        }

        public HomeClass(string elementName)
            : base()
        {
            // Init sets the default name HomeClass, so the given name must be assigned afterwards.
            this.Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementText = "";
            this._elementName = "HomeClass";
        }

        public override object Clone()
        {
            // Copies the text reference and clones the attribute collection, so the two objects
            // share no mutable state.
            HomeClass c = new HomeClass(this._elementName);
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            c._elementText = this._elementText;
            return c;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public string Text
        {
            get
            {
                return this._elementText;
            }

            set
            {
                this._elementText = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }

        static HomeClass()
        {
            // Binds the Text property as the element's content, in the same way as FormLayout.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "HomeClass", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(HomeClass).GetProperty("Text"), true, false);
            // No child elements are declared for HomeClass.
            ElementInfo[] c = new ElementInfo[0];
            HomeClass.ms_elementInfo = c;
            HomeClass.ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(HomeClass).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }

        private static ParentElementInfo ms_parentElementInfo;

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        private static ElementInfo[] ms_elementInfo;

        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        private static AttributeInfo[] ms_attributeInfo;

        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
    }

    /// <summary>
    /// Element with text content and five typed attributes. Each of the four integer attributes
    /// pairs a value field with a validity flag that records whether the attribute is present.
    /// SHAPE works the same way but starts out valid with a default value.
    /// </summary>
    public class Icon : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// The flag decides presence. Init leaves the value at zero with the flag false, and the
        /// value is only readable while the flag is true.
        /// </summary>
        protected bool m_IsValidXCOORD;
        protected BigInteger m_XCOORD;
        protected bool m_IsValidYCOORD;
        protected BigInteger m_YCOORD;
        protected bool m_IsValidWIDTH;
        protected BigInteger m_WIDTH;
        protected bool m_IsValidHEIGHT;
        protected BigInteger m_HEIGHT;
        /// <summary>
        /// Init sets this to RoundRectangle with its flag true, so SHAPE can be read on a new
        /// object without throwing.
        /// </summary>
        protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Icon_SHAPE m_SHAPE;
        protected bool m_IsValidSHAPE;
        protected AttributeCol _anyAttributes;
        protected string _elementText;


        public Icon() : base()
        {
            this.Init();
        }

        public Icon(string elementName)
            : base()
        {
            this.Init();
            this._elementName = elementName;
        }

        /// <summary>
        /// Integer attributes start at zero and marked absent. SHAPE starts present with
        /// RoundRectangle, the same default string given in the static metadata.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_XCOORD = 0;
            m_IsValidXCOORD = false;
            m_YCOORD = 0;
            m_IsValidYCOORD = false;
            m_WIDTH = 0;
            m_IsValidWIDTH = false;
            m_HEIGHT = 0;
            m_IsValidHEIGHT = false;
            m_SHAPE = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Icon_SHAPE.RoundRectangle;
            m_IsValidSHAPE = true;
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementText = "";
            this._elementName = "Icon";
        }

        public override object Clone()
        {
            // Fields are copied directly rather than through the properties. That way the setters'
            // side effect of marking a value valid is skipped, and each flag keeps the source's
            // state.
            Icon c = new Icon(this._elementName);
            c.m_XCOORD = this.m_XCOORD;
            c.m_IsValidXCOORD = this.m_IsValidXCOORD;
            c.m_YCOORD = this.m_YCOORD;
            c.m_IsValidYCOORD = this.m_IsValidYCOORD;
            c.m_WIDTH = this.m_WIDTH;
            c.m_IsValidWIDTH = this.m_IsValidWIDTH;
            c.m_HEIGHT = this.m_HEIGHT;
            c.m_IsValidHEIGHT = this.m_IsValidHEIGHT;
            c.m_SHAPE = this.m_SHAPE;
            c.m_IsValidSHAPE = this.m_IsValidSHAPE;
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            c._elementText = this._elementText;
            return c;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        /// <summary>
        /// Reading throws LtInvalidStateException while the flag is false, so check IsValidXCOORD
        /// first. Writing any value, zero included, marks the attribute present.
        /// </summary>
        public BigInteger XCOORD
        {
            get
            {
                if ((this.m_IsValidXCOORD == false))
                {
                    throw new LtInvalidStateException("The Property XCOORD is not valid. Set XCOORDValid = true");
                }

                return m_XCOORD;
            }

            set
            {
                this.m_IsValidXCOORD = true;
                m_XCOORD = value;
            }
        }

        /// <summary>
        /// A change of flag resets the value through the XCOORD setter, which itself sets the flag
        /// to true, so the flag assignment must come last. Example: with 42 stored, setting false
        /// makes XCOORD 0 with the flag false, and reads then throw. Setting true from invalid
        /// gives a readable 0. Setting the current value again changes nothing.
        /// </summary>
        public bool IsValidXCOORD
        {
            get
            {
                return this.m_IsValidXCOORD;
            }

            set
            {
                if ((value != this.m_IsValidXCOORD))
                {
                    this.XCOORD = 0;
                    m_IsValidXCOORD = value;
                }
            }
        }

        /// <summary>
        /// Same rules as XCOORD: reading throws while absent, and writing marks the attribute
        /// present.
        /// </summary>
        public BigInteger YCOORD
        {
            get
            {
                if ((this.m_IsValidYCOORD == false))
                {
                    throw new LtInvalidStateException("The Property YCOORD is not valid. Set YCOORDValid = true");
                }

                return m_YCOORD;
            }

            set
            {
                this.m_IsValidYCOORD = true;
                m_YCOORD = value;
            }
        }

        /// <summary>
        /// Same reset-then-flag order as IsValidXCOORD: the YCOORD setter forces the flag true, so
        /// the requested value is applied afterwards.
        /// </summary>
        public bool IsValidYCOORD
        {
            get
            {
                return this.m_IsValidYCOORD;
            }

            set
            {
                if ((value != this.m_IsValidYCOORD))
                {
                    this.YCOORD = 0;
                    m_IsValidYCOORD = value;
                }
            }
        }

        /// <summary>
        /// Same rules as XCOORD; any write marks WIDTH present.
        /// </summary>
        public BigInteger WIDTH
        {
            get
            {
                if ((this.m_IsValidWIDTH == false))
                {
                    throw new LtInvalidStateException("The Property WIDTH is not valid. Set WIDTHValid = true");
                }

                return m_WIDTH;
            }

            set
            {
                this.m_IsValidWIDTH = true;
                m_WIDTH = value;
            }
        }

        /// <summary>
        /// Resets WIDTH to 0 through its setter, then applies the requested flag.
        /// </summary>
        public bool IsValidWIDTH
        {
            get
            {
                return this.m_IsValidWIDTH;
            }

            set
            {
                if ((value != this.m_IsValidWIDTH))
                {
                    this.WIDTH = 0;
                    m_IsValidWIDTH = value;
                }
            }
        }

        /// <summary>
        /// Same rules as XCOORD; any write marks HEIGHT present.
        /// </summary>
        public BigInteger HEIGHT
        {
            get
            {
                if ((this.m_IsValidHEIGHT == false))
                {
                    throw new LtInvalidStateException("The Property HEIGHT is not valid. Set HEIGHTValid = true");
                }

                return m_HEIGHT;
            }

            set
            {
                this.m_IsValidHEIGHT = true;
                m_HEIGHT = value;
            }
        }

        /// <summary>
        /// Resets HEIGHT to 0 through its setter, then applies the requested flag.
        /// </summary>
        public bool IsValidHEIGHT
        {
            get
            {
                return this.m_IsValidHEIGHT;
            }

            set
            {
                if ((value != this.m_IsValidHEIGHT))
                {
                    this.HEIGHT = 0;
                    m_IsValidHEIGHT = value;
                }
            }
        }

        /// <summary>
        /// Unlike the integer setters, this one stores the value before the flag. The result is the
        /// same either way, because neither step reads the other.
        /// </summary>
        public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Icon_SHAPE SHAPE
        {
            get
            {
                if ((this.m_IsValidSHAPE == false))
                {
                    throw new LtInvalidStateException("The Property SHAPE is not valid. Set SHAPEValid = true");
                }

                return m_SHAPE;
            }

            set
            {
                this.m_SHAPE = value;
                this.m_IsValidSHAPE = true;
            }
        }

        /// <summary>
        /// Toggling resets SHAPE to RoundRectangle before the flag is applied. If set false and
        /// then true, the property reads RoundRectangle, not the value it held before.
        /// </summary>
        public bool IsValidSHAPE
        {
            get
            {
                return this.m_IsValidSHAPE;
            }

            set
            {
                if ((value != this.m_IsValidSHAPE))
                {
                    this.SHAPE = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Icon_SHAPE.RoundRectangle;
                    m_IsValidSHAPE = value;
                }
            }
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public string Text
        {
            get
            {
                return this._elementText;
            }

            set
            {
                this._elementText = value;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// Each attribute is bound by reflection to a value property and its validity property.
        /// Renaming any of them makes the matching GetProperty lookup return null.
        /// </summary>
        static Icon()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Icon", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Icon).GetProperty("Text"), true, false);
            ElementInfo[] c = new ElementInfo[0];
            Icon.ms_elementInfo = c;
            // The integer attributes use the integer conversion and collapse whitespace, which
            // trims the text and joins inner runs into one space, before parsing. SHAPE converts
            // through Icon_SHAPEFromString and Icon_SHAPEToString, found by method name, with
            // RoundRectangle as its default string.
            Icon.ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoPrimitive("XCOORD", "", typeof(Icon).GetProperty("XCOORD"), typeof(Icon).GetProperty("IsValidXCOORD"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
                    new AttributeInfoPrimitive("YCOORD", "", typeof(Icon).GetProperty("YCOORD"), typeof(Icon).GetProperty("IsValidYCOORD"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
                    new AttributeInfoPrimitive("WIDTH", "", typeof(Icon).GetProperty("WIDTH"), typeof(Icon).GetProperty("IsValidWIDTH"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
                    new AttributeInfoPrimitive("HEIGHT", "", typeof(Icon).GetProperty("HEIGHT"), typeof(Icon).GetProperty("IsValidHEIGHT"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
                    new AttributeInfoEnum("SHAPE", "", typeof(Icon).GetProperty("SHAPE"), typeof(Icon).GetProperty("IsValidSHAPE"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Icon_SHAPEFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Icon_SHAPEToString"), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "RoundRectangle")), 
                    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Icon).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
        }

        /// <summary>
        /// Shared metadata as in the other classes; every Icon instance returns these same arrays.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        private static ElementInfo[] ms_elementInfo;

        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        private static AttributeInfo[] ms_attributeInfo;

        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
    }


}
