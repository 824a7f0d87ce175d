/*
 * Holds a BasicType element as an enumerated Type attribute, three optional child objects and open
 * collections for extension elements and attributes. Each instance starts from the defaults set in
 * Init, and Clone builds a deep copy of that state. The static constructor builds per-type
 * metadata once, tying each XML name to a public property by reflection, and the ClassInfo
 * properties hand it to the base class.
 */
using System;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Maps a BasicType element: a Type attribute plus optional Length, Precision and Scale
	/// children in that order.
	/// </summary>
	public class BasicType : XmlCommonBase
	{
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA m_Type;
		protected Length m_Length;
		protected Precision m_Precision;
		protected Scale m_Scale;
		
		protected ElementCol m_AnyElement;
		
		protected AttributeCol _anyAttributes;

		/// <summary>
		/// Shared by every BasicType instance and filled once by the static constructor, so they
		/// are never changed per object.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public BasicType() { Init(); }
		/// <summary>
		/// Init runs first and sets the default name, so the given name must be assigned after it
		/// or it would be overwritten.
		/// </summary>
		public BasicType(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// With no Type given, the default is the string_ member.
			m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA.string_;
			// The three size elements are optional; null means the element is left out.
			m_Length = null;
			m_Precision = null;
			m_Scale = null;
			// Zero or more extension elements are allowed, with no upper bound.
			m_AnyElement = new ElementCol("","##other","http://www.wfmc.org/2004/XPDL2.0alpha",  0,  -1);
			_anyAttributes = new AttributeCol("##other","##other","http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "BasicType";
		}
	
		public override Object Clone()
		{
			BasicType cCls = new BasicType(_elementName);
			// The enum is a value type, so assignment copies it.
			cCls.m_Type = m_Type;
			// Each optional child is cloned only if present, so null stays null and no child is
			// shared with the source.
			cCls.m_Length = null;
			if(m_Length != null)
				cCls.m_Length = (Length)((XmlObjectBase)m_Length).Clone();
			cCls.m_Precision = null;
			if(m_Precision != null)
				cCls.m_Precision = (Precision)((XmlObjectBase)m_Precision).Clone();
			cCls.m_Scale = null;
			if(m_Scale != null)
				cCls.m_Scale = (Scale)((XmlObjectBase)m_Scale).Clone();
			foreach(Element c in m_AnyElement)
				cCls.m_AnyElement.Add((Element)((XmlObjectBase)c).Clone());
			// This replaces the empty collection made by the copy's own Init with a clone of the
			// source's attributes.
			cCls._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			return cCls;
		}

		protected override string TargetNamespace{get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}}
	
		/// <summary>
		/// Any enum value is accepted without a check; it is written out through the converter
		/// bound in the static constructor.
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_TypeA Type{get{return m_Type;}set{m_Type = value;}}
	
		/// <summary>
		/// Null is accepted and removes the element from the output.
		/// </summary>
		public Length Length{get{return m_Length;}set{if(value == null) m_Length=null; else  m_Length=value;}}
	
		public Precision Precision{get{return m_Precision;}set{if(value == null) m_Precision=null; else  m_Precision=value;}}
	
		public Scale Scale{get{return m_Scale;}set{if(value == null) m_Scale=null; else  m_Scale=value;}}
	
		public ElementCol AnyElement{get{return m_AnyElement;}}
	
		public AttributeCol AnyAttributes{get{return _anyAttributes;}}

		public override string Namespace{get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}}
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
	
		protected override ParentElementInfo ClassInfo{get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo{get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo{get{return ms_attributeInfo;}}
	
		static BasicType()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "BasicType", "http://www.wfmc.org/2004/XPDL2.0alpha", null
				, true, false);
			// The entries follow the Sequence order Length, Precision, Scale, then extension
			// elements; GetProperty returns null if a property is renamed without updating the
			// string here.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsOpt("Length", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(BasicType).GetProperty("Length")
					,XmlElementType.Element, typeof(Length))
				,
				new ElementInfoSeqClsOpt("Precision", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(BasicType).GetProperty("Precision")
					,XmlElementType.Element, typeof(Precision))
				,
				new ElementInfoSeqClsOpt("Scale", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(BasicType).GetProperty("Scale")
					,XmlElementType.Element, typeof(Scale))
				,
				new ElementInfoSeqUntpdCol("AnyElement",  "", typeof(BasicType).GetProperty("AnyElement"))
			};
			// Type maps through the BasicType_TypeAFromString and BasicType_TypeAToString methods,
			// found by name with GetMethod, so renaming either on Enumerations breaks this lookup.
			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoEnum("Type","",typeof(BasicType).GetProperty("Type")
					,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("BasicType_TypeAFromString")
					,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("BasicType_TypeAToString")
					,null)
				,
				new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha"
				,typeof(BasicType).GetProperty("AnyAttributes"),true,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
			};
		}
	}
}
