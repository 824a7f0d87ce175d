/*
 * Represents the Participants wrapper element: a list of Participant children, followed by
 * wildcard elements and attributes from other namespaces. Init creates an empty ParticipantCol
 * named "Participant" in the target namespace. The static element table binds that collection
 * through the read-only Participant property, so the serializer fills and writes it in place.
 * Clone rebuilds the list item by item inside the copy's own collection instead of sharing it.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Participants : XmlCommonBase
	{
		/// <summary>
		/// Only Init replaces this collection. Callers reach it only through the read-only
		/// Participant property.
		/// </summary>
		protected ParticipantCol m_Participant;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
		public Participants() :base()
		{
			Init();
		}
		public Participants(string elementName) :base()
		{
			Init();
			_elementName = elementName;
		}
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			// A minimum of zero means an empty list still passes ValidateCount when ParticipantCol
			// writes it.
			m_Participant = new ParticipantCol("Participant", TargetNamespace, 0, -1);
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", TargetNamespace, 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", TargetNamespace);
			_elementName = "Participants";
		}

		public override object Clone()
		{
			var cls = new Participants(_elementName);
			Participant oVal;
			// The copy's constructor left its collection empty, so each source item's clone is
			// appended in order.
			foreach (Participant oVal_loopVariable in m_Participant)
			{
				oVal = oVal_loopVariable;
				cls.m_Participant.Add((Participant) (oVal.Clone()));
			}

			LiquidTechnologies.LtXmlLib5.Element oVal2;
			foreach (LiquidTechnologies.LtXmlLib5.Element oVal_loopVariable2 in m_AnyElement)
			{
				oVal2 = oVal_loopVariable2;
				cls.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) (oVal2.Clone()));
			}

			// The attribute set is replaced as a whole by its clone.
			cls._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) (_anyAttributes.Clone());
			return cls;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		/// <summary>
		/// There is no setter. Participants are added through the collection, for example with
		/// Participant.Add().
		/// </summary>
		public ParticipantCol Participant
		{
			get
			{
				return m_Participant;
			}
		}
		public LiquidTechnologies.LtXmlLib5.ElementCol  AnyElement
		{
			get
			{
				return m_AnyElement;
			}
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get
			{
				return _anyAttributes;
			}
		}
		
		public override string Namespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}
		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
		{
			return this;
		}

		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get
			{
				return (ms_parentElementInfo);
			}
		}
		protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
		{
			get
			{
				return (ms_elementInfo);
			}
		}
		protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
		{
			get
			{
				return (ms_attributeInfo);
			}
		}
		/// <summary>
		/// Built once per type. The Participant collection entry comes before the AnyElement
		/// wildcard entry, which sets their order in the sequence. The Participant entry is bound
		/// to the property by name through GetProperty.
		/// </summary>
		static Participants()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence,LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Participants", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] {new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("Participant", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participants).GetProperty("Participant"),LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element), new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(Participants).GetProperty("AnyElement"))};
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] {new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Participants).GetProperty("AnyAttributes"),true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
		}
	}
}
