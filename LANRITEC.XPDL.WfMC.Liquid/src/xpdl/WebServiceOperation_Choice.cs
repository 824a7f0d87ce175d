using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Class to represent the XML element "WebServiceOperation_Choice"
	/// with target namespace "http://www.wfmc.org/2004/XPDL2.0alpha"
	/// </summary>
	public class WebServiceOperation_Choice : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected Partner m_Partner; // Element: Partner
		protected Service m_Service; // Element: Service
		protected String _validElement;
		#region Constructors

        /// <summary>
        /// Class constructor - 
        /// Creates an initialised instance of the the WebServiceOperation_Choice class, setting the default
        /// element name to "WebServiceOperation_Choice".
        /// </summary>
        public WebServiceOperation_Choice()
        {
            Init();
        }

        /// <summary>
        /// Class constructor - 
        /// Creates an initialised instance of the the WebServiceOperation_Choice class, setting the default
        /// element name to the value supplied in the elementName parameter.
        /// </summary>
        /// <param name="elementName">The name to use for the xml element</param>
        public WebServiceOperation_Choice(string elementName)
        {
            Init();
            // This assignment must come after Init, because Init resets _elementName to the
            // default name.
            _elementName = elementName;
        }
		#endregion // Constructors

		/// <summary>
		/// Method to initialise the member variables of an object
		/// </summary>
		/// <remarks>Note: This is an internal method and should not be used by developers</remarks>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Partner = null;
			m_Service = null;
			_elementName = "WebServiceOperation_Choice";
			_validElement = "";
		}

		/// <summary>
		/// Method to clear all choice fields
		/// </summary>
		/// <param name="selectedElement">The name of the selected element</param>
		/// <remarks>Note: This is an internal method and should not be used by developers</remarks>
		protected void ClearChoice(string selectedElement)
		{
			// Only one option may be populated. The setters call this before storing the new
			// value, so the other option is dropped.
			m_Partner = null;
			m_Service = null;
			_validElement = selectedElement;
		}

        public override object Clone()
        {
            // The copy keeps this instance's element name, which may differ from the default.
            WebServiceOperation_Choice c = new WebServiceOperation_Choice(this._elementName);
            c.m_Partner = null;
            if(m_Partner != null)
            {
                // The child is cloned rather than shared, so later edits to the copy's Partner do
                // not reach this instance.
                c.m_Partner = (Partner)m_Partner.Clone();
			}
            c.m_Service = null;
            if(m_Service != null)
            {
                c.m_Service = (Service)m_Service.Clone();
			}
            // The selection marker is copied as-is, so it stays consistent with the one child
            // copied above.
            c._validElement = this._validElement;
            return c;
        }
		// Choice properties

	                    /// <summary>
	                    /// Gets / Sets the value of the Partner element
	                    /// </summary>
	                    public Partner Partner
	                    {
	                        get
	                        {
	                            return m_Partner;
	                        }
	                        set
	                        {
	                        	// Clear the choice
	                        	ClearChoice(value==null ? "" : "Partner");
	                            if (value == null)
	                            {
	                                m_Partner = null;
	                            }
	                            else
	                            {
									// The child's element name is set to "Partner" before it is
									// stored, so it serialises under that tag whatever name it was
									// created with.
									SetElementName(value, "Partner");
	                                m_Partner = value;
	                            }
	                        }
	                    }

	                    /// <summary>
	                    /// Gets / Sets the value of the Service element
	                    /// </summary>
	                    public Service Service
	                    {
	                        get
	                        {
	                            return m_Service;
	                        }
	                        set
	                        {
	                        	// Clear the choice
	                        	ClearChoice(value==null ? "" : "Service");
	                            if (value == null)
	                            {
	                                m_Service = null;
	                            }
	                            else
	                            {
									// The child's element name is set to "Service" before it is
									// stored, so it serialises under that tag whatever name it was
									// created with.
									SetElementName(value, "Service");
	                                m_Service = value;
	                            }
	                        }
	                    }
		/// <summary>
		/// Returns the selected element of the current choice, or an empty string if an element is not selected.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				// This is "Partner", "Service", or "" when neither is set. That includes a new
				// instance and one whose selected option was set to null.
				return _validElement;
			}
		}


		#region Base Methods

		/// <summary>
		/// The namespace of the object
		/// </summary>
		public override string Namespace
		{ 
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}
		/// <summary>
		/// Provides access to internal data
		/// </summary>
		/// <returns>An XmlObjectBase instance of the class</returns>
		/// <remarks>Note: This is an internal method and should not be used by developers</remarks>
		public override XmlObjectBase GetBase()
		{
			return this;
		}


		/// <summary>
		/// The targetnamespace of the class
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}
		/// <summary>
		/// Information about the element this class represents
		/// </summary>
		protected override ParentElementInfo ClassInfo
		{
			get
			{
				return ms_parentElementInfo;
			}
		}
		/// <summary>
		/// Information about the child elements of the class
		/// </summary>
		protected override ElementInfo[] ClassElementInfo
		{
			get
			{
				return ms_elementInfo;
			}
		}
		/// <summary>
		/// Information about the attributes of the class
		/// </summary>
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get
			{
				return ms_attributeInfo;
			}
		}
		#endregion // Base Methods

		#region Initialise Class Data
		static private ParentElementInfo ms_parentElementInfo;
		static private ElementInfo[] ms_elementInfo;
		static private AttributeInfo[] ms_attributeInfo;
		/// <summary>
		/// Static Constructor
		/// </summary>
		/// <remarks>Note: This constructor is used internally by the serialiser to initialise the 
		///	the class structure</remarks>
		static WebServiceOperation_Choice()
		{
			// The group type Choice tells the runtime that exactly one of the child elements below
			// is expected.
			ms_parentElementInfo = new ParentElementInfo(
				XmlObjectBase.XmlElementGroupType.Choice,
				XmlObjectBase.XmlElementType.PseudoElement,
				"WebServiceOperation_Choice",
				"http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
			// The strings passed to GetProperty must match the property names exactly. After a
			// rename, GetProperty returns null and the runtime cannot reach that option.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoChoiceClsOpt(@"Partner",
					@"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceOperation_Choice).GetProperty("Partner"), XmlObjectBase.XmlElementType.Element, typeof(Partner)),
				new ElementInfoChoiceClsOpt(@"Service",
					@"http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceOperation_Choice).GetProperty("Service"), XmlObjectBase.XmlElementType.Element, typeof(Service)),
			};
			// The class has no attributes, so an empty array is used rather than null.
			ms_attributeInfo = new AttributeInfo[]{};
		}
		#endregion // Initialise Class Data
	}
}
