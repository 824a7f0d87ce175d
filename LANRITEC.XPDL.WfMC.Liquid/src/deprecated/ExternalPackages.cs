/*
 * Models an XPDL 1.0 ExternalPackages element as a wrapper around one list of ExternalPackage
 * children. The static metadata arrays tell the LtXmlLib5 base class, by reflection on the
 * ExternalPackage property, which child element to read and write, so the class itself holds no
 * parsing code. Init builds the empty list and sets the default element name. Clone rebuilds the
 * wrapper and deep-copies each item.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class ExternalPackages : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected ExternalPackageCol m_ExternalPackage;
		private static readonly ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "ExternalPackages", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
		/// <summary>
		/// GetProperty finds the property by its name string, so renaming ExternalPackage without
		/// also changing this string leaves the metadata bound to nothing.
		/// </summary>
		private static readonly ElementInfo [] ms_elementInfo = {
			new ElementInfoSeqClsCol("ExternalPackage", "http://www.wfmc.org/2002/XPDL1.0", typeof(ExternalPackages).GetProperty("ExternalPackage"), XmlElementType.Element)
		 };
		private static readonly AttributeInfo [] ms_attributeInfo = {};

		public ExternalPackages()
		{
			this.Init();
		}
		public ExternalPackages(string elementName)
		{
			this.Init();
			// This is set after Init because Init writes the default name; swapping the two lines
			// would lose the caller's name.
			this._elementName = elementName;
		}
		protected override void Init()
		{LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			this.m_ExternalPackage = new ExternalPackageCol("ExternalPackage", "http://www.wfmc.org/2002/XPDL1.0", 0 , -1);
			this._elementName = "ExternalPackages";
		}

		public override object Clone()
		{
			ExternalPackages newObject = new ExternalPackages(this._elementName);
			foreach(ExternalPackage o in this.m_ExternalPackage)
				newObject.m_ExternalPackage.Add((ExternalPackage)o.Clone());
			return newObject;
		}
		protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

		public ExternalPackageCol ExternalPackage
		{
			get {return m_ExternalPackage;}
		}

		public override string Namespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}
		public override XmlObjectBase GetBase() {return this;}
		protected override ParentElementInfo ClassInfo {get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo {get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo {get{return ms_attributeInfo;}}
	} 
}
