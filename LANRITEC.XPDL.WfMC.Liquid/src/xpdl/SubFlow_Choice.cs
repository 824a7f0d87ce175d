/*
 * Models the choice between an ActualParameters and a DataMappings child as a pseudo-element that
 * has no tag of its own. At most one option is held at a time: each setter first calls
 * ClearChoice, which nulls both fields and records the chosen name in _validElement, exposed as
 * ChoiceSelectedElement. The static metadata binds each option to its property by name and
 * declares no attributes.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
	/// <summary>
	/// class for element SubFlow_Choice
	/// </summary>
	public class SubFlow_Choice : XmlCommonBase
	{
		// Fields
		protected ActualParameters m_ActualParameters;

		protected DataMappings m_DataMappings;

		/// <summary>
		/// Holds "ActualParameters", "DataMappings", or "" when neither option is chosen.
		/// </summary>
		protected string _validElement;

		private static ParentElementInfo ms_parentElementInfo;

		private static ElementInfo[] ms_elementInfo;

		private static AttributeInfo[] ms_attributeInfo;

		static SubFlow_Choice() 
		{
			// A Choice group of PseudoElement type, so the options appear directly inside the
			// enclosing element.
			ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.PseudoElement, "SubFlow_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
			ElementInfo[] ai = new ElementInfo[2];
			ai[0] =  new ElementInfoChoiceClsOpt("ActualParameters", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(SubFlow_Choice).GetProperty("ActualParameters"), XmlObjectBase.XmlElementType.Element, typeof(ActualParameters));
			ai[1] =  new ElementInfoChoiceClsOpt("DataMappings", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(SubFlow_Choice).GetProperty("DataMappings"), XmlObjectBase.XmlElementType.Element, typeof(DataMappings));
			ms_elementInfo = ai;
			// An empty array rather than null, because the choice has no attributes.
			AttributeInfo[] d = new AttributeInfo[0];
			ms_attributeInfo = d;
		}

		public SubFlow_Choice()
		{
			Init();
		}

		public SubFlow_Choice(string elementName)
		{
			Init();
			this._elementName = elementName;
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_ActualParameters = null;
			this.m_DataMappings = null;
			this._elementName = "SubFlow_Choice";
			this._validElement = "";
		}

		/// <summary>
		/// Clearing both fields here keeps the rule that only the newly selected option can be
		/// non-null.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			this.m_ActualParameters = null;
			this.m_DataMappings = null;
			this._validElement = selectedElement;
		}

		public override object Clone()
		{
			// The selection name is copied as is and each present child is deep-cloned, so the
			// clone keeps the same choice.
			SubFlow_Choice subFlowChoice = new SubFlow_Choice(this._elementName)
			{
				m_ActualParameters = null,
				m_DataMappings = null,
				_validElement = this._validElement
			};
			if (this.m_ActualParameters != null)
			{
				subFlowChoice.m_ActualParameters = (ActualParameters)this.m_ActualParameters.Clone();
			}
			if (this.m_DataMappings != null)
			{
				subFlowChoice.m_DataMappings = (DataMappings)this.m_DataMappings.Clone();
			}
			return subFlowChoice;
		}

		// Properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		public ActualParameters ActualParameters
		{
			get
			{
				return this.m_ActualParameters;
			}
			set
			{
				// For example, with DataMappings set, assigning ActualParameters x calls
				// ClearChoice("ActualParameters"), which nulls DataMappings before x is stored.
				// Assigning null calls ClearChoice(""), which clears whichever option was chosen.
				this.ClearChoice(value == null ? "" : "ActualParameters");
				if (value != null)
				{
					this.m_ActualParameters = value;
					return;
				}
				this.m_ActualParameters = null;
			}
		}

		public DataMappings DataMappings
		{
			get
			{
				return this.m_DataMappings;
			}
			set
			{
				// Mirrors the ActualParameters setter: choosing DataMappings drops any
				// ActualParameters.
				this.ClearChoice(value == null ? "" : "DataMappings");
				if (value != null)
				{
					this.m_DataMappings = value;
					return;
				}
				this.m_DataMappings = null;
			}
		}

		/// <summary>
		/// Read-only; it changes only through the option setters, ClearChoice or Init.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return this._validElement;
			}
		}

		public override string Namespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Methods
		public override XmlObjectBase GetBase() 
		{
			return this;
		}
	}
}
