/*
 * Models an XPDL 1.0 Application element and a typed list of such elements. The element has an Id
 * attribute, an optional Name attribute, an optional Description element, a required choice
 * between FormalParameters and ExternalReference, and optional ExtendedAttributes. Application
 * stores the choice in a separate Application_Choice object that is serialized as an inline group,
 * so the chosen child appears directly inside the Application element. Optional string values are
 * paired with validity flags that their getters check and their setters maintain. ApplicationCol
 * writes its items in turn and, when reading, consumes consecutive matching sibling elements; all
 * three types deep-copy through Clone.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    public class Application : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        protected string m_Id;
        /// <summary>
        /// Becomes true when Name is assigned; while it is false, Name counts as absent and its
        /// getter throws.
        /// </summary>
        protected bool m_IsValidName;
        protected string m_Name;
        protected bool m_IsValidDescription;
        protected string m_Description;
        /// <summary>
        /// Required group: Init creates it and the setter rejects null, so it is always present.
        /// </summary>
        protected Application_Choice m_Application_Choice;
        protected ExtendedAttributes m_ExtendedAttributes;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public Application()
        {
            Init();
        }

        public Application(string elementName)
        {
            Init();
            _elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_Name = "";
            m_IsValidName = false;
            m_Description = "";
            m_IsValidDescription = false;
            // The choice starts with neither child selected and ChoiceSelectedElement empty.
            m_Application_Choice = new Application_Choice("Application_Choice");
            m_ExtendedAttributes = null;

            _elementName = "Application";
        }

        public override object Clone()
        {
            // Deep copy: strings and validity flags are copied together so an absent Name or
            // Description stays absent, and child objects are cloned rather than shared.
            Application result = new Application(this._elementName);
            result.m_Id = this.m_Id;
            result.m_Name = this.m_Name;
            result.m_IsValidName = this.m_IsValidName;
            result.m_Description = this.m_Description;
            result.m_IsValidDescription = this.m_IsValidDescription;
            result.m_Application_Choice = null;
            if (m_Application_Choice != null)
                result.m_Application_Choice = (Application_Choice)this.m_Application_Choice.Clone();
            result.m_ExtendedAttributes = null;
            if (m_ExtendedAttributes != null)
                result.m_ExtendedAttributes = (ExtendedAttributes)this.m_ExtendedAttributes.Clone();
            return result;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public string Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // Whitespace is collapsed, e.g. " app  1 " becomes "app 1".
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                m_Id = value;
            }
        }
        public string Name
        {
            get
            {
                // Reading an absent optional value is an error rather than a way to get the stored
                // empty string.
                if (!m_IsValidName)
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Name is not valid. Set NameValid = true");

                return m_Name;
            }
            set
            {
                // Whitespace is kept as given, and assigning any value, even "", makes Name
                // present.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_IsValidName = true;
                m_Name = value;
            }
        }
        public bool IsValidName
        {
            get
            {
                return m_IsValidName;
            }
            set
            {
                // Only a change has an effect. The value is first reset to "" through the Name
                // setter, which sets the flag true, and then the flag is overwritten. So true to
                // false leaves an absent Name, false to true leaves a present empty Name, and
                // assigning the current flag value keeps the text.
                if (value != m_IsValidName)
                {
                    this.Name = "";
                    m_IsValidName = value;
                }
            }
        }
        public string Description
        {
            get
            {
                // Same rule as Name: the getter throws until a value is assigned or
                // IsValidDescription is set true.
                if (!m_IsValidDescription)
                    throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");

                return m_Description;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                m_IsValidDescription = true;
                m_Description = value;
            }
        }
        public bool IsValidDescription
        {
            get
            {
                return m_IsValidDescription;
            }
            set
            {
                // Same as IsValidName: a change resets the text to "" before the flag takes its
                // new value.
                if (value != m_IsValidDescription)
                {
                    this.Description = "";
                    m_IsValidDescription = value;
                }
            }
        }
        /// <summary>
        /// Never null, since Init creates the group and the setter refuses null.
        /// </summary>
        public Application_Choice Application_Choice
        {
            get
            {
                return m_Application_Choice;
            }
            set
            {
                // Null is rejected so the mandatory group can never be missing.
                Throw_IfPropertyIsNull(value, "Application_Choice");
                m_Application_Choice = value;
            }
        }
        public ExtendedAttributes ExtendedAttributes
        {
            get
            {
                return m_ExtendedAttributes;
            }
            set
            {
                // Null removes the optional ExtendedAttributes element.
                if (value == null)
                    m_ExtendedAttributes = null;
                else
                    m_ExtendedAttributes = value;
            }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
        {
            return this;
        }

        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        static Application()
        {
            // The Application element is a sequence whose entries are in document order:
            // Description, then the choice group, then ExtendedAttributes.
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Application", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[3];
            // Description is optional and is registered with both its value property and
            // IsValidDescription, so its presence is tracked through the flag.
            ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(Application).GetProperty("Description"), typeof(Application).GetProperty("IsValidDescription"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1));
            // The choice is registered as a group with an empty namespace, so its selected child
            // is written and read directly inside Application rather than under a wrapper element
            // named Application_Choice.
            ms_elementInfo[1] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("Application_Choice", "", typeof(Application).GetProperty("Application_Choice"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Group, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.Application_Choice), false);
            ms_elementInfo[2] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(Application).GetProperty("ExtendedAttributes"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.ExtendedAttributes));

            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[2];
            ms_attributeInfo[0] = new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Id", "", typeof(Application).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            // Name is optional, so unlike Id it is registered with its IsValidName flag; its
            // whitespace is preserved, while Id's is collapsed.
            ms_attributeInfo[1] = new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Name", "", typeof(Application).GetProperty("Name"), typeof(Application).GetProperty("IsValidName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
        }
    }

    public class Application_Choice : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// At most one of the two children is non-null at a time; _validElement names the selected
        /// one, or is empty when none is.
        /// </summary>
        protected FormalParameters m_FormalParameters;
        protected ExternalReference m_ExternalReference;
        protected string _validElement;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public Application_Choice()
        {
            Init();
        }

        public Application_Choice(string elementName)
        {
            Init();
            _elementName = elementName;
        }

        /// <summary>
        /// After Init no child is selected, and the group's default name is "Application_Choice".
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_FormalParameters = null;
            m_ExternalReference = null;

            _elementName = "Application_Choice";
            _validElement = "";
        }
        /// <summary>
        /// Clears all elements of the current choice and records the name of the selected one.
        /// </summary>
        /// <param name="selectedElement">
        /// The name of the element of the current choice which is now selected.
        /// </param>
        protected void ClearChoice(string selectedElement)
        {
            m_FormalParameters = null;
            m_ExternalReference = null;
            _validElement = selectedElement;
        }

        public override object Clone()
        {
            Application_Choice result = new Application_Choice(this._elementName);
            result.m_FormalParameters = null;
            if (m_FormalParameters != null)
                result.m_FormalParameters = (FormalParameters)this.m_FormalParameters.Clone();
            result.m_ExternalReference = null;
            if (m_ExternalReference != null)
                result.m_ExternalReference = (ExternalReference)this.m_ExternalReference.Clone();
            // The selected name is copied so the clone reports the same choice as the source.
            result._validElement = this._validElement;
            return result;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public FormalParameters FormalParameters
        {
            get
            {
                return m_FormalParameters;
            }
            set
            {
                // ClearChoice runs before the assignment, so setting one child drops the other.
                // For example, setting FormalParameters and then ExternalReference leaves
                // FormalParameters null and ChoiceSelectedElement "ExternalReference". Assigning
                // null clears both children and empties the selection.
                ClearChoice(value == null ? "" : "FormalParameters");
                if (value == null)
                    m_FormalParameters = null;
                else
                    m_FormalParameters = value;
            }
        }
        public ExternalReference ExternalReference
        {
            get
            {
                return m_ExternalReference;
            }
            set
            {
                // Same pattern: the other child is dropped first, and null leaves neither
                // selected.
                ClearChoice(value == null ? "" : "ExternalReference");
                if (value == null)
                    m_ExternalReference = null;
                else
                    m_ExternalReference = value;
            }
        }

        /// <summary>
        /// Holds "FormalParameters", "ExternalReference" or "", kept in step with the children by
        /// the setters through ClearChoice.
        /// </summary>
        public string ChoiceSelectedElement
        {
            get
            {
                return _validElement;
            }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
        {
            return this;
        }

        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        static Application_Choice()
        {
            // Declared as a choice group rather than a sequence, and each child is registered as
            // an optional choice entry.
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Group, "Application_Choice", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[2];
            ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("FormalParameters", "http://www.wfmc.org/2002/XPDL1.0", typeof(Application_Choice).GetProperty("FormalParameters"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameters));
            ms_elementInfo[1] = new LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", typeof(Application_Choice).GetProperty("ExternalReference"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalReference));

            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[0];
        }
    }

    public class ApplicationCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
    {
        protected string _targetNamespace;
        /// <summary>
        /// Bounds and names are supplied by the owning parent and reused by Clone, ToXml and
        /// FromXml.
        /// </summary>
        internal ApplicationCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }

        public Application Add(Application newCls)
        {
            base.Add(newCls);
            return newCls;
        }

        public Application Add()
        {
            // The new item takes this collection's element name, not the default "Application".
            Application newCls = new Application(_elementName);
            base.Add(newCls);
            return newCls;
        }

        public void Insert(int index, Application obj)
        {
            // Inserts directly into the underlying list at index, without going through base.Add.
            _coll.Insert(index, obj);
        }

        public Application this[int index]
        {
            get { return (Application)_coll[index]; }
        }

        public override object Clone()
        {
            ApplicationCol result = new ApplicationCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            // Each item is cloned in order, so the copy shares no Application objects with the
            // source.
            foreach (Application e in this)
                result.Add((Application)e.Clone());
            return result;
        }

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
        {
            // The item count is validated against the bounds before any item is written.
            ValidateCount(context);
            foreach (Application cls in this)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }

        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
        {
            // Reads consecutive matching sibling elements, skipping non-element nodes, and stops
            // at the first element with another name or namespace. That element, or null at the
            // end, is returned so the caller resumes there; each match is parsed from its first
            // child element into a new Application.
            for (; xmlChild != null; xmlChild = LiquidTechnologies.LtXmlLib5.XmlObjectBase.MoveNextSiblingElement(xmlChild))
            {
                if (xmlChild.NodeType != System.Xml.XmlNodeType.Element)
                    continue;

                if (!LiquidTechnologies.LtXmlLib5.XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;

                Application newCls = new Application(_elementName);
                LiquidTechnologies.LtXmlLib5.XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, LiquidTechnologies.LtXmlLib5.XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                base.Add(newCls);
            }
            return xmlChild;
        }

        protected override string TargetNamespace
        {
            get { return _targetNamespace; }
        }


        public override string Namespace
        {
            get { return _targetNamespace; }
        }
    }
}
