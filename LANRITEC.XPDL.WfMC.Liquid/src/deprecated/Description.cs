using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// Text-only element. Its character content is held in _elementText, and it has no attributes
	/// or child elements.
	/// </summary>
	public class Description : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
	{
		protected string _elementText;
	
	
		// Class constructor 
		public Description() {Init();}


		// Class constructor with element name
		public Description(string elementName) { Init(); _elementName = elementName; }


		// Sets the class (and all its sub-members to default values
		protected override void Init()
		{
			// Keep this here to make sure the schema reg is built even if the user doesn't use the Registration class directly
 			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			

			// The default is an empty string, not null.
			_elementText = "";
			_elementName = "Description";		
		}
		
		public override object Clone()
		{
			Description newCls = new Description(_elementName);
			
			newCls._elementText = _elementText;

			return newCls;
		}


		protected override string TargetNamespace   
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		// Class members defined in the schema
		
		public string Text
		{
			set
			{
				// The text is stored as given, with no whitespace collapse and no replacement of
				// null.
				_elementText = value;
			}
			get
			{
				return _elementText;
			}
		}

		public override string Namespace
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }

		//Class members for reflection
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
	
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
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
		static Description()
		{

			// The Text property is passed here, where the other classes pass null, so the
			// element's character content maps to Text.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(Description).GetProperty("Text"), true, false);

			ms_elementInfo = new ElementInfo[]
			{
			};

			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}
	}
}
