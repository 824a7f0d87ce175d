/*
 * Binds an XML element named Activities in the XPDL 1.0 namespace to an object that holds an
 * ordered list of Activity children. The static constructor builds the schema metadata once for
 * the type. The base class reads that metadata through ClassInfo, ClassElementInfo and
 * ClassAttributeInfo when it reads or writes XML, and it binds the Activity property by name
 * through reflection.
 */
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class Activities : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected ActivityCol m_Activity;
		private static new ParentElementInfo ms_parentElementInfo;
		private static new ElementInfo[] ms_elementInfo;
		private static new AttributeInfo[] ms_attributeInfo;
		public Activities()
		{
			Init();
		}
		public Activities(string elementName) : this()
		{
			_elementName = elementName;
		}
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			// ActivityCol stores the occurrence limits 0 and -1 and checks them through
			// ValidateCount when the list is written.
			m_Activity = new ActivityCol("Activity", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			
			// Parent Element Defaults
			_elementName = "Activities";
		}
		/// <summary>
		/// Deep copy: the new instance already holds an empty list from its own Init, and each
		/// Activity is cloned into that list in the original order.
		/// </summary>
		public override object Clone()
		{
			Activities c = new Activities(_elementName);
			var tempEnumerator = m_Activity.GetEnumerator();
			while (tempEnumerator.MoveNext())
			{
				Activity ele;
				ele = ((Activity) (tempEnumerator.Current));
				c.m_Activity.Add((Activity) ((XmlObjectBase)(ele)).Clone());
			}
			
			return c;
		}
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		public ActivityCol Activity
		{
			get
			{
				return m_Activity;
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
		static Activities()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Activities", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
			// GetProperty looks up the literal name "Activity", so renaming that property would
			// leave this entry without a bound property.
			ms_elementInfo = new ElementInfo[] {new ElementInfoSeqClsCol("Activity", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activities).GetProperty("Activity"), XmlElementType.Element)};
			AttributeInfo[] a = new AttributeInfo[] {};
			ms_attributeInfo = a;
		}
	}
}
