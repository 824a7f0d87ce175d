using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This class implements the Manual element
	/// </summary>
	public class Manual : XmlCommonBase
	{
		/// <summary>
		/// Maps an empty element in the XPDL 1.0 namespace. The zero-length element and attribute
		/// tables mean nothing inside Manual is read or written.
		/// </summary>
		static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Manual", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
		static ElementInfo[] ms_elementInfo = new ElementInfo[0];
		static AttributeInfo[] ms_attributeInfo = new AttributeInfo[0];
		
		/// <summary>
		/// Initialize the xml object with the default name and values for elements and attributes
		/// </summary>
		public Manual()
		{
			Init();
		}

		/// <summary>
		/// Initializes the xml object with the name specified by elementName and default values for elements and attributes
		/// </summary>
		/// <param name="elementName">The name of the xml element</param>
		public Manual(string elementName)
		{
			// Init resets _elementName to "Manual", so the custom name must be assigned after it
			// or it would be lost.
			Init();
			_elementName = elementName;
		}

		/// <summary>
		/// Sets all private members of the xml object to there default value
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementName = "Manual";
		}

		/// <summary>
		/// Returns a new class that is a copy of the current instance
		/// </summary>
		/// <returns>A new class that is a copy of the current instance</returns>
		public override object Clone()
		{
			// Manual holds no child or attribute state, so carrying over the element name is all a
			// copy needs.
			Manual c = new Manual(_elementName);

			return c;
		}

		/// <summary>
        /// The targetnamespace for the document. 
		/// </summary>
        protected override string TargetNamespace
        {
            // This URI must match the one in ms_parentElementInfo and Namespace; keep all three in
            // step.
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

		/// <summary>
		/// gets the namespace for the XML OBJECT
		/// </summary>
        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

		/// <summary>
        /// gets the xmlbase
		/// </summary>
        /// <returns>    
        /// returns the xmlbase
        public override XmlObjectBase GetBase() { return this; }
		
		/// <summary>
        /// returns the ParentElementInfo
		/// </summary>
        /// returns the ParentElementInfo
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }    
    
		/// <summary>
        /// Gets the ElementInfo array
		/// </summary>
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }
    
		/// <summary>
        /// Gets the AttributeInfo array
		/// </summary>
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
	}
}
