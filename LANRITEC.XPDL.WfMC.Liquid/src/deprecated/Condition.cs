/*
 * Maps a Condition XML element, which has a Type attribute, any number of Xpression child elements
 * and its own text content, onto a plain object. The static constructor builds reflection metadata
 * once per type. The ClassInfo, ClassElementInfo and ClassAttributeInfo overrides hand those
 * shared arrays to the base class. Type is paired with IsValidType so that an unset attribute can
 * be told apart from one set to a value, and reading Type while the flag is false throws
 * LtInvalidStateException.
 */
using System;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class Condition : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_TypeA m_Type;
		protected bool m_IsValidType;
		protected XpressionCol m_Xpression;
		protected string _elementText;
		
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		
		public Condition()
		{
			Init();
		}
		
		public Condition (string elementName)
		{
			Init();
			_elementName = elementName;
		}
		
		/// <summary>
		/// Both constructors run this first, so every field starts from the same defaults. The
		/// named constructor then overwrites _elementName, so that assignment has to stay after the
		/// Init call.
		/// </summary>
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_TypeA.CONDITION;
			m_IsValidType = false;
			// The collection is created here so that Xpression never returns null and Clone can
			// add straight to it.
			m_Xpression = new XpressionCol("Xpression", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementText = "";
			_elementName = @"Condition";
		}
		
		/// <summary>
		/// Passing _elementName keeps a custom element name on the copy. The copy's own Init has
		/// already made an empty Xpression collection, and each item is cloned into it, so the two
		/// instances share no Xpression objects.
		/// </summary>
		public override object Clone()
		{
			Condition _cClone = new Condition(_elementName);
			_cClone.m_Type = this.m_Type;
			_cClone.m_IsValidType = this.m_IsValidType;
			foreach(Xpression previousXpression in m_Xpression)
			{
				_cClone.m_Xpression.Add((Xpression) ((XmlObjectBase) previousXpression).Clone());
			}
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
		
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_TypeA Type
		{
			get 
			{
				if (!m_IsValidType)
				{
					throw new LtInvalidStateException("The Property Type is not valid. Set TypeValid = true");
				}
				return m_Type;
			}
			set 
			{
				m_Type = value;
				m_IsValidType = true;
			}
		}
		public bool IsValidType
		{
			get 
			{
				return m_IsValidType;
			}
			// Only a change of state does anything, and either direction resets the stored value
			// to CONDITION. Turning the flag off and back on therefore yields CONDITION, not the
			// earlier value. Setting the flag to its current value leaves Type untouched.
			set 
			{
				if (value != m_IsValidType)
				{
					m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Condition_TypeA.CONDITION;
					m_IsValidType = value;
				}
			}
		}
		public XpressionCol Xpression
		{
			get 
			{
				return m_Xpression;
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
		static Condition()
		{
			// The metadata is built once and shared by every instance. Text, Xpression, Type and
			// IsValidType are found by name through GetProperty, so renaming one of those
			// properties without changing its string here leaves a null PropertyInfo in the
			// metadata.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,														XmlObjectBase.XmlElementType.Element,														"Condition",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(Condition)).GetProperty("Text"),														true, false); 
			ms_elementInfo = new ElementInfo[] 
			{ 
				new ElementInfoSeqClsCol("Xpression",														"http://www.wfmc.org/2002/XPDL1.0",														(typeof(Condition)).GetProperty("Xpression"),														XmlObjectBase.XmlElementType.Element),
			}; 
			ms_attributeInfo = new AttributeInfo[] 
			{ 
				new AttributeInfoEnum("Type",														"",														(typeof(Condition)).GetProperty("Type"),														(typeof(Condition)).GetProperty("IsValidType"),														(typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations)).GetMethod("Condition_TypeAFromString"),														(typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations)).GetMethod("Condition_TypeAToString"),														null), 
			}; 
		}
	}
}
