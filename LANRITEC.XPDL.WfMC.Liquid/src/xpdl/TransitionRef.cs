/*
 * Represents a TransitionRef element in the XPDL 2.0 alpha namespace, with an Id attribute, an
 * optional Name attribute, and extra elements and attributes from other namespaces. The static
 * info arrays at the end are returned through ClassInfo, ClassElementInfo and ClassAttributeInfo.
 * The base class uses them, together with the Id, Name, IsValidName, AnyElement and AnyAttributes
 * properties, to read and write the object. IsValidName records whether Name is present, and
 * reading Name while it is false throws.
 */
using System;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using Registration = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration;
// Liquid XML Studio generated DataBinder
// Do not modify this code.
// Namespace	: http://www.wfmc.org/2004/XPDL2.0alpha

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl 
{

	public class TransitionRef : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected String m_Id;
		protected bool m_IsValidName;
		protected String m_Name;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		public TransitionRef() 
		{
			Init();
		}
		
		/// <summary>
		/// Init runs first and sets the default element name, so the assignment after it is what
		/// makes the passed name take effect.
		/// </summary>
		public TransitionRef(String elementName)
			: base()
		{
			Init();
			_elementName = elementName;
		}

		/// <summary>
		/// Shared by both constructors. It leaves Id and Name empty, marks Name as absent and
		/// creates empty wildcard collections.
		/// </summary>
		protected override  void Init()
		{
			Registration.iRegistrationIndicator = 0;					// force the class to register itself
			m_Id= "";
			m_Name= "";
			m_IsValidName = false;
			m_AnyElement = new ElementCol("","##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0,-1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TransitionRef";
		}

		/// <summary>
		/// The copy keeps the same element name. Wildcard elements are cloned one by one into the
		/// copy's fresh collection, while the attribute collection is replaced by a clone of the
		/// whole.
		/// </summary>
		public override Object Clone()
		{
		    TransitionRef newObj = new TransitionRef(this._elementName);
			
			newObj.m_Id = m_Id;
			newObj.m_Name = m_Name;
			newObj.m_IsValidName = m_IsValidName;
			foreach(Element iItem in m_AnyElement)
			{
				newObj.m_AnyElement.Add((Element) iItem.Clone());
			}
			newObj._anyAttributes = (AttributeCol) this._anyAttributes.Clone();
			return newObj;
		}

		protected override String TargetNamespace
		{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}
					
		/// <summary>
		/// The setter collapses whitespace, so " a   b " is stored as "a b".
		/// </summary>
		public String Id
		{
			get { return m_Id;}
			set {
				value = WhitespaceUtils.Collapse(value);
				m_Id = value;}
		}
				
		/// <summary>
		/// Reading requires IsValidName to be true. Writing keeps whitespace as given and marks
		/// Name as present.
		/// </summary>
		public String Name
		{
			get { 
				if(!IsValidName)
   					throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); 
				return m_Name;}
			set {
			  value = WhitespaceUtils.Preserve(value);
			  m_IsValidName = true;
			  m_Name = value;}
		}

		/// <summary>
		/// A change first sets Name to "", which itself sets the flag to true, and then stores the
		/// requested value. Turning it off therefore clears the name, and turning it on leaves an
		/// empty name marked present. Assigning the current value does nothing.
		/// </summary>
		public bool IsValidName
		{
			get {return m_IsValidName;}
			set
			{
				if(value != m_IsValidName)
				{
					//Reset the value back to its initial state
					Name = "";
					m_IsValidName = value;
				}
			}	
		}
				
		public ElementCol AnyElement
		{
			get { return m_AnyElement;}
		}
		
		public AttributeCol AnyAttributes
		{
			get { return _anyAttributes;}
		}


		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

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
		/// Describes the element itself as a sequence named TransitionRef in the XPDL namespace.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
					LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, 
					LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element,  
					"TransitionRef", 
					"http://www.wfmc.org/2004/XPDL2.0alpha", 
					null, 
					true, 
					false);
		
		/// <summary>
		/// The only child content is the wildcard element list, reached through the AnyElement
		/// property.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = 
		{
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TransitionRef).GetProperty("AnyElement"))
		};
		
		/// <summary>
		/// Id collapses whitespace and Name preserves it, matching their setters. Name is linked to
		/// IsValidName to track its presence, and the last entry sends attributes from other
		/// namespaces into AnyAttributes.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = 
		{
			new AttributeInfoPrimitive(
				"Id", "", typeof(TransitionRef).GetProperty("Id"),ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, 
				new PrimitiveRestrictions("", -1,-1, "","","","",-1), null),				
				new AttributeInfoPrimitive(
				"Name", "", typeof(TransitionRef).GetProperty("Name"),
				typeof(TransitionRef).GetProperty("IsValidName"),
				ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, 
				new PrimitiveRestrictions("", -1,-1, "","","","",-1), null),
			new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha",
			typeof(TransitionRef).GetProperty("AnyAttributes"),true,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
		};
	}
}
