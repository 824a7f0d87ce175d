/*
 * Models an XPDL TaskScript element that holds one mandatory Script child of ExpressionType, plus
 * wildcard elements and attributes from other namespaces. Init creates a default Script, so the
 * child exists from construction. The Script setter refuses null and retags whatever it is given.
 * Clone deep-copies the script and the wildcard content, and the static tables register Script as
 * a mandatory class element ahead of the wildcard collection.
 */
#pragma warning disable 1591


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class TaskScript : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected ExpressionType m_Script;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
	
		public TaskScript() : base()
		{
			Init();
		}
		
		/// <summary>
		/// The name is assigned after Init because Init resets _elementName to TaskScript; Clone
		/// uses this constructor so a copy keeps the original tag.
		/// </summary>
		public TaskScript(string elementName)
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			// Created with the element name Script, so a fresh TaskScript already has the child
			// that the static table marks as mandatory.
			m_Script = new ExpressionType("Script");
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TaskScript";
		}
		
		public override object Clone()
		{
			TaskScript newClone = new TaskScript(_elementName);
			// The clone's own Init has already made a fresh Script, so the field is cleared first;
			// a null script here then stays null in the copy instead of leaving that default in
			// place.
			newClone.m_Script = null;
			if (m_Script != null)
				newClone.m_Script = (ExpressionType) m_Script.Clone();
			foreach (LiquidTechnologies.LtXmlLib5.Element item in m_AnyElement)
				newClone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) item.Clone());
			newClone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newClone;
		}
	
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
	
		public ExpressionType Script
		{
			get { return m_Script; }
			set 
			{
				// Null is refused through Throw_IfPropertyIsNull. A non-null ExpressionType built
				// under any other name is given the element name Script, so it takes this slot's
				// tag.
				Throw_IfPropertyIsNull(value, "Script");
				if (value != null) SetElementName(value, "Script");
				m_Script = value;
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
	
		static TaskScript()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskScript", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[2];
			// Properties are located by name through reflection, so a rename of Script or
			// AnyElement must be mirrored in these strings. The array puts Script before the
			// wildcard elements, in a group declared as Sequence.
			ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("Script", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskScript).GetProperty("Script"), XmlElementType.Element, typeof(ExpressionType), false);
			ms_elementInfo[1] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskScript).GetProperty("AnyElement"));
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[1];
			ms_attributeInfo[0] = new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskScript).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
#pragma warning restore 1591
