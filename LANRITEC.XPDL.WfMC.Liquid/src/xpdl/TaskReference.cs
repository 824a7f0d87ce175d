/*
 * Models an XPDL TaskReference element as a data object with one attribute, TaskRef, stored as a
 * whitespace-collapsed string. Elements and attributes from other namespaces are kept in the
 * AnyElement and AnyAttributes collections. Init gives every field its default and Clone builds a
 * deep copy. The static constructor builds one shared set of element and attribute tables, which
 * the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides return for every instance.
 */
#pragma warning disable 1591


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class TaskReference : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_TaskRef;
		/// <summary>
		/// Holds child elements matched by the XML Schema ##other wildcard, meaning elements from
		/// any namespace except the target namespace.
		/// </summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
	
		public TaskReference() : base()
		{
			Init();
		}
		
		/// <summary>
		/// Init runs first and sets _elementName to TaskReference, so the passed name must be
		/// assigned after it or it would be overwritten; Clone relies on this constructor to keep a
		/// custom tag.
		/// </summary>
		public TaskReference(string elementName)
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_TaskRef = "";
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TaskReference";
		}
		
		public override object Clone()
		{
			// The copy is built through the name-taking constructor, so a renamed element keeps
			// its tag. The string is shared, which is harmless because strings are immutable. Each
			// wildcard element and the attribute collection are copied through their own Clone
			// methods.
			TaskReference newClone = new TaskReference(_elementName);
			newClone.m_TaskRef = m_TaskRef;
			foreach (LiquidTechnologies.LtXmlLib5.Element item in m_AnyElement)
				newClone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) item.Clone());
			newClone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newClone;
		}
	
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
	
		public string TaskRef
		{
			get { return m_TaskRef; }
			set 
			{
				// Uses the same Collapse rule that the static constructor registers for the
				// TaskRef attribute.
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
				m_TaskRef = value;
			}
		}

		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}

		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}


		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
		{
			return this;
		}
	
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}
	
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}
	
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}
	
		static TaskReference()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskReference", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[1];
			// Properties are found by name through reflection, so renaming AnyElement or TaskRef
			// without updating these strings makes GetProperty return null for that entry.
			ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskReference).GetProperty("AnyElement"));
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[2];
			ms_attributeInfo[0] = new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("TaskRef", "", typeof(TaskReference).GetProperty("TaskRef"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
			ms_attributeInfo[1] = new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskReference).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
#pragma warning restore 1591
