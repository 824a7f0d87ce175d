using LiquidTechnologies.LtXmlLib5;
using System;
using System.Reflection;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	#region Element_EndEvent  Element
	/// <summary>
	///  This class is a representation of the xsd element EndEvent
	/// </summary> 
	public class EndEvent: XPDL2.XmlCommonBase
	{

		/// <summary>
		/// Each attribute value is paired with a flag that records whether it is present.
		/// </summary>
		protected XPDL2.Enumerations.EndEvent_Result m_Result; // The anonymous enum type backing the Result property
		/// <summary>
		/// Init sets this flag to true, so the default value counts as present.
		/// </summary>
		protected bool m_IsValidResult; 
		protected XPDL2.Enumerations.EndEvent_Implementation m_Implementation; // The anonymous enum type backing the Implementation property
		protected bool m_IsValidImplementation; 
		protected TriggerResultMessage m_TriggerResultMessage;
		protected ResultError m_ResultError;
		protected ResultCompensation m_ResultCompensation;
		protected TriggerResultLink m_TriggerResultLink;
		protected ResultMultiple m_ResultMultiple;
		 
		
		/// <summary>
		/// Holds the name of the single chosen child element, or an empty string when none is
		/// chosen. ClearChoice keeps it in step with the five fields.
		/// </summary>
		protected string _validElement; // This indicates which of the choices in this element is valid.
		protected AttributeCol _anyAttributes;



		#region  Constructors 
		/// <summary>
		///  Constructor without namespace or prefix
		/// and with element name set to "EndEvent"
		/// </summary>
		public EndEvent() : base(){Init();}
		/// <summary>
		///  Contructor with element name
		/// </summary>
		/// <param name="elementName">The local name of the  element</param> 
		public EndEvent(string elementName): base()
		{
			// Init resets the choice, so a new EndEvent has no result detail chosen.
			Init();
			// This must come after Init, because Init resets the element name to "EndEvent".
			_elementName = elementName;
		}
		#endregion  // Constructors // 

		/// <summary>
		///  init the object class members
		/// </summary>
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0; //<-- This code ensures that the assembly containing this code was properly registered.
			// None and WebService are also the defaults declared in the attribute metadata, so
			// these starting values match what is read when the attribute is absent.
			m_Result = XPDL2.Enumerations.EndEvent_Result.None;
			m_IsValidResult = true;
			m_Implementation = XPDL2.Enumerations.EndEvent_Implementation.WebService;
			m_IsValidImplementation = true;
			m_TriggerResultMessage = null;
			m_ResultError = null;
			m_ResultCompensation = null;
			m_TriggerResultLink = null;
			m_ResultMultiple = null;
			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");;
			_elementName = "EndEvent";
			_validElement = "";
		}
		/// <summary>
		/// Every choice setter goes through here first, which clears all five options so that at
		/// most one is ever non-null. For example, setting ResultError after TriggerResultMessage
		/// drops the message and leaves ChoiceSelectedElement as "ResultError".
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_TriggerResultMessage = null; 
			m_ResultError = null; 
			m_ResultCompensation = null; 
			m_TriggerResultLink = null; 
			m_ResultMultiple = null; 
			_validElement = selectedElement;
		}

		/// <summary>
		///  object cloning
		/// </summary>
		public override object Clone()
		{  
			// Do common stuff and allocate new object to clone into
			EndEvent  c = new EndEvent(_elementName);
			// Enum values and flags are plain value copies. Only the chosen element needs a deep
			// clone.
			c.m_Result = m_Result;
			c.m_IsValidResult = m_IsValidResult ;
			c.m_Implementation = m_Implementation;
			c.m_IsValidImplementation = m_IsValidImplementation;
			// Clone the choices in this class
			c.m_TriggerResultMessage = null;
			if (m_TriggerResultMessage != null)
				c.m_TriggerResultMessage = (TriggerResultMessage)m_TriggerResultMessage.Clone();
			c.m_ResultError = null;
			if (m_ResultError != null)
				c.m_ResultError = (ResultError)m_ResultError.Clone();
			c.m_ResultCompensation = null;
			if (m_ResultCompensation != null)
				c.m_ResultCompensation = (ResultCompensation)m_ResultCompensation.Clone();
			c.m_TriggerResultLink = null;
			if (m_TriggerResultLink != null)
				c.m_TriggerResultLink = (TriggerResultLink)m_TriggerResultLink.Clone();
			c.m_ResultMultiple = null;
			if (m_ResultMultiple != null)
				c.m_ResultMultiple = (ResultMultiple)m_ResultMultiple.Clone();
			// The choice name is copied along with the cloned field, so the copy keeps the same
			// selected element.
			c._validElement = _validElement;
			// Clone the attributes
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return c;
		}

		/////////////////////////////////////////////////////////////////////
		//  methods and properties to retrieve inforamtion from this class

		/// <summary>
		///  returns the target namespace of this element
		/// </summary>
		protected override string TargetNamespace{
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		#region Choices

		#region Result

		/// <summary>
		///  The Result Attribute accessor 
		///  Throws a LtInvalidStateException if IsValidResult is false
		/// </summary>
		public XPDL2.Enumerations.EndEvent_Result Result{
			get { 
				// Reading the value while it is marked absent throws LtInvalidStateException
				// instead of returning a stale value.
				if(!m_IsValidResult)
					throw new LtInvalidStateException("The Property Result is not valid. Set ResultValid = true");
				return m_Result;
			}
			set { 
				// Assigning any value marks the attribute as present.
				m_Result = value; 
				m_IsValidResult = true;
			}
		}
		/// <summary>
		/// Specifies if this EndEvent has its Result or not. i.e. true if Result has been set. false otherwise
		///</summary>
		public bool IsValidResult{
			get { return m_IsValidResult ; }
			// Changing the flag first resets the value to None through the Result setter, which
			// briefly sets the flag to true. The flag is then set to the requested state. Setting
			// it to the value it already has does nothing.
			set { if (value != m_IsValidResult)
				{
					// Because of this reset, turning the flag off and then on again leaves None,
					// not the earlier value.
					Result = XPDL2.Enumerations.EndEvent_Result.None;
					m_IsValidResult = value;
				} 
			}
		}
		#endregion

		#region Implementation

		/// <summary>
		///  The Implementation Attribute accessor 
		///  Throws a LtInvalidStateException if IsValidImplementation is false
		/// </summary>
		public XPDL2.Enumerations.EndEvent_Implementation Implementation{
			get { 
				// Reading the value while it is marked absent throws LtInvalidStateException
				// instead of returning a stale value.
				if(!m_IsValidImplementation)
					throw new LtInvalidStateException("The Property Implementation is not valid. Set ImplementationValid = true");
				return m_Implementation;
			}
			set { 
				m_Implementation = value; 
				m_IsValidImplementation = true;
			}
		}
		/// <summary>
		/// Specifies if this EndEvent has its Implementation or not. i.e. true if Implementation has been set. false otherwise
		///</summary>
		public bool IsValidImplementation{
			get { return m_IsValidImplementation ; }
			// Changing the flag resets the value to WebService, and only then stores the requested
			// flag. Setting it to the value it already has does nothing.
			set { if (value != m_IsValidImplementation)
				{
					this.Implementation = XPDL2.Enumerations.EndEvent_Implementation.WebService;
					m_IsValidImplementation = value;
				} 
			}
		}
		#endregion
		#region TriggerResultMessage
		/// <summary>
		///  The TriggerResultMessage element accessor 
		///  Will return null if the chosen element is not TriggerResultMessage
		///  You can set to null to indicate that "TriggerResultMessage" 
		/// is not the chosen element. Otherwise setting this property will
		/// cause "TriggerResultMessage" to be chosen element.
		/// </summary>
		public TriggerResultMessage TriggerResultMessage {
			get{ return m_TriggerResultMessage; }
			// Setting null clears every option, not just this one, and leaves no element chosen.
			set { if (value == null)
					ClearChoice("");
				else
					ClearChoice("TriggerResultMessage");
				// Update the element
				if (value == null)
					m_TriggerResultMessage = null;
				else
					m_TriggerResultMessage = value;
			}
		}
		#endregion // TriggerResultMessage
		#region ResultError
		/// <summary>
		///  The ResultError element accessor 
		///  Will return null if the chosen element is not ResultError
		///  You can set to null to indicate that "ResultError" 
		/// is not the chosen element. Otherwise setting this property will
		/// cause "ResultError" to be chosen element.
		/// </summary>
		public ResultError ResultError {
			get{ return m_ResultError; }
			// Setting null clears every option, not just this one, and leaves no element chosen.
			set { if (value == null)
					ClearChoice("");
				else
					ClearChoice("ResultError");
				// Update the element
				if (value == null)
					m_ResultError = null;
				else
					m_ResultError = value;
			}
		}
		#endregion // ResultError
		#region ResultCompensation
		/// <summary>
		///  The ResultCompensation element accessor 
		///  Will return null if the chosen element is not ResultCompensation
		///  You can set to null to indicate that "ResultCompensation" 
		/// is not the chosen element. Otherwise setting this property will
		/// cause "ResultCompensation" to be chosen element.
		/// </summary>
		public ResultCompensation ResultCompensation {
			get{ return m_ResultCompensation; }
			// Setting null clears every option, not just this one, and leaves no element chosen.
			set { if (value == null)
					ClearChoice("");
				else
					ClearChoice("ResultCompensation");
				// Update the element
				if (value == null)
					m_ResultCompensation = null;
				else
					m_ResultCompensation = value;
			}
		}
		#endregion // ResultCompensation
		#region TriggerResultLink
		/// <summary>
		///  The TriggerResultLink element accessor 
		///  Will return null if the chosen element is not TriggerResultLink
		///  You can set to null to indicate that "TriggerResultLink" 
		/// is not the chosen element. Otherwise setting this property will
		/// cause "TriggerResultLink" to be chosen element.
		/// </summary>
		public TriggerResultLink TriggerResultLink {
			get{ return m_TriggerResultLink; }
			// Setting null clears every option, not just this one, and leaves no element chosen.
			set { if (value == null)
					ClearChoice("");
				else
					ClearChoice("TriggerResultLink");
				// Update the element
				if (value == null)
					m_TriggerResultLink = null;
				else
					m_TriggerResultLink = value;
			}
		}
		#endregion // TriggerResultLink
		#region ResultMultiple
		/// <summary>
		///  The ResultMultiple element accessor 
		///  Will return null if the chosen element is not ResultMultiple
		///  You can set to null to indicate that "ResultMultiple" 
		/// is not the chosen element. Otherwise setting this property will
		/// cause "ResultMultiple" to be chosen element.
		/// </summary>
		public ResultMultiple ResultMultiple {
			get{ return m_ResultMultiple; }
			// Setting null clears every option, not just this one, and leaves no element chosen.
			set { if (value == null)
					ClearChoice("");
				else
					ClearChoice("ResultMultiple");
				// Update the element
				if (value == null)
					m_ResultMultiple = null;
				else
					m_ResultMultiple = value;
			}
		}
		#endregion // ResultMultiple
		#region ChoiceSelectedElement
		/// <summary>
		/// Specifies which of the following five is the chosen element.
		///1. TriggerResultMessage
		///2. ResultError
		///3. ResultCompensation
		///4. TriggerResultLink
		///5. ResultMultiple
		///</summary>
		public string ChoiceSelectedElement{
			// Returns an empty string when no option is set.
			get { return _validElement; }
		}
		#endregion // ChoiceSelectedElement
		#endregion // Choices

		#region Attributes
		/// <summary>
		///  Collection of all the attributes not defined in the schema
		/// </summary>
		public AttributeCol AnyAttributes {
			get { return _anyAttributes; }
		}
		#endregion // attributes

		/// <summary>
		///  the namespace of the object
		/// </summary>
		public override string Namespace{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		/// <summary>
		///  returns a reference to itself
		/// </summary>
		public override XmlObjectBase GetBase(){ return this;}

		#region Info

		// Define the attributes/properties of this class
		static ParentElementInfo ms_parentElementInfo;
		protected override ParentElementInfo ClassInfo{
			get{ return ms_parentElementInfo; }
		}

		// Define the attributes/properties of the elements within this class
		static ElementInfo[] ms_elementInfo;
		protected override ElementInfo[] ClassElementInfo{
			get{ return ms_elementInfo; }
		}

		// Define the attributes/properties of the attributes within this class
		static AttributeInfo[] ms_attributeInfo;
		protected override AttributeInfo[] ClassAttributeInfo { 
			get{ return ms_attributeInfo; }
		}

		/// <summary>
		/// The parent metadata uses a Choice group, so at most one of the five children is written.
		/// The Result and Implementation attributes link their flag properties and the enum string
		/// converters by reflection, and fall back to None and WebService when the attribute is
		/// absent.
		/// </summary>
		static EndEvent(){
			
			// Metadata for complex content.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice,  XmlObjectBase.XmlElementType.Element,  "EndEvent", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

			// Element metadata
			ms_elementInfo = new ElementInfo[] {
				new ElementInfoChoiceClsOpt("TriggerResultMessage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndEvent).GetProperty("TriggerResultMessage"), XmlObjectBase.XmlElementType.Element, typeof(TriggerResultMessage)),
				new ElementInfoChoiceClsOpt("ResultError", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndEvent).GetProperty("ResultError"), XmlObjectBase.XmlElementType.Element, typeof(ResultError)),
				new ElementInfoChoiceClsOpt("ResultCompensation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndEvent).GetProperty("ResultCompensation"), XmlObjectBase.XmlElementType.Element, typeof(ResultCompensation)),
				new ElementInfoChoiceClsOpt("TriggerResultLink", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndEvent).GetProperty("TriggerResultLink"), XmlObjectBase.XmlElementType.Element, typeof(TriggerResultLink)),
				new ElementInfoChoiceClsOpt("ResultMultiple", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndEvent).GetProperty("ResultMultiple"), XmlObjectBase.XmlElementType.Element, typeof(ResultMultiple)),
			};

			// Attribute metadata
			ms_attributeInfo = new AttributeInfo[] {
				new AttributeInfoEnum("Result", "", typeof(EndEvent).GetProperty("Result"), typeof(EndEvent).GetProperty("IsValidResult"),typeof(XPDL2.Enumerations).GetMethod("EndEvent_ResultFromString"), typeof(XPDL2.Enumerations).GetMethod("EndEvent_ResultToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "None")),
				new AttributeInfoEnum("Implementation", "", typeof(EndEvent).GetProperty("Implementation"), typeof(EndEvent).GetProperty("IsValidImplementation"),typeof(XPDL2.Enumerations).GetMethod("EndEvent_ImplementationFromString"), typeof(XPDL2.Enumerations).GetMethod("EndEvent_ImplementationToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "WebService")),
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(EndEvent).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
			};
		}
		#endregion  // Info
	}
	#endregion  // Element_EndEvent
}
