#pragma warning disable 108
using System;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Assignment for any of: Condition, XPath, MultiChoice.
	/// </summary>
	public class Condition : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
    
		/// <summary>
		/// CONDITION, IMPLICIT, EXCEPTION, DEFAULTEXCEPTION
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_Type m_Type;
		/// <summary>
		/// Paired with m_Type: while false the Type getter throws, and serialisation treats the
		/// optional Type attribute as absent.
		/// </summary>
		protected bool m_IsValidType;
    
		/// <summary>
		/// XPath
		/// XPath component for conditional routing.
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.deprecated.Xpression m_Xpression;
    
		/// <summary>
		/// MultiChoice
		/// </summary>
		protected ExpressionType m_Expression;
		/// <summary>
		/// Name of the choice member currently set ("Xpression", "Expression"), or "" when neither
		/// is; kept in step by ClearChoice.
		/// </summary>
		protected string _validElement;
    
		/// <summary>
		/// Collection of any attribute that does not belong to a recognised namespace.
		/// See <see cref="LiquidTechnologies.LtXmlLib5.AttributeCol" />  for details about how to add attributes of Any type
		/// </summary>

		protected AttributeCol _anyAttributes;
    
		/// <summary>
		/// Stores the text of the element (if any)
		/// </summary>

		protected string _elementText;
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
    
		/// <summary>
		/// Creates a new Condition instance
		/// </summary>
		public Condition()
		{	Init();
			}
    
		public Condition(string elementName)
		{
      		Init();
			_elementName = elementName;
    		}
    	
		/// <summary>
		/// Resets every field to its schema default; both constructors call it, so a new Condition
		/// starts with no Type, no choice selected and empty text.
		/// </summary>
		protected override void Init()
		{	LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			// CONDITION is stored as a placeholder, but m_IsValidType stays false, so the
			// attribute is not written until Type is set.
			m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_Type.CONDITION; 
			m_IsValidType=false;
			m_Xpression = null;
			
			m_Expression = null;
			
      		_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";
			_elementName = "Condition";
			_validElement = "";
		}
		
		/// <summary>
		/// Enforces the Xpression/Expression choice: both members are nulled before the caller
		/// stores the new one, so at most one is ever set.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Xpression = null;
			m_Expression = null;
			
      		_validElement = selectedElement;
		}
	
		/// <summary>
		/// Deep copy: child elements and the any-attribute collection are cloned, so later edits to
		/// the copy do not reach this instance.
		/// </summary>
		public override object Clone()
		{	Condition c = new Condition(_elementName);
			c.m_Type = m_Type;
			c.m_IsValidType = m_IsValidType;
			c.m_Xpression = null;
			if (m_Xpression != null) c.m_Xpression = (LANRITEC.XPDL.WfMC.Liquid.deprecated.Xpression) m_Xpression.Clone();
			
			c.m_Expression = null;
			if (m_Expression != null) c.m_Expression = (ExpressionType) m_Expression.Clone();
			
      		c._validElement = _validElement;
      		c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			c._elementText = _elementText;
			return c;
		}
		
				protected override string TargetNamespace 
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
    	
		/// <summary>
		/// CONDITION, IMPLICIT, EXCEPTION, DEFAULTEXCEPTION
		/// Attribute indicating the nature of descriptive input conditions for transitions (optional, CONDITION assumed if not provided)
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_Type Type 
		{
			get 
			{
				// Reading an unset optional attribute is an error, not a silent default; check
				// IsValidType first.
				if (!m_IsValidType) throw new LtInvalidStateException("The Property Type is not valid. Set TypeValid = true");
				return m_Type; 
			}
			set { m_Type = value; m_IsValidType = true;  }
		}
		///<summary>Returns true of the property Type can be used</summary>
		public bool IsValidType
		{
			get { return m_IsValidType;}
			// Toggling the flag resets the value to CONDITION first, so clearing and then
			// re-enabling yields CONDITION, not the old value.
			set { if (value != m_IsValidType) {Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_Type.CONDITION; m_IsValidType = value; } }
		}
		
		/// <summary>
		/// XPath component for conditional routing.
		/// XPath component for conditional routing.
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.deprecated.Xpression Xpression 
		{
			get {return m_Xpression;}
			// Assigning null clears the whole choice, so setting Xpression to null also drops any
			// Expression.
			set {ClearChoice(value == null ? "" : "Xpression");
				if (value == null) m_Xpression = null;
				else {

				m_Xpression = value;
				} }
		}
		
		/// <summary>
		/// MultiChoice
		/// MultiChoice
		/// </summary>
		public ExpressionType Expression 
		{
			get {return m_Expression;}
			set {ClearChoice(value == null ? "" : "Expression");
				if (value == null) m_Expression = null;
				else {
				// Renames the assigned object so it serialises as "Expression" whatever element
				// name it was created with.
				SetElementName(value, "Expression");
				m_Expression = value;
				} }
		}
		
		/// <summary>
		/// Returns the name of the selected element, or "" if no element is selected
		/// </summary>
		public string ChoiceSelectedElement
		{
			get { return _validElement;	}
		}
    	
		/// <summary>
		/// Collection of any attribute that does not belong to a recognised namespace.
		/// See <see cref="LiquidTechnologies.LtXmlLib5.AttributeCol" />  for details about how to add attributes of Any type
		/// </summary>

		public AttributeCol AnyAttributes 
		{
			get { return _anyAttributes; }
		}
		
		/// <summary>
		/// Stores the text of the element (if any)
		/// </summary>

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

		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public override XmlObjectBase GetBase() { return this; }

		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
	
		/// <summary>
		/// Static metadata read by the base class to map XML to these properties; the element text
		/// is bound to Text and the children form a Choice group.
		/// </summary>
		static Condition()
		{
			 ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "Condition", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition).GetProperty("Text"), true, false);

			 ms_elementInfo = new ElementInfo[] 
			{
				new ElementInfoChoiceClsOpt("Xpression", "http://www.wfmc.org/2002/XPDL1.0", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition).GetProperty("Xpression"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.Xpression)),
				new ElementInfoChoiceClsOpt("Expression", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition).GetProperty("Expression"), XmlObjectBase.XmlElementType.Element, typeof(ExpressionType))
			};
			 ms_attributeInfo = new AttributeInfo[] 
			{
				new AttributeInfoEnum("Type", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition).GetProperty("Type"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition).GetProperty("IsValidType"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Condition_TypeFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Condition_TypeToString"), null),
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Condition).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
		}
	}
}
#pragma warning restore 108
