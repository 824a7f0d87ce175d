/*
 * Models an XPDL 1.0 FormalParameters element, a wrapper whose only content is a list of
 * FormalParameter children. Reading and writing are left to the LtXmlLib5 base class, steered by
 * the static metadata that binds the FormalParameter child element to the FormalParameter
 * property. Init creates the empty list and sets the default element name. Clone rebuilds the
 * wrapper and deep-copies each parameter.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class FormalParameters : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected FormalParameterCol m_FormalParameter;
		private static readonly ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "FormalParameters", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
		private static readonly ElementInfo [] ms_elementInfo = {
			new ElementInfoSeqClsCol("FormalParameter", "http://www.wfmc.org/2002/XPDL1.0", typeof(FormalParameters).GetProperty("FormalParameter"), XmlElementType.Element)
		 };
		private static readonly AttributeInfo [] ms_attributeInfo = {};

		public FormalParameters()
		{
			this.Init();
		}
		public FormalParameters(string elementName)
		{
			this.Init();
			this._elementName = elementName;
		}
		protected override void Init()
		{LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			// The list is created with bounds 0 and -1, which the collection stores as its
			// occurrence limits. Clone also depends on this line, because it adds its copies to
			// the list that Init creates.
			this.m_FormalParameter = new FormalParameterCol("FormalParameter", "http://www.wfmc.org/2002/XPDL1.0", 0 , -1);
			this._elementName = "FormalParameters";
		}

		public override object Clone()
		{
			FormalParameters newObject = new FormalParameters(this._elementName);
			foreach(FormalParameter o in this.m_FormalParameter)
				newObject.m_FormalParameter.Add((FormalParameter)o.Clone());
			return newObject;
		}
		protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

		public FormalParameterCol FormalParameter
		{
			get {return m_FormalParameter;}
		}

		public override string Namespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}
		public override XmlObjectBase GetBase() {return this;}
		protected override ParentElementInfo ClassInfo {get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo {get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo {get{return ms_attributeInfo;}}
	} 
}
