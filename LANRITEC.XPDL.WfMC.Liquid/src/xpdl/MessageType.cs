/*
 * Maps the XPDL MessageType element. It carries the Id, Name, From, To and FaultName attributes,
 * foreign attributes, and an optional MessageType_Group. That group holds an optional
 * MessageType_Group_Choice and foreign elements. Each optional attribute pairs a value with an
 * IsValid flag: setting the value raises the flag, reading it while the flag is down throws, and
 * the attribute metadata names both properties. The choice class keeps at most one of
 * ActualParameters or DataMappings set and records which one in ChoiceSelectedElement, while
 * static info tables bind XML names to properties by reflection and Clone copies the whole tree.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl 
{
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using System.Xml.XPath;
using System.Reflection;


#region MessageType CLASS
public class MessageType : XmlCommonBase  {

	/// <summary>
	/// Id has no validity flag: it starts as "" and its metadata entry names no IsValid property,
	/// unlike the other four attributes.
	/// </summary>
	protected string		m_Id;

	/// <summary>
	/// Each m_IsValid flag tells whether the matching optional attribute is present; the value
	/// beside it only counts while the flag is true.
	/// </summary>
	protected bool m_IsValidName;
	protected string		m_Name;

	protected bool m_IsValidFrom;
	protected string		m_From;

	protected bool m_IsValidTo;
	protected string		m_To;

	protected bool m_IsValidFaultName;
	protected string		m_FaultName;

	protected MessageType_Group		m_MessageType_Group;

	protected AttributeCol _anyAttributes;



	public MessageType()
	{
		Init();
	}


	public MessageType(string elementName)
	{
		Init();
		// Set after Init because Init resets the element name to "MessageType".
		_elementName = elementName;
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_Id = "";
		m_Name = "";

		// All optional attributes start absent, so reading Name, From, To_ or FaultName straight
		// after construction throws LtInvalidStateException.
		m_IsValidName = false;
		m_From = "";

		m_IsValidFrom = false;
		m_To = "";

		m_IsValidTo = false;
		m_FaultName = "";

		m_IsValidFaultName = false;
		// The group is optional and stays null until it is assigned or read in.
		m_MessageType_Group = null;
		_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha" );
		_elementName = "MessageType" ;
	}

	public override object Clone()
	{
		MessageType newCls = new MessageType(_elementName);
		// Strings can be shared because .NET strings are immutable; the group and the attribute
		// list are cloned instead.
		newCls.m_Id = m_Id;
		newCls.m_Name = m_Name;

		newCls.m_IsValidName = m_IsValidName;
		newCls.m_From = m_From;

		newCls.m_IsValidFrom = m_IsValidFrom;
		newCls.m_To = m_To;

		newCls.m_IsValidTo = m_IsValidTo;
		newCls.m_FaultName = m_FaultName;

		newCls.m_IsValidFaultName = m_IsValidFaultName;
		newCls.m_MessageType_Group = null;
		if (m_MessageType_Group != null)
			newCls.m_MessageType_Group = (MessageType_Group)m_MessageType_Group.Clone();
		newCls._anyAttributes = (AttributeCol)_anyAttributes.Clone();

		return newCls;
	}


	

	protected override string TargetNamespace
	{
		get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}
		

	public  string Id
	{		
		get {return m_Id;}
		// Collapses whitespace on every set, matching the Collapse rule in the Id metadata entry.
		set {value = WhitespaceUtils.Collapse(value);
			m_Id = value;}
	}

	public  string Name
	{		
		// Reading an absent attribute throws rather than returning the empty placeholder value.
		get {if (m_IsValidName != true) 
				throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); 
				return m_Name;}
		// Name alone keeps whitespace as given (Preserve), while From, To_ and FaultName collapse
		// it. Any assignment, even "", marks the attribute present.
		set {value = WhitespaceUtils.Preserve(value);
			m_IsValidName = true;
			m_Name = value;}
	}
	public  bool IsValidName
	{
		get {return m_IsValidName;}
		// Example: with Name valid as "x", setting IsValidName to false first runs Name = "",
		// which clears the value and raises the flag, then stores false, leaving an absent
		// attribute with an empty value. Going from false to true leaves a present attribute whose
		// value is "". Assigning the current flag value changes nothing.
		set {if (value != m_IsValidName)		
				Name = "";
			m_IsValidName = value;			}
	}
		

	public  string From
	{		
		get {if (m_IsValidFrom != true) 
				throw new LtInvalidStateException("The Property From is not valid. Set FromValid = true"); 
				return m_From;}
		set {value = WhitespaceUtils.Collapse(value);
			m_IsValidFrom = true;
			m_From = value;}
	}
	public  bool IsValidFrom
	{
		get {return m_IsValidFrom;}
		// Same flag handling as IsValidName, applied to From.
		set {if (value != m_IsValidFrom)		
				From = "";
			m_IsValidFrom = value;			}
	}
		

	/// <summary>
	/// Exposed as To_, yet ms_attributeInfo maps it to the XML attribute "To", and the validity
	/// flag is IsValidTo.
	/// </summary>
	public  string To_
	{		
		get {if (m_IsValidTo != true) 
				throw new LtInvalidStateException("The Property To_ is not valid. Set To_Valid = true"); 
				return m_To;}
		set {value = WhitespaceUtils.Collapse(value);
			m_IsValidTo = true;
			m_To = value;}
	}
	public  bool IsValidTo
	{
		get {return m_IsValidTo;}
		// Same flag handling as IsValidName, applied to To_.
		set {if (value != m_IsValidTo)		
				To_ = "";
			m_IsValidTo = value;			}
	}
		

	public  string FaultName
	{		
		get {if (m_IsValidFaultName != true) 
				throw new LtInvalidStateException("The Property FaultName is not valid. Set FaultNameValid = true"); 
				return m_FaultName;}
		set {value = WhitespaceUtils.Collapse(value);
			m_IsValidFaultName = true;
			m_FaultName = value;}
	}
	public  bool IsValidFaultName
	{
		get {return m_IsValidFaultName;}
		// Same flag handling as IsValidName, applied to FaultName.
		set {if (value != m_IsValidFaultName)		
				FaultName = "";
			m_IsValidFaultName = value;			}
	}
		

	public  MessageType_Group MessageType_Group
	{
				
		get {return m_MessageType_Group;}
		set {	
			// Null is accepted and removes the optional group.
			if (value == null)
				m_MessageType_Group = null;
			else
				m_MessageType_Group = value;
		}
	}			

	public  AttributeCol AnyAttributes
	{
		get{return _anyAttributes;}
	}


	public override string Namespace
	{
		get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}

	public override XmlObjectBase GetBase()
	{
		return this;
	}



	protected override ParentElementInfo ClassInfo 
	{
		get{return ms_parentElementInfo;}
	}
	protected override ElementInfo[] ClassElementInfo
	{
		get{return ms_elementInfo;}
	}
	protected override AttributeInfo[] ClassAttributeInfo
	{
		get{return ms_attributeInfo;}
	}

	static private ParentElementInfo ms_parentElementInfo = 
		new ParentElementInfo(
		XmlElementGroupType.Sequence,
		XmlElementType.Element,
		"MessageType",
		"http://www.wfmc.org/2004/XPDL2.0alpha",
		null,
		false,
		false);
	

	/// <summary>
	/// Only one child entry exists, the optional pseudo-element group; attributes are described
	/// separately in ms_attributeInfo.
	/// </summary>
	static private ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsOpt("MessageType_Group",
										 "http://www.wfmc.org/2004/XPDL2.0alpha",
										 typeof(MessageType).GetProperty("MessageType_Group"), 
										 XmlElementType.PseudoElement,
										typeof(MessageType_Group)),
		};

	


    /// <summary>
    /// The entries for Name, From, To and FaultName pass both the value property and its IsValid
    /// property, while Id passes only its value property. Properties are found by string name, so
    /// renaming one without updating these strings breaks its mapping.
    /// </summary>
    static private AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{
			new AttributeInfoPrimitive("Id", 
							"", 
							typeof(MessageType).GetProperty("Id"), 
							Conversions.ConversionType.type_string, null,
							WhitespaceUtils.WhitespaceRule.Collapse, 
						new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),

							null),
			new AttributeInfoPrimitive("Name", 
							"", 
							typeof(MessageType).GetProperty("Name"),
							typeof(MessageType).GetProperty("IsValidName"), 
							Conversions.ConversionType.type_string, null,
							WhitespaceUtils.WhitespaceRule.Preserve, 
						new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),

							null),
			new AttributeInfoPrimitive("From", 
							"", 
							typeof(MessageType).GetProperty("From"),
							typeof(MessageType).GetProperty("IsValidFrom"), 
							Conversions.ConversionType.type_string, null,
							WhitespaceUtils.WhitespaceRule.Collapse, 
						new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),

							null),
			new AttributeInfoPrimitive("To", 
							"", 
							typeof(MessageType).GetProperty("To_"),
							typeof(MessageType).GetProperty("IsValidTo"), 
							Conversions.ConversionType.type_string, null,
							WhitespaceUtils.WhitespaceRule.Collapse, 
						new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),

							null),
			new AttributeInfoPrimitive("FaultName", 
							"", 
							typeof(MessageType).GetProperty("FaultName"),
							typeof(MessageType).GetProperty("IsValidFaultName"), 
							Conversions.ConversionType.type_string, null,
							WhitespaceUtils.WhitespaceRule.Collapse, 
						new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1),

							null),
 			new AttributeInfoAny("Any", 
										"http://www.wfmc.org/2004/XPDL2.0alpha",
										 typeof(MessageType).GetProperty("AnyAttributes"),
										 true,
										 "##other", 
										 "http://www.wfmc.org/2004/XPDL2.0alpha", 
										 null)
		};
}

#endregion


#region MessageType_Group CLASS
public class MessageType_Group : XmlCommonBase  {

	/// <summary>
	/// Optional; null means neither ActualParameters nor DataMappings is present.
	/// </summary>
	protected MessageType_Group_Choice		m_MessageType_Group_Choice;

	/// <summary>
	/// Holds foreign-namespace elements that follow the choice; Init creates it empty with bounds 0
	/// and -1.
	/// </summary>
	protected ElementCol	m_AnyElement;



	public MessageType_Group()
	{
		Init();
	}


	public MessageType_Group(string elementName)
	{
		Init();
		_elementName = elementName;
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_MessageType_Group_Choice = null;
		m_AnyElement = new ElementCol("","##other", "http://www.wfmc.org/2004/XPDL2.0alpha",0, -1);
		_elementName = "MessageType_Group" ;
	}

	public override object Clone()
	{
		MessageType_Group newCls = new MessageType_Group(_elementName);
		// Cleared first so a null source choice stays null in the copy.
		newCls.m_MessageType_Group_Choice = null;
		if (m_MessageType_Group_Choice != null)
			newCls.m_MessageType_Group_Choice = (MessageType_Group_Choice)m_MessageType_Group_Choice.Clone();
		// Clone of AnyElement collection
		foreach (Element oldCls_AnyElement in m_AnyElement)
			newCls.m_AnyElement.Add((Element)(oldCls_AnyElement.Clone()));
		return newCls;
	}


	

	protected override string TargetNamespace
	{
		get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}
		

	public  MessageType_Group_Choice MessageType_Group_Choice
	{
				
		get {return m_MessageType_Group_Choice;}
		set {	
			if (value == null)
				m_MessageType_Group_Choice = null;
			else
				m_MessageType_Group_Choice = value;
		}
	}			
	public  ElementCol AnyElement
	{
		get {return m_AnyElement;}
	}

	public override string Namespace
	{
		get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}

	public override XmlObjectBase GetBase()
	{
		return this;
	}



	protected override ParentElementInfo ClassInfo 
	{
		get{return ms_parentElementInfo;}
	}
	protected override ElementInfo[] ClassElementInfo
	{
		get{return ms_elementInfo;}
	}
	protected override AttributeInfo[] ClassAttributeInfo
	{
		get{return ms_attributeInfo;}
	}

	static private ParentElementInfo ms_parentElementInfo = 
		new ParentElementInfo(
		XmlElementGroupType.Sequence,
		XmlElementType.PseudoElement,
		"MessageType_Group",
		"http://www.wfmc.org/2004/XPDL2.0alpha",
		null,
		false,
		false);
	

	static private ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsOpt("MessageType_Group_Choice", 
										 "", 
										 typeof(MessageType_Group).GetProperty("MessageType_Group_Choice"), 
										 XmlElementType.PseudoElement,
										typeof(MessageType_Group_Choice)),
			new ElementInfoSeqUntpdCol("AnyElement", 
										 "",
										 typeof(MessageType_Group).GetProperty("AnyElement")),
		};

	


    static private AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{
 		};
}

#endregion


#region MessageType_Group_Choice CLASS
public class MessageType_Group_Choice : XmlCommonBase  {
	/// <summary>
	/// Holds the name of the branch currently set, or "" when none; it is read through
	/// ChoiceSelectedElement.
	/// </summary>
	protected string _validElement;

	protected ActualParameters		m_ActualParameters;

	protected DataMappings		m_DataMappings;



	public MessageType_Group_Choice()
	{
		Init();
	}


	public MessageType_Group_Choice(string elementName)
	{
		Init();
		_elementName = elementName;
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_ActualParameters = null;
		m_DataMappings = null;
			 _elementName = "MessageType_Group_Choice";
			 _validElement = "";
	}	
	
	/// <summary>
	/// Every branch setter calls this before assigning. It clears both branches so at most one is
	/// ever non-null, then records selectedElement as the active branch.
	/// </summary>
	protected void ClearChoice(string selectedElement)
	{
		m_ActualParameters = null;
		m_DataMappings = null;
		 _validElement = selectedElement;
	}	

	public override object Clone()
	{
		MessageType_Group_Choice newCls = new MessageType_Group_Choice(_elementName);
		newCls.m_ActualParameters = null;
		if (m_ActualParameters != null)
			newCls.m_ActualParameters = (ActualParameters)m_ActualParameters.Clone();
		newCls.m_DataMappings = null;
		if (m_DataMappings != null)
			newCls.m_DataMappings = (DataMappings)m_DataMappings.Clone();
			// Copied as is so the clone reports the same selected branch as the source.
			newCls._validElement = _validElement;
		return newCls;
	}


	

	protected override string TargetNamespace
	{
		get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}
		
	
	public  ActualParameters ActualParameters
	{
		get {return m_ActualParameters;}
		set {
			// Example: with DataMappings set, assigning a value to ActualParameters nulls
			// DataMappings and makes ChoiceSelectedElement "ActualParameters". Assigning null
			// clears both branches and sets the selection to "".
			ClearChoice((value == null) ? "" : "ActualParameters");	
			if (value == null)
				m_ActualParameters = null;
			else
				m_ActualParameters = value;
		}
	}
	

	public  DataMappings DataMappings
	{
		get {return m_DataMappings;}
		set {
			// Same clearing as ActualParameters, so assigning null here also drops an
			// ActualParameters value that was set.
			ClearChoice((value == null) ? "" : "DataMappings");	
			if (value == null)
				m_DataMappings = null;
			else
				m_DataMappings = value;
		}
	}
	

	public string ChoiceSelectedElement
	{
		get{return _validElement;}
	}


	public override string Namespace
	{
		get{return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}

	public override XmlObjectBase GetBase()
	{
		return this;
	}



	protected override ParentElementInfo ClassInfo 
	{
		get{return ms_parentElementInfo;}
	}
	protected override ElementInfo[] ClassElementInfo
	{
		get{return ms_elementInfo;}
	}
	protected override AttributeInfo[] ClassAttributeInfo
	{
		get{return ms_attributeInfo;}
	}

	/// <summary>
	/// Declared as a Choice group, so the two entries in ms_elementInfo are alternatives rather
	/// than a sequence.
	/// </summary>
	static private ParentElementInfo ms_parentElementInfo = 
		new ParentElementInfo(
		XmlElementGroupType.Choice,
		XmlElementType.PseudoElement,
		"MessageType_Group_Choice",
		"http://www.wfmc.org/2004/XPDL2.0alpha",
		null,
		false,
		false);
	

	static private ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoChoiceClsOpt("ActualParameters", 
										 "http://www.wfmc.org/2004/XPDL2.0alpha",
										 typeof(MessageType_Group_Choice).GetProperty("ActualParameters"), 
										 XmlElementType.Element,
										typeof(ActualParameters)),
			new ElementInfoChoiceClsOpt("DataMappings", 
										 "http://www.wfmc.org/2004/XPDL2.0alpha",
										 typeof(MessageType_Group_Choice).GetProperty("DataMappings"), 
										 XmlElementType.Element,
										typeof(DataMappings)),
		};

	


    static private AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{
 		};
}

#endregion

}
