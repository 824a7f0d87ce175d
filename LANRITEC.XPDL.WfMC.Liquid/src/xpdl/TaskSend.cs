/*
 * Models an XPDL TaskSend element. It has an Implementation enumeration attribute with a validity
 * flag, a mandatory Message child, an optional WebServiceOperation child, a list of
 * WebServiceFaultCatch children, and wildcard elements and attributes from other namespaces. The
 * flag and the enumeration move together: setting Implementation marks it valid, reading it while
 * invalid throws, and changing the flag resets the value to WebService. Init gives every member a
 * default and Clone deep-copies child objects and collections. The static constructor registers
 * each member with its own info type: mandatory, optional, collection, wildcard or enumeration.
 */
#pragma warning disable 1591


namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class TaskSend : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskSend_Implementation m_Implementation;
		/// <summary>
		/// False means Implementation holds no usable value; the Implementation getter throws
		/// LtInvalidStateException in that state.
		/// </summary>
		protected bool m_IsValidImplementation;
		protected MessageType m_Message;
		protected WebServiceOperation m_WebServiceOperation;
		protected WebServiceFaultCatchCol m_WebServiceFaultCatch;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;
	
		public TaskSend() : base()
		{
			Init();
		}
		
		public TaskSend(string elementName)
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Implementation = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskSend_Implementation.WebService;
			// A new TaskSend starts valid with WebService, the same value the static constructor
			// registers as the attribute default.
			m_IsValidImplementation = true;
			m_Message = new MessageType("Message");
			m_WebServiceOperation = null;
			m_WebServiceFaultCatch = new WebServiceFaultCatchCol("WebServiceFaultCatch", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TaskSend";
		}
		
		public override object Clone()
		{
			TaskSend newClone = new TaskSend(_elementName);
			// The enumeration and flag are copied as fields rather than through the Implementation
			// property, so an object whose Implementation is invalid can be cloned without the
			// getter throwing.
			newClone.m_Implementation = m_Implementation;
			newClone.m_IsValidImplementation = m_IsValidImplementation;
			// Reset before copying because the clone's Init already created a default Message; a
			// null field here therefore stays null in the copy.
			newClone.m_Message = null;
			if (m_Message != null)
				newClone.m_Message = (MessageType) m_Message.Clone();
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
	
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskSend_Implementation Implementation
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
					// Any change of the flag first resets the value through the Implementation
					// setter, which also forces the flag true, and only then stores the requested
					// flag. For example, going from true with some other member to false leaves
					// WebService stored with the flag false. Setting true again gives WebService
					// and true, so the earlier value is not restored. Assigning the current flag
					// does nothing.
					Implementation = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.TaskSend_Implementation.WebService;
					m_IsValidImplementation = value;
				}
			}
		}
	
		public MessageType Message
		{
			get { return m_Message; }
			set 
			{
				// Message is mandatory, so null is refused, and the assigned object is renamed
				// Message so it takes this slot's tag whatever name it was built with.
				Throw_IfPropertyIsNull(value, "Message");
				if(value != null) SetElementName(value, "Message");
				m_Message = value;
			}
		}
	
		public WebServiceOperation WebServiceOperation
		{
			get { return m_WebServiceOperation; }
			set 
			{
				// Unlike Message, null is accepted here and Init starts the field null. No element
				// name is set on the assigned object.
				if (value == null)
					m_WebServiceOperation = null;
				else
					m_WebServiceOperation = value;
			}
		}

		/// <summary>
		/// Only a getter is exposed, so callers add and remove fault catches on the collection
		/// created in Init instead of replacing it.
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
	
		static TaskSend()
		{
			ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskSend", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[4];
			ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsMnd("Message", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskSend).GetProperty("Message"), XmlElementType.Element, typeof(MessageType), false);
			ms_elementInfo[1] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("WebServiceOperation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskSend).GetProperty("WebServiceOperation"), XmlElementType.Element, typeof(WebServiceOperation));
			ms_elementInfo[2] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("WebServiceFaultCatch", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskSend).GetProperty("WebServiceFaultCatch"), XmlElementType.Element);
			ms_elementInfo[3] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskSend).GetProperty("AnyElement"));
			ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[2];
			// The enumeration attribute is wired to the Implementation and IsValidImplementation
			// properties and to conversion methods on Enumerations, with WebService as the
			// collapsed default. All of these are found by name through reflection, so renaming
			// any of them makes the lookup return null.
			ms_attributeInfo[0] = new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum("Implementation", "", typeof(TaskSend).GetProperty("Implementation"), typeof(TaskSend).GetProperty("IsValidImplementation"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("TaskSend_ImplementationFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("TaskSend_ImplementationToString"), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, "WebService"));
			ms_attributeInfo[1] = new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskSend).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
#pragma warning restore 1591
