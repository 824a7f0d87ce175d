/*
 * Models an XML choice element whose setters keep at most one of seven application kinds (Ejb,
 * Pojo, Xslt, Script, WebService, BusinessRule, Form), plus a collection of wildcard attributes,
 * for serialization by the Liquid XML base classes. Each typed setter first calls ClearChoice,
 * which nulls every alternative and records the chosen element name in _validElement, so assigning
 * one alternative silently drops whichever was set before. The static tables at the end bind each
 * XML element name to its property through reflection, and the base class reaches them through
 * ClassInfo, ClassElementInfo and ClassAttributeInfo. Clone deep-copies the selected alternative,
 * the choice marker and the attribute collection.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// This schema type represents the type ApplicationType
    /// </summary>
    public class ApplicationType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        // data
        protected Ejb m_Ejb;
        protected Pojo m_Pojo;
        protected Xslt m_Xslt;
        protected ScriptA m_Script;
        protected WebService m_WebService;
        protected BusinessRule m_BusinessRule;
        protected Form m_Form;
        // choice
        protected System.String _validElement;

        /// <summary>
        /// Holds attributes matched by the "##other" wildcard, which in XML Schema means attributes
        /// from any namespace other than the target namespace; it is filled and read through the
        /// AnyAttributes entry in ms_attributeInfo.
        /// </summary>
        protected AttributeCol _anyAttributes;

        #region Constructors

        public ApplicationType()
        {
            Init();
        }

        /// <summary>
        /// Init must run first because it resets _elementName to "ApplicationType"; the caller's
        /// name is applied afterwards so it is not overwritten.
        /// </summary>
        public ApplicationType(System.String elementName)
        {
            Init();
            _elementName = elementName;
        }

        #endregion Constructors

        /// <summary>
        /// Puts the object into its empty state: no alternative selected, an empty wildcard
        /// attribute collection, and the default element name.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;

            m_Ejb = null;
            m_Pojo = null;
            m_Xslt = null;
            m_Script = null;
            m_WebService = null;
            m_BusinessRule = null;
            m_Form = null;

            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

            _elementName = "ApplicationType";

            // An empty marker means no alternative is selected, which is also what a null
            // assignment to any choice property leaves behind.
            _validElement = "";
        }

	    /// <summary>
	    /// Enforces the single-selection rule: every alternative is nulled before the caller stores
	    /// the new one, and selectedElement becomes the value reported by ChoiceSelectedElement.
	    /// </summary>
	    protected void ClearChoice(String selectedElement)
	    {
		    m_Ejb = null;
		    m_Pojo = null;
		    m_Xslt = null;
		    m_Script = null;
		    m_WebService = null;
		    m_BusinessRule = null;
		    m_Form = null;

		    _validElement = selectedElement;
	    }

        /// <summary>
        /// The copy keeps this object's element name, not the default, because it is built with the
        /// elementName constructor.
        /// </summary>
        public override System.Object Clone()
        {
	        ApplicationType c = new ApplicationType(_elementName);
            c.m_Ejb = null;
            // Each alternative is reset on the copy and then cloned only when set here, so the
            // copy never shares a child object with the original.
            if(m_Ejb != null) c.m_Ejb = (Ejb)m_Ejb.Clone();
            c.m_Pojo = null;
            if(m_Pojo != null) c.m_Pojo = (Pojo)m_Pojo.Clone();
            c.m_Xslt = null;
            if(m_Xslt != null) c.m_Xslt = (Xslt)m_Xslt.Clone();
            c.m_Script = null;
            if(m_Script != null) c.m_Script = (ScriptA)m_Script.Clone();
            c.m_WebService = null;
            if(m_WebService != null) c.m_WebService = (WebService)m_WebService.Clone();
            c.m_BusinessRule = null;
            if(m_BusinessRule != null) c.m_BusinessRule = (BusinessRule)m_BusinessRule.Clone();
            c.m_Form = null;
            if(m_Form != null) c.m_Form = (Form)m_Form.Clone();

            // Select
            c._validElement = _validElement;

            // The attribute collection is cloned rather than shared, so adding attributes to the
            // copy leaves the original unchanged.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();

            return c;
        }

        #region Element - Ejb

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        public Ejb Ejb
        {
            get { return m_Ejb; }
            set {
                // Example: with Pojo set, assigning an Ejb nulls m_Pojo, sets the marker to "Ejb",
                // then stores the value; assigning null instead leaves all seven fields null and
                // the marker "".
                ClearChoice(value == null?"":"Ejb");
                if (value == null) 
                    m_Ejb = null;
                else {base.SetElementName(value, "Ejb");
                // Stored only after SetElementName, so the child is given the "Ejb" element name
                // before it becomes the selection.
                m_Ejb = value;}
            }
        }

        #endregion
        #region Element - Pojo

        public Pojo Pojo
        {
            get { return m_Pojo; }
            set {
                // Same pattern as Ejb: clears every other alternative, then selects "Pojo" or, on
                // null, nothing.
                ClearChoice(value == null?"":"Pojo");
                if (value == null) 
                    m_Pojo = null;
                else {base.SetElementName(value, "Pojo");
                m_Pojo = value;}
            }
        }

        #endregion
        #region Element - Xslt

        public Xslt Xslt
        {
            get { return m_Xslt; }
            set {
                ClearChoice(value == null?"":"Xslt");
                if (value == null) 
                    m_Xslt = null;
                else {base.SetElementName(value, "Xslt");
                m_Xslt = value;}
            }
        }

        #endregion
        #region Element - Script

        public ScriptA Script
        {
            get { return m_Script; }
            set {
                // The recorded marker is the XML element name "Script", while the stored type is
                // ScriptA.
                ClearChoice(value == null?"":"Script");
                if (value == null) 
                    m_Script = null;
                else {base.SetElementName(value, "Script");
                m_Script = value;}
            }
        }

        #endregion
        #region Element - WebService

        public WebService WebService
        {
            get { return m_WebService; }
            set {
                ClearChoice(value == null?"":"WebService");
                if (value == null) 
                    m_WebService = null;
                else {base.SetElementName(value, "WebService");
                m_WebService = value;}
            }
        }

        #endregion
        #region Element - BusinessRule

        public BusinessRule BusinessRule
        {
            get { return m_BusinessRule; }
            set {
                ClearChoice(value == null?"":"BusinessRule");
                if (value == null) 
                    m_BusinessRule = null;
                else {base.SetElementName(value, "BusinessRule");
                m_BusinessRule = value;}
            }
        }

        #endregion
        #region Element - Form

        public Form Form
        {
            get { return m_Form; }
            set {
                // Form is the last alternative; setting it clears the six others the same way.
                ClearChoice(value == null?"":"Form");
                if (value == null) 
                    m_Form = null;
                else {base.SetElementName(value, "Form");
                m_Form = value;}
            }
        }

        #endregion

        #region Choice Member Accessors

        /// <summary>
        /// Read-only; it changes only through ClearChoice, so it always names the alternative last
        /// assigned through a property, or is "" when none is.
        /// </summary>
        public System.String ChoiceSelectedElement
        {
		    get { return _validElement; }
	    }

        #endregion
        #region Attributes

        /// <summary>
        /// Returns the live collection with no setter, so callers add or remove wildcard attributes
        /// on it directly.
        /// </summary>
        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }
        #endregion
        #region Serialize functions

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
        /// These three overrides hand the base class the static tables declared below, which drive
        /// reading and writing of this element.
        /// </summary>
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Marks this type as a choice group in the target namespace, matching the single-selection
        /// rule kept by ClearChoice.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo = 
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////	
        new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "ApplicationType", 
                                "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);    // parent info 

        /// <summary>
        /// Each entry pairs an element name with its property by reflection; GetProperty returns
        /// null for a name that does not exist, so renaming a property requires updating the string
        /// here.
        /// </summary>
        private static ElementInfo[] ms_elementInfo = new ElementInfo[]
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            new ElementInfoChoiceClsOpt("Ejb", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("Ejb"), XmlElementType.Element, typeof(Ejb)),
            new ElementInfoChoiceClsOpt("Pojo", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("Pojo"), XmlElementType.Element, typeof(Pojo)),
            new ElementInfoChoiceClsOpt("Xslt", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("Xslt"), XmlElementType.Element, typeof(Xslt)),
            new ElementInfoChoiceClsOpt("Script", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("Script"), XmlElementType.Element, typeof(ScriptA)),
            new ElementInfoChoiceClsOpt("WebService", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("WebService"), XmlElementType.Element, typeof(WebService)),
            new ElementInfoChoiceClsOpt("BusinessRule", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("BusinessRule"), XmlElementType.Element, typeof(BusinessRule)),
            new ElementInfoChoiceClsOpt("Form", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("Form"), XmlElementType.Element, typeof(Form)),
        };

        /// <summary>
        /// Binds the wildcard to AnyAttributes using the same "##other" rule and namespace as the
        /// collection created in Init.
        /// </summary>
        private static AttributeInfo[] ms_attributeInfo =
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ApplicationType).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
        };
        #endregion
    }
}
