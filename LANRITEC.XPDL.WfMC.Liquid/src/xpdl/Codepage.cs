using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Indicates creation codepage
	/// </summary>
	public class Codepage : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected AttributeCol _anyAttributes;
		/// <summary>
		/// Text content of the element, "" by default; the setter performs no whitespace handling
		/// or validation.
		/// </summary>
		protected string _elementText;

		#region Class Internal Schema Infomation Declarations

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo ;
		private static AttributeInfo[] ms_attributeInfo ;

		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public Codepage()
		{
			Init();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="elementName">The name of this element.</param>
		public Codepage(string elementName)
		{
			Init();
			// Init assigns the default "Codepage", so the caller's name is applied afterwards.
			_elementName = elementName;
		}
		/// <summary>
		/// Initializes the Element Object
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";

			_elementName = @"Codepage";
		}

		/// <summary>
		/// Deep Clone an element
		/// </summary>
		/// <returns>The cloned object</returns>
		public override object Clone()
		{
			LANRITEC.XPDL.WfMC.Liquid.xpdl.Codepage clone = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Codepage(this._elementName);

			clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			// The string reference is shared with the original, which is enough because strings
			// are immutable.
			clone._elementText = _elementText;
			return clone;
		}

		/// <summary>
		/// The Targetnamespace for this class - used for PropertyChanged Events
		/// </summary>
		protected override string TargetNamespace
		{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}
		public AttributeCol AnyAttributes
		{
			get {return _anyAttributes; }
		}
		public string Text
		{
			get { return _elementText; }
			set { _elementText = value; }
		}

		///<summary>Gets the Namespace of this element</summary>
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the generic XmlObject underlying this typed wrapper
		/// </summary>
		/// <returns>An object encapsulating this element.</returns>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

		#region Virtual Methods

		#region Class Info Methods
		/// <summary>Gets the Type Information for this class</summary>
		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}
		/// <summary>Gets the Array of Child Element Infomation for this class</summary>
		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		/// <summary>Gets the Array of Child Attribute Infomation for this class</summary>
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}


		#endregion
		#endregion

		static Codepage()
		{
			// The Text property is bound as the element's body, so the codepage value is carried
			// as element text, not as an attribute.
			ms_parentElementInfo = new ParentElementInfo(
				XmlElementGroupType.Sequence,
				XmlElementType.Element,
				"Codepage",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				 typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Codepage).GetProperty("Text"),
				true,
				false);

			 // No child elements are declared, so serialization covers only the text and any
			 // foreign attributes.
			 ElementInfo[] elementInfo = new ElementInfo[]
		 	{ };
	 			ms_elementInfo = elementInfo;

	 		 ms_attributeInfo = new AttributeInfo[]{
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Codepage).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };

		}
	} // End LANRITEC.XPDL.WfMC.Liquid.xpdl.Codepage Class

} // End namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
