/*
 * Models the XPDL Associations element as an object holding a collection of Associations_Group
 * entries and a set of attributes from namespaces other than the XPDL one. Init builds the empty
 * members, and Clone deep-copies them. The static constructor describes the element's shape by
 * reflecting on the public properties, and the base class reads that description back through the
 * ClassInfo, ClassElementInfo and ClassAttributeInfo overrides.
 */
using System;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Associations : XmlCommonBase
	{
		protected Associations_GroupCol m_Associations_Group;
		
		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public Associations() { Init(); }
		public Associations(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// The collection is created with 1 as its minimum occurrence count and -1 as its
			// maximum. Its Clone carries these bounds over unchanged.
			m_Associations_Group = new Associations_GroupCol("Associations_Group","",  1,  -1 );
			_anyAttributes = new AttributeCol("##other","##other","http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "Associations";
		}
	
		public override Object Clone()
		{
			Associations cCls = new Associations(_elementName);
			
			// Each group is cloned on its own, so the copy shares no child objects with the
			// source. The copy's collection starts empty from its own Init, so appending here does
			// not duplicate entries.
			foreach(Associations_Group c in m_Associations_Group)
				cCls.m_Associations_Group.Add((Associations_Group)((XmlObjectBase)c).Clone());
			cCls._anyAttributes = (AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
			return cCls;
		}

		protected override string TargetNamespace{get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}}
	
		public Associations_GroupCol Associations_Group{get{return m_Associations_Group;}}
		public AttributeCol AnyAttributes{get{return _anyAttributes;}}

		public override string Namespace{get{return  "http://www.wfmc.org/2004/XPDL2.0alpha";}}
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }
	
		protected override ParentElementInfo ClassInfo{get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo{get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo{get{return ms_attributeInfo;}}
	
		static Associations()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Associations", "http://www.wfmc.org/2004/XPDL2.0alpha", null
				, false, false);
			// The names passed to GetProperty must match the public properties exactly.
			// Type.GetProperty returns null for an unknown name, so a rename would leave a null
			// PropertyInfo in this metadata.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsCol("Associations_Group",  "", typeof(Associations).GetProperty("Associations_Group")
					,XmlElementType.Group)
			};
			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha"
				,typeof(Associations).GetProperty("AnyAttributes"),true,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
			};
		}
	}
}
