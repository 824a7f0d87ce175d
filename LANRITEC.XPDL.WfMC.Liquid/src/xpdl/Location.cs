/*
 * Models a simple XPDL element that carries only text content plus attributes from other
 * namespaces, with no child elements. The constructors reset state through Init, and Clone copies
 * both the text and the attribute collection. The static tables describe a sequence with an empty
 * element list and a wildcard attribute.
 */
using LiquidTechnologies.LtXmlLib5;
using System.Reflection;


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public  class Location : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
  		protected AttributeCol _anyAttributes;
   		/// <summary>
   		/// Holds the text content. It starts as "" rather than null, and the Text property can
   		/// still set it to null.
   		/// </summary>
   		protected string _elementText;
        #region Constructors
		public Location()
		{
			Init();
		}

        public Location(string elementName)
        {
            Init();
			// Init assigns the default "Location" name first, so the caller's name must be applied
			// after it.
			_elementName = elementName;
		}

		protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator =0;
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";
			_elementName = "Location";
		}		
		#endregion
        
	public override object Clone()
    {
		Location c = new Location(_elementName);
		// The attribute collection is cloned, so the copy's attributes can be edited without
		// affecting the source.
		c._anyAttributes =(AttributeCol) _anyAttributes.Clone();
		c._elementText = _elementText;
		return c;
	}

	protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha";  } }
 
		public AttributeCol AnyAttributes { get { return _anyAttributes; } }
         
		public string Text
		{
			get {return _elementText;}
			set { _elementText=value;  }
		}

        public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
        
        public override XmlObjectBase GetBase() {   return this;    }

        #region class info
        // class information, element information and attribute information. This is all
        // static information and does not depend upon a particular instance of the class.
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		/// <summary>
		/// Unlike ListType and Loop, this passes the Text property's metadata instead of null,
		/// tying the element's content to that property.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Location", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Location).GetProperty("Text"), true, false);
		protected override ElementInfo [] ClassElementInfo { get { return  ms_elementInfo; } }
        private static ElementInfo [] ms_elementInfo = new ElementInfo[]{
		};
		protected override AttributeInfo [] ClassAttributeInfo { get { return  ms_attributeInfo; } }
        private static AttributeInfo [] ms_attributeInfo = new AttributeInfo[]{
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Location).GetProperty("AnyAttributes"), true,"##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
		};
        #endregion
	}
		
}
