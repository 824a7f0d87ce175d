/*
 * Holds the one-of-three child choice inside an Activity: Route, Implementation or BlockActivity.
 * Each setter calls ClearChoice first, so assigning one option discards any other, and
 * _validElement records which option is selected. The static constructor registers the three
 * options as a Choice group that the base class uses for XML reading and writing.
 */
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class Activity_Choice : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected Route m_Route;
		protected Implementation m_Implementation;
		protected BlockActivity m_BlockActivity;
		/// <summary>
		/// Holds the name of the selected option, or an empty string when no option is selected;
		/// ChoiceSelectedElement exposes it.
		/// </summary>
		protected string _validElement;
		private static new ParentElementInfo ms_parentElementInfo;
		private static new ElementInfo[] ms_elementInfo;
		private static new AttributeInfo[] ms_attributeInfo;
		public Activity_Choice()
		{
			Init();
		}
		public Activity_Choice(string elementName) : this()
		{
			_elementName = elementName;
		}
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Route = null;
			m_Implementation = null;
			m_BlockActivity = null;
			// This is the default name; the string constructor overwrites it after Init runs.
			_elementName = "Activity_Choice";
			_validElement = "";
		}
		/// <summary>
		/// Nulls all three options and records selectedElement, so at most one option is set at any
		/// time.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Route = null;
			m_Implementation = null;
			m_BlockActivity = null;
			_validElement = selectedElement;
		}
		/// <summary>
		/// The selected name is copied along with the cloned option, so the copy reports the same
		/// selection as the source.
		/// </summary>
		public override object Clone()
		{
			Activity_Choice c = new Activity_Choice(_elementName);
			c.m_Route = null;
			if (m_Route != null)
				c.m_Route = (Route) ((XmlObjectBase)m_Route).Clone();
			c.m_Implementation = null;
			if (m_Implementation != null)
				c.m_Implementation = (Implementation) ((XmlObjectBase)m_Implementation).Clone();
			c.m_BlockActivity = null;
			if (m_BlockActivity != null)
				c.m_BlockActivity = (BlockActivity) ((XmlObjectBase)m_BlockActivity).Clone();
			c._validElement = _validElement;
			return c;
		}
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2002/XPDL1.0";
			}
		}
		public Route Route
		{
			get
			{
				return m_Route;
			}
			set
			{
				// Assigning null clears every option, not just Route. Example: after BlockActivity
				// = b, setting Route = null leaves BlockActivity null and ChoiceSelectedElement
				// empty.
				ClearChoice((value == null)?"":"Route");
				if ((value == null))
				{
					m_Route = null;
				}
				else
				{
					m_Route = value;
				}
				
			}
		}
		public Implementation Implementation
		{
			get
			{
				return m_Implementation;
			}
			set
			{
				// This follows the same clear-then-store order as Route, so setting Implementation
				// drops any Route or BlockActivity that was set earlier.
				ClearChoice((value == null)?"":"Implementation");
				if ((value == null))
				{
					m_Implementation = null;
				}
				else
				{
					m_Implementation = value;
				}
				
			}
		}
		public BlockActivity BlockActivity
		{
			get
			{
				return m_BlockActivity;
			}
			set
			{
				ClearChoice((value == null)?"":"BlockActivity");
				if ((value == null))
				{
					m_BlockActivity = null;
				}
				else
				{
					m_BlockActivity = value;
				}
				
			}
		}
		/// <summary>
		/// Read-only; the value changes only through the option setters, Init and Clone.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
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
		static Activity_Choice()
		{
			// XmlElementGroupType.Choice marks the three entries below as alternatives rather than
			// as a sequence.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "Activity_Choice", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
			ms_elementInfo = new ElementInfo[] {new ElementInfoChoiceClsOpt("Route", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity_Choice).GetProperty("Route"), XmlElementType.Element, typeof(Route)), new ElementInfoChoiceClsOpt("Implementation", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity_Choice).GetProperty("Implementation"), XmlElementType.Element, typeof(Implementation)), new ElementInfoChoiceClsOpt("BlockActivity", "http://www.wfmc.org/2002/XPDL1.0", typeof(Activity_Choice).GetProperty("BlockActivity"), XmlElementType.Element, typeof(BlockActivity))};
			AttributeInfo[] a = new AttributeInfo[] {};
			ms_attributeInfo = a;
		}
	}
}
