/*
 * Holds one XPDL TaskUser element as an in-memory object for the LtXmlLib5 binding layer. Child
 * elements live in typed fields. The Implementation attribute is an enum paired with a validity
 * flag. Content from other namespaces goes into the two wildcard collections. Constructors call
 * Init to set defaults, Clone builds a deep copy, and the static constructor builds
 * reflection-based element and attribute tables that the ClassInfo overrides hand to the base
 * class. The entry order in those tables follows the child-element sequence, and the property
 * names in them must match the public properties exactly.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

#pragma warning disable 1591 //disables warnings that are generated if you don't add XML comments to public methods, etc. 
	
	public class TaskUser : XmlCommonBase
	{
		/// <summary>
		/// Meaningful only while m_IsValidImplementation is true; the Implementation getter refuses
		/// to return it otherwise.
		/// </summary>
		protected Enumerations.TaskUser_Implementation m_Implementation;
		protected bool m_IsValidImplementation;
		protected Performers m_Performers;
		protected MessageType m_MessageIn;
		protected MessageType m_MessageOut;
		protected WebServiceOperation m_WebServiceOperation;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

	/* Class Constructors */
		public TaskUser()
		{
			Init();
			
		}
		/// <summary>
		/// Init runs first and sets the default name, so the caller's elementName has to be
		/// assigned after it to take effect.
		/// </summary>
		public TaskUser(string elementName)
		{
			Init();

			_elementName = elementName;

		}

	/* Class Common Members */
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Implementation = Enumerations.TaskUser_Implementation.WebService;
			m_IsValidImplementation = true;
			// Performers, MessageIn and MessageOut are created up front, so a new object already
			// has all three children; WebServiceOperation alone starts null.
			m_Performers = new Performers("Performers");
			m_MessageIn = new MessageType("MessageIn");
			m_MessageOut = new MessageType("MessageOut");
			m_WebServiceOperation = null;
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TaskUser";
		}
		public override object Clone()
		{
			// Building through the element-name constructor runs Init, so the copy starts with its
			// own empty wildcard collection, which the loop below fills with clones.
			TaskUser objectToCopy = new TaskUser(_elementName);
			objectToCopy.m_Implementation = this.m_Implementation;
			objectToCopy.m_IsValidImplementation = this.m_IsValidImplementation;
			objectToCopy.m_Performers = null;
			// Each child object is cloned rather than shared, so edits to the copy don't reach the
			// original; a null child stays null in the copy.
			if (m_Performers != null)
			  objectToCopy.m_Performers = (Performers)m_Performers.Clone();
			objectToCopy.m_MessageIn = null;
			if (m_MessageIn != null)
			  objectToCopy.m_MessageIn = (MessageType)m_MessageIn.Clone();
			objectToCopy.m_MessageOut = null;
			if (m_MessageOut != null)
			  objectToCopy.m_MessageOut = (MessageType)m_MessageOut.Clone();
			objectToCopy.m_WebServiceOperation = null;
			if (m_WebServiceOperation != null)
			  objectToCopy.m_WebServiceOperation = (WebServiceOperation)m_WebServiceOperation.Clone();
			foreach (Element elem in m_AnyElement)
				objectToCopy.m_AnyElement.Add((Element)elem.Clone());
			// The attribute collection created by Init is replaced wholesale by a clone of this
			// one.
			objectToCopy._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return objectToCopy;
		}

	/* Class Namespace & TargetNamespace */
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }}

	/* Class Properties */
		public Enumerations.TaskUser_Implementation Implementation
		{
			get 
			{
				// Reading after IsValidImplementation was set false throws instead of returning
				// the leftover enum value.
				if ( !m_IsValidImplementation )
					throw new LtInvalidStateException("The Property Implementation is not valid. Set ImplementationValid = true");
				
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
			get { return m_IsValidImplementation; }
			set 
			{
				// Only a change does anything. Setting false from true resets Implementation to
				// WebService, which briefly marks it valid, and then stores false. Setting true
				// from false leaves Implementation as WebService.
				if (value != m_IsValidImplementation)
				{
					Implementation = Enumerations.TaskUser_Implementation.WebService;
					m_IsValidImplementation = value;
				}
			}
		}
		public Performers Performers
		{
			get { return m_Performers; }
			set 
			{
				Throw_IfPropertyIsNull(value, "Performers");
				m_Performers = value; 
			}
		}
		public MessageType MessageIn
		{
			get { return m_MessageIn; }
			set 
			{
				// The value's element name is forced to MessageIn, so a MessageType object created
				// with another name, or moved from MessageOut, takes the name of this slot.
				Throw_IfPropertyIsNull(value, "MessageIn");
				if (value != null)
					SetElementName(value, "MessageIn");
				m_MessageIn = value; 
			}
		}
		public MessageType MessageOut
		{
			get { return m_MessageOut; }
			set 
			{
				Throw_IfPropertyIsNull(value, "MessageOut");
				// Same renaming as MessageIn, here to MessageOut, since both slots hold the
				// MessageType class.
				if (value != null)
					SetElementName(value, "MessageOut");
				m_MessageOut = value; 
			}
		}
		public WebServiceOperation WebServiceOperation
		{
			get { return m_WebServiceOperation; }
			set 
			{ 
				// Null is accepted and removes this optional child.
				if (value == null)
					m_WebServiceOperation = null;
				else
					m_WebServiceOperation = value; 
			}
		}
		public ElementCol AnyElement
		{
			//AnyElement variables are Initialised when the object is Created
			//AnyElement variables have no default values
			//AnyElement variables cannot be null
			//AnyElement variables cannot have a Set (assignment) method
			get { return m_AnyElement; }
		}

		public AttributeCol AnyAttributes
		{
			//AnyAttribute variables are Initialised when the object is Created
			//AnyAttribute variables have no default values
			//AnyAttribute variables cannot be null
			//AnyAttribute variables cannot have a Set (assignment) method
			get { return _anyAttributes; }
		}

	/* Class Common functions */
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }}

	/* Class Common Virtual functions */
		public override XmlObjectBase GetBase() 
		{
			return this; 
		}
		
	/* Class Common Information properties */
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; }}
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; }}
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; }}

	/* Class Static Constructor */
		static TaskUser()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TaskUser", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			// Entries follow the child order in the sequence: Performers, MessageIn, MessageOut,
			// then WebServiceOperation, then any foreign elements.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsMnd("Performers", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskUser).GetProperty("Performers"), XmlElementType.Element, typeof(Performers), true),
				new ElementInfoSeqClsMnd("MessageIn", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskUser).GetProperty("MessageIn"), XmlElementType.Element, typeof(MessageType), false),
				new ElementInfoSeqClsMnd("MessageOut", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskUser).GetProperty("MessageOut"), XmlElementType.Element, typeof(MessageType), false),
				new ElementInfoSeqClsOpt("WebServiceOperation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskUser).GetProperty("WebServiceOperation"), XmlElementType.Element, typeof(WebServiceOperation)),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TaskUser).GetProperty("AnyElement"))
			};
			// The enum converters are found by method name on Enumerations, so renaming
			// TaskUser_ImplementationFromString or its ToString partner leaves a null in this
			// table. The default WebService matches the value Init assigns.
			ms_attributeInfo = new AttributeInfo[]
			  {
				new AttributeInfoEnum("Implementation", "", typeof(TaskUser).GetProperty("Implementation"), typeof(TaskUser).GetProperty("IsValidImplementation"), typeof(XPDL2.Enumerations).GetMethod("TaskUser_ImplementationFromString"), typeof(XPDL2.Enumerations).GetMethod("TaskUser_ImplementationToString"), 
					WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "WebService")), 
				    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TaskUser).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
			  };
		}

	}
}
