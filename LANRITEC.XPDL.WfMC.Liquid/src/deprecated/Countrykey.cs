/*
 * Maps a Countrykey XML element that holds nothing but text, kept unparsed in the Text property
 * with no attributes or children. The static constructor builds one shared metadata set that binds
 * the element's text to Text. The base class obtains that set through the ClassInfo,
 * ClassElementInfo and ClassAttributeInfo overrides.
 */
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class Countrykey : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string _elementText;
		
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		
		public Countrykey()
		{
			Init();
		}
		
		public Countrykey (string elementName)
		{
			Init();
			_elementName = elementName;
		}
		
		/// <summary>
		/// Called first by both constructors. A name passed to the second constructor replaces the
		/// default set here because it is assigned after this call.
		/// </summary>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			_elementText = "";
			_elementName = @"Countrykey";
		}
		
		/// <summary>
		/// The copy keeps this instance's element name and text, the only state that varies.
		/// </summary>
		public override object Clone()
		{
			Countrykey _cClone = new Countrykey(_elementName);
			_cClone._elementText = this._elementText;
			return _cClone;
		}
		
		protected override string TargetNamespace
		{
			get 
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		
		public string Text
		{
			get 
			{
				return _elementText; 
			}
			set 
			{
				_elementText = value; 
			}
		}
		public override string Namespace
		{
			get 
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		
		public override XmlObjectBase GetBase() 
		{ 
			return this;
		}
		protected override ParentElementInfo ClassInfo
		{
			get
			{
				return ms_parentElementInfo;
			}
		}
		
		protected override ElementInfo[] ClassElementInfo
		{
			get 
			{
				return ms_elementInfo;
			}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get 
			{
				return ms_attributeInfo;
			}
		}
		static Countrykey()
		{
			// Text is found by reflection through its name, so the string must match the property
			// if the property is ever renamed. Both arrays stay empty because the element has no
			// attributes or child elements.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,														XmlObjectBase.XmlElementType.Element,														"Countrykey",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(Countrykey)).GetProperty("Text"),														true, false); 
			ms_elementInfo = new ElementInfo[] 
			{ 
			}; 
			ms_attributeInfo = new AttributeInfo[] 
			{ 
			}; 
		}
	}
}
