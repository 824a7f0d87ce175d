/*
 * Models an XPDL TaskService element. It has an Implementation enumeration attribute with a
 * validity flag, mandatory MessageIn and MessageOut children, an optional WebServiceOperation, a
 * list of WebServiceFaultCatch children, and wildcard elements and attributes from other
 * namespaces. Setting Implementation marks it valid, reading it while invalid throws, and changing
 * the flag resets the value to WebService. Init creates default MessageIn and MessageOut objects,
 * so both mandatory children exist from construction. Clone deep-copies every child object and
 * collection, and the static constructor describes the members in the shared tables that the
 * overridden info properties return.
 */
#pragma warning disable 1591


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class TaskService : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskService_Implementation m_Implementation;
		/// <summary>
		/// False means Implementation holds no usable value; the Implementation getter throws
		/// LtInvalidStateException in that state.
		/// </summary>
		protected bool m_IsValidImplementation;
		protected MessageType m_MessageIn;
		protected MessageType m_MessageOut;
		protected WebServiceOperation m_WebServiceOperation;
		protected WebServiceFaultCatchCol m_WebServiceFaultCatch;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
	
		public TaskService() : base()
		{
			Init();
		}
		
		public TaskService(string elementName)
		{
			Init();
			// Assigned after Init, which would otherwise overwrite it with TaskService; Clone
			// depends on this so a copy keeps a custom tag.
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Implementation = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskService_Implementation.WebService;
			// A new TaskService starts valid with WebService, matching the default registered for
			// the attribute in the static constructor.
			m_IsValidImplementation = true;
			m_MessageIn = new MessageType("MessageIn");
			m_MessageOut = new MessageType("MessageOut");
			m_WebServiceOperation = null;
			m_WebServiceFaultCatch = new WebServiceFaultCatchCol("WebServiceFaultCatch", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TaskService";
		}
		
		public override object Clone()
		{
			TaskService newClone = new TaskService(_elementName);
			newClone.m_Implementation = m_Implementation;
			// The flag and enumeration are copied as fields, not through the property, so cloning
			// an object with an invalid Implementation does not throw.
			newClone.m_IsValidImplementation = m_IsValidImplementation;
			// The clone's Init has already built default MessageIn and MessageOut objects. Each
			// reference is cleared first so a null field here stays null in the copy instead of
			// keeping that default.
			newClone.m_MessageIn = null;
			if (m_MessageIn != null)
				newClone.m_MessageIn = (MessageType) m_MessageIn.Clone();
			newClone.m_MessageOut = null;
			if (m_MessageOut != null)
				newClone.m_MessageOut = (MessageType) m_MessageOut.Clone();
			newClone.m_WebServiceOperation = null;
			if (m_WebServiceOperation != null)
				newClone.m_WebServiceOperation = (WebServiceOperation) m_WebServiceOperation.Clone();
			foreach (WebServiceFaultCatch item in m_WebServiceFaultCatch)
				newClone.m_WebServiceFaultCatch.Add((WebServiceFaultCatch) item.Clone());
			foreach (LiquidTechnologies.LtXmlLib5.Element item in m_AnyElement)
				newClone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) item.Clone());
			newClone._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newClone;
		}
	
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
	
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskService_Implementation Implementation
		{
			get 
			{ 
				if (!m_IsValidImplementation)
					throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property Implementation is not valid. Set ImplementationValid = true");
				return m_Implementation; 
			}
			set 
			{
				m_Implementation = value;
				m_IsValidImplementation = true;
			}
		}
	
		public bool IsValidImplementation
		{
			get {  return m_IsValidImplementation;	}
			set
			{
				if (value != m_IsValidImplementation)
				{
					// A change of the flag first stores WebService through the Implementation
					// setter, which sets the flag true, and then writes the requested flag. For
					// example, going from true to false leaves WebService and false, and going
					// back to true gives WebService and true, so any earlier member is lost.
					// Assigning the current flag changes nothing.
					Implementation = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskService_Implementation.WebService;
					m_IsValidImplementation = value;
				}
			}
		}
	
		public MessageType MessageIn
		{
			get { return m_MessageIn; }
			set 
			{
				// MessageIn is mandatory, so null is refused, and the assigned object is renamed
				// MessageIn so it takes this slot's tag even if it was built as MessageOut.
				Throw_IfPropertyIsNull(value, "MessageIn");
				if(value != null) SetElementName(value, "MessageIn");
				m_MessageIn = value;
			}
		}
	
		public MessageType MessageOut
		{
			get { return m_MessageOut; }
			set 
			{
				// Follows the same rule as MessageIn, with the object renamed MessageOut.
				Throw_IfPropertyIsNull(value, "MessageOut");
				if(value != null) SetElementName(value, "MessageOut");
				m_MessageOut = value;
			}
		}
	
		public WebServiceOperation WebServiceOperation
		{
			get { return m_WebServiceOperation; }
			set 
			{
				// Null is accepted and is also the value Init starts with. No element name is set
				// on the assigned object, unlike the message setters.
				if (value == null)
					m_WebServiceOperation = null;
				else
					m_WebServiceOperation = value;
			}
		}

		/// <summary>
		/// Get-only, so fault catches are added to or removed from the collection created in Init
		/// rather than replaced.
		/// </summary>
		public WebServiceFaultCatchCol WebServiceFaultCatch
		{
			get { return m_WebServiceFaultCatch; }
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
	
		static TaskService()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskService", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[5];
			// MessageIn and MessageOut both use the mandatory class-element info. They come first
			// in this Sequence group, ahead of the optional operation, the fault catch collection
			// and the wildcard elements.
			ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("MessageIn", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskService).GetProperty("MessageIn"), XmlElementType.Element, typeof(MessageType), false);
			ms_elementInfo[1] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("MessageOut", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskService).GetProperty("MessageOut"), XmlElementType.Element, typeof(MessageType), false);
			ms_elementInfo[2] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("WebServiceOperation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskService).GetProperty("WebServiceOperation"), XmlElementType.Element, typeof(WebServiceOperation));
			ms_elementInfo[3] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("WebServiceFaultCatch", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskService).GetProperty("WebServiceFaultCatch"), XmlElementType.Element);
			ms_elementInfo[4] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskService).GetProperty("AnyElement"));
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[2];
			// The enumeration attribute ties Implementation, IsValidImplementation and the string
			// conversion methods on Enumerations together by name through reflection, with
			// WebService as the collapsed default. Renaming any of them makes the lookup return
			// null.
			ms_attributeInfo[0] = new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum("Implementation", "", typeof(TaskService).GetProperty("Implementation"), typeof(TaskService).GetProperty("IsValidImplementation"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("TaskService_ImplementationFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("TaskService_ImplementationToString"), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "WebService"));
			ms_attributeInfo[1] = new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskService).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
#pragma warning restore 1591
