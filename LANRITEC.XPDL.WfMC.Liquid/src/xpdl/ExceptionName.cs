/*
 * Models an element that carries only text content plus attributes from other namespaces. Passing
 * the Text property to ParentElementInfo binds the element's text to _elementText. The empty
 * element-info array means no child elements are mapped. Clone copies the text and makes a
 * separate copy of the attribute collection.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Since much of the semantic content of the ExceptionName is defined internally in the element, the element has no internal elements. The XML Schema does allow for content in the tool definition that is not processed.
	/// </summary>
	public class ExceptionName : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		#region Base Class Members

		protected AttributeCol			_anyAttributes;
		protected string	_elementText;
		
		public ExceptionName()                                                               { Init();}
		public ExceptionName(string elementName)	{ Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			 _anyAttributes = new	AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			 // The text starts as an empty string rather than null.
			 _elementText = "";
			_elementName = "ExceptionName";
		}


		public override object Clone() 
		{
			ExceptionName c = new ExceptionName(_elementName);
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			// Strings are immutable, so sharing the reference between the original and the copy is
			// enough.
			c._elementText = _elementText;
			return(c);
		}
		
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		#endregion
		#region Class Specific Code

		public AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		
		public string Text
		{
			get { return _elementText; }
			// Unlike EnumerationValue.Name, the value is stored as given, with no whitespace
			// processing.
			set { _elementText = value; }
		}
		
		public override string Namespace			{ get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public override XmlObjectBase GetBase() { return this; }
		#endregion	
		#region Liquid Technologies internal Stuff
		protected override ParentElementInfo ClassInfo { get {return ms_parentElementInfo;} }
		protected override ElementInfo[] ClassElementInfo { get {return ms_elementInfo;} }
		protected override AttributeInfo[] ClassAttributeInfo { get {return ms_attributeInfo;} }
				
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.Element, "ExceptionName", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExceptionName).GetProperty("Text"), true, false);
		/// <summary>
		/// No child element particles are declared, so only the text and the wildcard attributes
		/// take part in serialization.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] { };
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] { new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExceptionName).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };
		#endregion
	}
}
