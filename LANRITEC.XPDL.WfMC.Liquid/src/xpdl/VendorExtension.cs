/*
 * Models an XPDL VendorExtension element with three string attributes, wildcard attributes and
 * wildcard child elements, and no text of its own. The static tables bind each XML attribute to a
 * property through reflection and declare its whitespace rule, and the property setters apply
 * those same rules themselves. The extensionDescription attribute is optional: its value can be
 * read only while IsValidExtensionDescription is true. VendorExtensionCol creates instances of
 * this class and reads and writes them through GetBase.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    using System;
    using System.Reflection;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

    public class VendorExtension: XmlCommonBase
    {
        protected string m_ToolId;						// Attribute
        protected string m_SchemaLocation;				// Attribute
        /// <summary>
        /// This flag guards ExtensionDescription; false means the optional attribute is absent, and
        /// reading the property then throws.
        /// </summary>
        protected bool m_IsValidExtensionDescription;
        protected string m_ExtensionDescription;		// Attribute
        protected ElementCol m_AnyElement;		// Wildcard
        protected AttributeCol _anyAttributes;

        public VendorExtension()
        {
            Init();
        }

        public VendorExtension(string elementName)
        {
            // Init resets _elementName to "VendorExtension", so the caller's name has to be
            // assigned after it.
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = (int)0;

            m_ToolId = "";
            m_SchemaLocation = "";
            m_ExtensionDescription = "";
            m_IsValidExtensionDescription = false;
            // Holds wildcard child elements from other namespaces; AnyElement returns this same
            // instance, so callers add to it rather than replace it.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "VendorExtension";
        }

		/// <summary>
		/// Copies the VendorExtension
		/// </summary>
		/// <returns>A copy of the VendorExtension</returns>
        public override object Clone()
        {
            VendorExtension cp;
            cp = new VendorExtension(_elementName);
            // The fields are copied directly instead of through the setters. This way no
            // whitespace rule is applied a second time, and the flag is copied without triggering
            // the IsValidExtensionDescription setter, which would reset the description to an
            // empty string.
            cp.m_ToolId = m_ToolId;
            cp.m_SchemaLocation = m_SchemaLocation;
            cp.m_ExtensionDescription = m_ExtensionDescription;
            cp.m_IsValidExtensionDescription = m_IsValidExtensionDescription;
            // Each wildcard child is cloned into the empty collection Init gave the copy, so the
            // two objects do not share one ElementCol.
            foreach (Element item in m_AnyElement)
            {
                cp.m_AnyElement.Add((Element)item.Clone());
            }

            cp._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return cp;
        }

        protected override string TargetNamespace
        {
            get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }
        public string ToolId
        {
            get {return m_ToolId;}
			set
			{
				// Preserve matches the WhitespaceRule.Preserve declared for the ToolId attribute
				// in ms_attributeInfo, which keeps values set in code consistent with that
				// declaration.
				value = WhitespaceUtils.Preserve(value);
            m_ToolId = value;
			}
        }

        public string SchemaLocation
        {
            get {return m_SchemaLocation;}
			set
			{
				value = WhitespaceUtils.Collapse(value);
            m_SchemaLocation = value;
			}
        }
        public string ExtensionDescription
        {
            get 
			{
				// Reading before any value has been set, or after the flag has been switched off,
				// throws LtInvalidStateException instead of returning the empty default.
				if (!this.m_IsValidExtensionDescription)
				{
					throw new LtInvalidStateException("The Property extensionDescription is not valid. Set extensionDescriptionValid = true");
				}
				return this.m_ExtensionDescription;
			}
			set
			{
				value = WhitespaceUtils.Collapse(value);
				// Any assignment, even of an empty string, marks the optional attribute as
				// present.
				this.m_IsValidExtensionDescription = true;
				this.m_ExtensionDescription = value;
			}
        }
        /// <summary>
        /// Gets / Sets whether the extensionDescription attribute appears on the VendorExtension or not
        /// </summary>
        public bool IsValidExtensionDescription
        {
            get { return this.m_IsValidExtensionDescription; }
            set 
			{
				// Only a real change does anything. Switching from false to true runs the
				// ExtensionDescription setter, which stores "" and sets the flag, and then the
				// flag is set to true. Switching from true to false clears the text to "" before
				// the flag drops. Setting the current value again leaves the description as it is.
				if (value != this.m_IsValidExtensionDescription)
				{
					this.ExtensionDescription = "";
					this.m_IsValidExtensionDescription = value; 
				}
			}
        }

        public ElementCol AnyElement
        {
            get { return m_AnyElement; }
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// Gets the Element Name, Type representation
        /// </summary>
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Gets the Element Information about each child element
        /// </summary>
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        /// <summary>
        /// Gets the Element Information about each attribute
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
							XmlElementGroupType.None, 
							XmlElementType.Element, 
							"VendorExtension", 
							"http://www.wfmc.org/2004/XPDL2.0alpha", 
							null,												// No Text Element
							true, false );

        private static ElementInfo[] ms_elementInfo = {
														new ElementInfoSeqUntpdCol(
															"AnyElement",
															"",
															typeof(VendorExtension).GetProperty("AnyElement") )
                                                       };

        /// <summary>
        /// The extensionDescription entry also passes the IsValidExtensionDescription property,
        /// pairing the optional attribute with its flag. Every GetProperty name must match a C#
        /// property exactly, or the lookup yields null.
        /// </summary>
        private static AttributeInfo[] ms_attributeInfo = {
															  new AttributeInfoPrimitive(
																  "ToolId",
																  "",
																  typeof(VendorExtension).GetProperty("ToolId"),
																  Conversions.ConversionType.type_string,
																  null, 
																  WhitespaceUtils.WhitespaceRule.Preserve,
																  new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),
																  null),
															  new AttributeInfoPrimitive(
																  "schemaLocation",
																  "",
																  typeof(VendorExtension).GetProperty("SchemaLocation"),
																  Conversions.ConversionType.type_string,
																  null, 
																  WhitespaceUtils.WhitespaceRule.Collapse,
																  new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),
																  null),
															  new AttributeInfoPrimitive(
																  "extensionDescription",
																  "",
																  typeof(VendorExtension).GetProperty("ExtensionDescription"),
																  typeof(VendorExtension).GetProperty("IsValidExtensionDescription"), 
																  Conversions.ConversionType.type_string,
																  null, 
																  WhitespaceUtils.WhitespaceRule.Collapse,
																  new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),
																  null),
		new AttributeInfoAny(	"Any",
						"http://www.wfmc.org/2004/XPDL2.0alpha",
						typeof(VendorExtension).GetProperty("AnyAttributes"),
						true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null )
		};        
    }
}
