/*
 * Maps the XPDL MessageFlows element to objects for the LtXmlLib5 serializer. MessageFlows is the
 * real element and owns a list of MessageFlows_Group pseudo-elements. Each group holds one
 * mandatory MessageFlow plus foreign-namespace elements. Static ParentElementInfo, ElementInfo and
 * AttributeInfo tables describe each class's XML shape, bind to public properties by name through
 * reflection, and are exposed to the base class through ClassInfo, ClassElementInfo and
 * ClassAttributeInfo. When reading, MessageFlows_GroupCol builds groups from consecutive children
 * until one consumes nothing. When writing, it checks the count and writes each group in order.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl 
{
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;
using System.Xml.XPath;
using System.Reflection;


#region MessageFlows Root Class
public class MessageFlows : XmlCommonBase  {

	/// <summary>
	/// Created in Init with element name "MessageFlows_Group", an empty target namespace and bounds
	/// 0 and -1, and never replaced, so the MessageFlows_Group getter does not return null.
	/// </summary>
	protected MessageFlows_GroupCol			m_MessageFlows_Group;

	/// <summary>
	/// Holds attributes from namespaces other than the XPDL one; the "Any" entry in
	/// ms_attributeInfo reaches it through the AnyAttributes property.
	/// </summary>
	protected AttributeCol _anyAttributes;



	public MessageFlows()
	{
		Init();
	}


	public MessageFlows(string elementName)
	{
		Init();
		// Set after Init because Init resets the element name to "MessageFlows".
		_elementName = elementName;
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_MessageFlows_Group = new MessageFlows_GroupCol("MessageFlows_Group", "", 0, -1);
		_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha" );
		_elementName = "MessageFlows" ;
	}

	public override object Clone()
	{
		// Each group is cloned into the new object's own empty collection, so the copy shares no
		// group objects with this one.
		MessageFlows newCls = new MessageFlows(_elementName);
		// Clone of MessageFlows_Group collection
		foreach (MessageFlows_Group oldCls_MessageFlows_Group in m_MessageFlows_Group)
			newCls.m_MessageFlows_Group.Add((MessageFlows_Group)(oldCls_MessageFlows_Group.Clone()));

		newCls._anyAttributes = (AttributeCol)_anyAttributes.Clone();

		return newCls;
	}


	

	protected override string TargetNamespace
	{
		get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}
		

	public  MessageFlows_GroupCol MessageFlows_Group
	{
		get {return m_MessageFlows_Group;}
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
		"MessageFlows",
		"http://www.wfmc.org/2004/XPDL2.0alpha",
		null,
		false,
		false);
	

	/// <summary>
	/// The string passed to GetProperty must match a public property of this class; if the property
	/// is renamed, reflection returns null and the mapping is lost.
	/// </summary>
	static private ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsCol("MessageFlows_Group", "", 
					typeof(MessageFlows).GetProperty("MessageFlows_Group"), 
					XmlElementType.PseudoElement),
		};

	


    static private AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{
 			new AttributeInfoAny("Any", 
										"http://www.wfmc.org/2004/XPDL2.0alpha",
										 typeof(MessageFlows).GetProperty("AnyAttributes"),
										 true,
										 "##other", 
										 "http://www.wfmc.org/2004/XPDL2.0alpha", 
										 null)
		};
}

#endregion


#region MessageFlows_Group CLASS
public class MessageFlows_Group : XmlCommonBase  {

	/// <summary>
	/// Init creates this child and the setter refuses null, matching the mandatory entry in
	/// ms_elementInfo.
	/// </summary>
	protected MessageFlow		m_MessageFlow;

	protected ElementCol	m_AnyElement;



	public MessageFlows_Group()
	{
		Init();
	}


	public MessageFlows_Group(string elementName)
	{
		Init();
		// Set after Init because Init resets the element name to "MessageFlows_Group".
		_elementName = elementName;
	}

	protected override void Init()
	{
		Registration.iRegistrationIndicator = 0;
		m_MessageFlow = new MessageFlow("MessageFlow");
		m_AnyElement = new ElementCol("","##other", "http://www.wfmc.org/2004/XPDL2.0alpha",0, -1);
		_elementName = "MessageFlows_Group" ;
	}

	public override object Clone()
	{
		MessageFlows_Group newCls = new MessageFlows_Group(_elementName);
		// Reset first so the copy holds null, not the fresh MessageFlow its constructor made, when
		// this one is null.
		newCls.m_MessageFlow = null;
		if (m_MessageFlow != null)
			newCls.m_MessageFlow = (MessageFlow)m_MessageFlow.Clone();
		// Clone of AnyElement collection
		foreach (Element oldCls_AnyElement in m_AnyElement)
			newCls.m_AnyElement.Add((Element)(oldCls_AnyElement.Clone()));
		return newCls;
	}


	

	protected override string TargetNamespace
	{
		get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
	}
		

	public  MessageFlow MessageFlow
	{
				
		get {return m_MessageFlow;}
		set {
			// Refuses null so the mandatory MessageFlow child cannot be removed through the
			// property.
			Throw_IfPropertyIsNull(value, "MessageFlow");
			m_MessageFlow = value;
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
		"MessageFlows_Group",
		"http://www.wfmc.org/2004/XPDL2.0alpha",
		null,
		false,
		false);
	

	/// <summary>
	/// As a Sequence, MessageFlow comes first and any number of foreign-namespace elements follow
	/// it.
	/// </summary>
	static private ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsMnd("MessageFlow",
										 "http://www.wfmc.org/2004/XPDL2.0alpha", 
										 typeof(MessageFlows_Group).GetProperty("MessageFlow"), 
										 XmlElementType.Element ,
										 typeof(MessageFlow),
										 false),
			new ElementInfoSeqUntpdCol("AnyElement", 
										 "",
										 typeof(MessageFlows_Group).GetProperty("AnyElement")),
		};

	


    static private AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
		{
 		};
}

#endregion
#region MessageFlows_GroupCol COLLECTION CLASS

public class MessageFlows_GroupCol : XmlCollectionCommonBase  
{	

	protected string _targetNamespace;

	/// <summary>
	/// Internal so only owning classes create the list and choose its bounds. ValidateCount checks
	/// _minOccurs and _maxOccurs when the list is written.
	/// </summary>
	internal MessageFlows_GroupCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
	{
		_targetNamespace = targetNamespace;
		_elementName = elementName;
		_minOccurs = minOccurs;
		_maxOccurs = maxOccurs;
	}

	public  MessageFlows_Group Add(MessageFlows_Group newCls)
	{
		Add((object)newCls);
		return newCls;
	}
	public  MessageFlows_Group Add()
	{
		MessageFlows_Group newCls;
		newCls = new MessageFlows_Group(_elementName);
		Add((object)newCls);
		return newCls;
	}

	public  void Insert(int index, MessageFlows_Group obj)
	{
		// Inserts straight into the underlying list at index, while both Add overloads go through
		// the base Add(object).
		this._coll.Insert(index, obj);
	}
	public new MessageFlows_Group this[int index]
	{
		get{return (MessageFlows_Group)_coll[index];}
	}

	public override object Clone()
	{
		// Copies the name, namespace and bounds, then deep-clones every item in order.
		MessageFlows_GroupCol newColl = new MessageFlows_GroupCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
		foreach(MessageFlows_Group cls in _coll)
			newColl.Add((MessageFlows_Group)(cls.Clone()));
		return newColl;
	}

	protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
	{
		// The count is checked before any item of this list is written.
		ValidateCount(context);
		foreach(MessageFlows_Group cls in _coll)
			base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
	}

	protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
	{
		// Each pass parses one new group starting at xmlChild; the base FromXml returns the
		// element after the ones it consumed.
		while(xmlChild != null)
		{
			MessageFlows_Group newCls = new MessageFlows_Group(_elementName);
			XmlElement next = FromXml(newCls.GetBase(), xmlParent, xmlChild, context);
			// If no element was consumed, the current child belongs to something else, so the
			// unused group is dropped and the loop ends instead of spinning. Example: if two
			// passes each consume elements and the third consumes none, two groups are added and
			// the third child is returned.
			if (next == xmlChild)
			{
				break;
			}
			Add(newCls);
			xmlChild = next;
		}
		// The parent resumes reading from the first child no group accepted, or gets null when
		// every child was used.
		return xmlChild;
	}

	protected override string TargetNamespace
	{
		get {return _targetNamespace;}
	}
	public override string Namespace
	{
		get {return _targetNamespace;}
	}
}



#endregion

}
