/*
 * Four classes map XPDL trigger elements in the XPDL 2.0 alpha namespace onto objects derived from
 * XmlCommonBase. Each class keeps its child objects, string values and wildcard content in
 * protected fields and exposes them through properties. A static constructor builds per-class
 * metadata tables that bind XML names to those properties by reflection, and the ClassInfo,
 * ClassElementInfo and ClassAttributeInfo overrides hand these tables to the base class.
 * Construction always runs Init first and only then applies any caller-supplied element name.
 * Clone builds a fresh instance and deep-copies each child, so the copy shares no child objects
 * with the source.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using System.Reflection;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {

/// <summary>
/// Models an element whose typed children are TriggerResultMessage, TriggerTimer, ResultError,
/// ResultCompensation, TriggerRule and TriggerResultLink, in that sequence. Any of them may be
/// null, and elements and attributes from other namespaces can sit beside them.
/// </summary>
public class TriggerIntermediateMultiple :XmlCommonBase
{
/*
	Generate a default constructor. This way a derived class can just pass
	the element name to its base constructor without having to then call Init().
*/
public TriggerIntermediateMultiple() {
// Init also sets the element name, so an instance built this way is named
// "TriggerIntermediateMultiple".
Init();
}

public TriggerIntermediateMultiple(string elementName) {
	// Init must run before the assignment below, because Init writes the default element name and
	// would otherwise overwrite the name passed in.
	Init();
	_elementName = elementName;
}

/// <summary>
/// Puts every field back to a known state: typed children become null, and the two wildcard
/// collections are replaced with new empty ones, so nothing is kept from an earlier state.
/// </summary>
protected override void Init() {
		Registration.iRegistrationIndicator = 0;
	m_TriggerResultMessage = null;
	m_TriggerTimer = null;
	m_ResultError = null;
	m_ResultCompensation = null;
	m_TriggerRule = null;
	m_TriggerResultLink = null;
	// "##other" is the XML Schema wildcard for any namespace other than the target namespace, so
	// this collection takes foreign elements only.
	m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
	// Collects attributes from namespaces other than the target namespace, using the same wildcard
	// as the element collection.
	_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
	_elementName = "TriggerIntermediateMultiple";
}

public override object Clone(){
	// Going through the name-taking constructor keeps a custom element name and gives the copy its
	// own empty collections from Init, which the loop below fills.
	TriggerIntermediateMultiple c=new TriggerIntermediateMultiple(_elementName);

	c.m_TriggerResultMessage = null;
	// Each child is cloned only when present, so a null child stays null in the copy and no child
	// object is shared between the two instances.
	if(m_TriggerResultMessage != null) c.m_TriggerResultMessage = (TriggerResultMessage) m_TriggerResultMessage.Clone();
	c.m_TriggerTimer = null;
	if(m_TriggerTimer != null) c.m_TriggerTimer = (TriggerTimer) m_TriggerTimer.Clone();
	c.m_ResultError = null;
	if(m_ResultError != null) c.m_ResultError = (ResultError) m_ResultError.Clone();
	c.m_ResultCompensation = null;
	if(m_ResultCompensation != null) c.m_ResultCompensation = (ResultCompensation) m_ResultCompensation.Clone();
	c.m_TriggerRule = null;
	if(m_TriggerRule != null) c.m_TriggerRule = (TriggerRule) m_TriggerRule.Clone();
	c.m_TriggerResultLink = null;
	if(m_TriggerResultLink != null) c.m_TriggerResultLink = (TriggerResultLink) m_TriggerResultLink.Clone();
	// Fills the copy's collection element by element with clones, so the order is preserved and
	// changes to one instance's wildcard content never show up in the other.
	foreach(Element e in m_AnyElement) {
		c.m_AnyElement.Add((Element)e.Clone());
	}
	// Replaces the empty attribute collection that Init created for the copy with a clone of this
	// instance's collection.
	c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
	return c;
}
	
	/// <summary>
	/// Returns the same URI as Namespace and as the metadata tables; all of these must change
	/// together.
	/// </summary>
	protected override string TargetNamespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}
	public TriggerResultMessage TriggerResultMessage {
		get { return m_TriggerResultMessage; }
		// Both branches store the given reference as it is, without copying it. Assigning null
		// removes the optional child, and the caller keeps sharing the object it passed in.
		set { if(value == null) m_TriggerResultMessage = null; else m_TriggerResultMessage = value; }
	}
	public TriggerTimer TriggerTimer {
		get { return m_TriggerTimer; }
		set { if(value == null) m_TriggerTimer = null; else m_TriggerTimer = value; }
	}
	public ResultError ResultError {
		get { return m_ResultError; }
		set { if(value == null) m_ResultError = null; else m_ResultError = value; }
	}
	public ResultCompensation ResultCompensation {
		get { return m_ResultCompensation; }
		set { if(value == null) m_ResultCompensation = null; else m_ResultCompensation = value; }
	}
	public TriggerRule TriggerRule {
		get { return m_TriggerRule; }
		set { if(value == null) m_TriggerRule = null; else m_TriggerRule = value; }
	}
	public TriggerResultLink TriggerResultLink {
		get { return m_TriggerResultLink; }
		set { if(value == null) m_TriggerResultLink = null; else m_TriggerResultLink = value; }
	}
	
	/// <summary>
	/// The property is read-only, so callers add or remove wildcard elements in the collection but
	/// cannot replace it. The metadata finds it by its name.
	/// </summary>
	public ElementCol AnyElement {
		get { return m_AnyElement; }
	}

	public AttributeCol AnyAttributes
	{
		get { return _anyAttributes; }
	}
	
	public override string Namespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}

	/// <summary>
	/// Returns the instance itself as its XmlObjectBase view.
	/// </summary>
	public override XmlObjectBase GetBase() {
		return this;
	}
	#region INTERNAL XML CODE. *** DO NOT MODIFY OR REMOVE ***
	/// <summary>
	/// The fields are protected, and Clone writes them directly without going through the property
	/// setters.
	/// </summary>
	protected TriggerResultMessage m_TriggerResultMessage;
	protected TriggerTimer m_TriggerTimer;
	protected ResultError m_ResultError;
	protected ResultCompensation m_ResultCompensation;
	protected TriggerRule m_TriggerRule;
	protected TriggerResultLink m_TriggerResultLink;
	protected ElementCol m_AnyElement;
	protected AttributeCol _anyAttributes;

	/// <summary>
	/// Static tables are shared by every instance of the class and are filled once, in the static
	/// constructor.
	/// </summary>
	private static ParentElementInfo ms_parentElementInfo;

	private static ElementInfo[] ms_elementInfo;

	private static AttributeInfo[]	ms_attributeInfo;

	// ClassInfo
	protected override ParentElementInfo ClassInfo {
		get { return ms_parentElementInfo; }
	}
	// ClassElementInfo
	protected override ElementInfo[] ClassElementInfo {
		get { return ms_elementInfo; }
	}
	// ClassAttributeInfo
	protected override AttributeInfo[] ClassAttributeInfo {
		get { return ms_attributeInfo; }
	}

	/// <summary>
	/// Any property renamed without changing the matching GetProperty string leaves a null
	/// PropertyInfo in the table, because Type.GetProperty returns null when it finds no match.
	/// </summary>
	static TriggerIntermediateMultiple() {
// Describes the element itself: its children form a sequence under the name
// "TriggerIntermediateMultiple" in the XPDL 2.0 alpha namespace.
ms_parentElementInfo = new ParentElementInfo(
 XmlObjectBase.XmlElementGroupType.Sequence
, XmlObjectBase.XmlElementType.Element
, "TriggerIntermediateMultiple"
, "http://www.wfmc.org/2004/XPDL2.0alpha"
, (PropertyInfo)null 
, true
, false);
// The order of the entries matches the order of the sequence. Each typed entry pairs an element
// name with its property and child type. The last entry binds AnyElement with an empty name for
// the wildcard content.
ms_elementInfo = new ElementInfo[]{
 new ElementInfoSeqClsOpt("TriggerResultMessage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("TriggerResultMessage"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage)), new ElementInfoSeqClsOpt("TriggerTimer", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("TriggerTimer"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerTimer)), new ElementInfoSeqClsOpt("ResultError", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("ResultError"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ResultError)), new ElementInfoSeqClsOpt("ResultCompensation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("ResultCompensation"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.ResultCompensation)), new ElementInfoSeqClsOpt("TriggerRule", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("TriggerRule"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerRule)), new ElementInfoSeqClsOpt("TriggerResultLink", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("TriggerResultLink"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink)), new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("AnyElement"))}

;
// The only attribute entry is the wildcard, bound to AnyAttributes and restricted with "##other"
// to foreign namespaces.
ms_attributeInfo = new AttributeInfo[]{
 new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerIntermediateMultiple).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", (string)null)}
;
	}
	#endregion
}

/// <summary>
/// Same layout as TriggerIntermediateMultiple but with four typed children: TriggerResultMessage,
/// TriggerTimer, TriggerRule and TriggerResultLink. It has no ResultError or ResultCompensation.
/// </summary>
public class TriggerMultiple :XmlCommonBase
{
/*
	Generate a default constructor. This way a derived class can just pass
	the element name to its base constructor without having to then call Init().
*/
public TriggerMultiple() {
Init();
}

public TriggerMultiple(string elementName) {
	// Applies the caller's name after Init so that it replaces the default "TriggerMultiple".
	Init();
	_elementName = elementName;
}

/// <summary>
/// Resets the four typed children to null and creates new empty wildcard collections.
/// </summary>
protected override void Init() {
		Registration.iRegistrationIndicator = 0;
	m_TriggerResultMessage = null;
	m_TriggerTimer = null;
	m_TriggerRule = null;
	m_TriggerResultLink = null;
	m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
	_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
	_elementName = "TriggerMultiple";
}

public override object Clone(){
	// Uses the caller-named constructor so the copy keeps this instance's element name and starts
	// with empty collections of its own.
	TriggerMultiple c=new TriggerMultiple(_elementName);

	c.m_TriggerResultMessage = null;
	// Copies each child only when present, so the source and the copy never share a child object.
	if(m_TriggerResultMessage != null) c.m_TriggerResultMessage = (TriggerResultMessage) m_TriggerResultMessage.Clone();
	c.m_TriggerTimer = null;
	if(m_TriggerTimer != null) c.m_TriggerTimer = (TriggerTimer) m_TriggerTimer.Clone();
	c.m_TriggerRule = null;
	if(m_TriggerRule != null) c.m_TriggerRule = (TriggerRule) m_TriggerRule.Clone();
	c.m_TriggerResultLink = null;
	if(m_TriggerResultLink != null) c.m_TriggerResultLink = (TriggerResultLink) m_TriggerResultLink.Clone();
	// Deep-copies each wildcard element, keeping their order, into the empty collection that Init
	// gave the copy.
	foreach(Element e in m_AnyElement) {
		c.m_AnyElement.Add((Element)e.Clone());
	}
	c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
	return c;
}
	
	protected override string TargetNamespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}
	public TriggerResultMessage TriggerResultMessage {
		get { return m_TriggerResultMessage; }
		// Stores the reference as given. Null clears the optional child, and no copy is made.
		set { if(value == null) m_TriggerResultMessage = null; else m_TriggerResultMessage = value; }
	}
	public TriggerTimer TriggerTimer {
		get { return m_TriggerTimer; }
		set { if(value == null) m_TriggerTimer = null; else m_TriggerTimer = value; }
	}
	public TriggerRule TriggerRule {
		get { return m_TriggerRule; }
		set { if(value == null) m_TriggerRule = null; else m_TriggerRule = value; }
	}
	public TriggerResultLink TriggerResultLink {
		get { return m_TriggerResultLink; }
		set { if(value == null) m_TriggerResultLink = null; else m_TriggerResultLink = value; }
	}
	
	/// <summary>
	/// Exposes the wildcard collection read-only, so its contents can change but the collection
	/// object stays the same.
	/// </summary>
	public ElementCol AnyElement {
		get { return m_AnyElement; }
	}

	public AttributeCol AnyAttributes
	{
		get { return _anyAttributes; }
	}
	
	public override string Namespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}

	public override XmlObjectBase GetBase() {
		return this;
	}
	#region INTERNAL XML CODE. *** DO NOT MODIFY OR REMOVE ***
	protected TriggerResultMessage m_TriggerResultMessage;
	protected TriggerTimer m_TriggerTimer;
	protected TriggerRule m_TriggerRule;
	protected TriggerResultLink m_TriggerResultLink;
	protected ElementCol m_AnyElement;
	protected AttributeCol _anyAttributes;

	private static ParentElementInfo ms_parentElementInfo;

	private static ElementInfo[] ms_elementInfo;

	private static AttributeInfo[]	ms_attributeInfo;

	// ClassInfo
	protected override ParentElementInfo ClassInfo {
		get { return ms_parentElementInfo; }
	}
	// ClassElementInfo
	protected override ElementInfo[] ClassElementInfo {
		get { return ms_elementInfo; }
	}
	// ClassAttributeInfo
	protected override AttributeInfo[] ClassAttributeInfo {
		get { return ms_attributeInfo; }
	}

	/// <summary>
	/// Fills the static tables once per type. The property-name strings must match the property
	/// names exactly, or the lookups return null.
	/// </summary>
	static TriggerMultiple() {
ms_parentElementInfo = new ParentElementInfo(
 XmlObjectBase.XmlElementGroupType.Sequence
, XmlObjectBase.XmlElementType.Element
, "TriggerMultiple"
, "http://www.wfmc.org/2004/XPDL2.0alpha"
, (PropertyInfo)null 
, true
, false);
// Lists the four typed children in sequence order, followed by the unnamed wildcard entry for
// AnyElement.
ms_elementInfo = new ElementInfo[]{
 new ElementInfoSeqClsOpt("TriggerResultMessage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple).GetProperty("TriggerResultMessage"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage)), new ElementInfoSeqClsOpt("TriggerTimer", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple).GetProperty("TriggerTimer"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerTimer)), new ElementInfoSeqClsOpt("TriggerRule", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple).GetProperty("TriggerRule"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerRule)), new ElementInfoSeqClsOpt("TriggerResultLink", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple).GetProperty("TriggerResultLink"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink)), new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple).GetProperty("AnyElement"))}

;
// Accepts any attribute from a namespace other than the target namespace and stores it in
// AnyAttributes.
ms_attributeInfo = new AttributeInfo[]{
 new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerMultiple).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", (string)null)}
;
	}
	#endregion

}

/// <summary>
/// Models an element with two string attributes, LinkId and ProcessRef, and no typed child
/// elements. Only wildcard elements and attributes may appear inside it or on it.
/// </summary>
public class TriggerResultLink :XmlCommonBase
{
/*
	Generate a default constructor. This way a derived class can just pass
	the element name to its base constructor without having to then call Init().
*/
public TriggerResultLink() {
Init();
}

public TriggerResultLink(string elementName) {
	Init();
	_elementName = elementName;
}

protected override void Init() {
		Registration.iRegistrationIndicator = 0;
	// Both strings start empty rather than null, so reading them on a new instance gives an empty
	// string.
	m_LinkId = "";
	m_ProcessRef = "";
	m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
	_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
	_elementName = "TriggerResultLink";
}

public override object Clone(){
	// The constructor call keeps the element name and gives the copy fresh, empty wildcard
	// collections.
	TriggerResultLink c=new TriggerResultLink(_elementName);

	// The strings are copied by reference, which is enough because .NET strings are immutable.
	c.m_LinkId = m_LinkId;
	c.m_ProcessRef = m_ProcessRef;
	// Clones each wildcard element into the copy's collection, keeping their order.
	foreach(Element e in m_AnyElement) {
		c.m_AnyElement.Add((Element)e.Clone());
	}
	c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
	return c;
}
	
	protected override string TargetNamespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}
	/// <summary>
	/// The setter applies the XML Schema collapse rule, the same rule declared for this attribute
	/// in ms_attributeInfo. For example, "  P1\t  x " is stored as "P1 x".
	/// </summary>
	public string LinkId {
		get { return m_LinkId; }
		set {
			value = WhitespaceUtils.Collapse(value);
			m_LinkId = value;
		}
	}
	/// <summary>
	/// Normalized the same way as LinkId, so whitespace differences in the input do not survive
	/// into the stored value.
	/// </summary>
	public string ProcessRef {
		get { return m_ProcessRef; }
		set {
			value = WhitespaceUtils.Collapse(value);
			m_ProcessRef = value;
		}
	}
	
	public ElementCol AnyElement {
		get { return m_AnyElement; }
	}

	public AttributeCol AnyAttributes
	{
		get { return _anyAttributes; }
	}
	
	public override string Namespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}

	public override XmlObjectBase GetBase() {
		return this;
	}
	#region INTERNAL XML CODE. *** DO NOT MODIFY OR REMOVE ***
	protected string m_LinkId;
	protected string m_ProcessRef;
	protected ElementCol m_AnyElement;
	protected AttributeCol _anyAttributes;

	private static ParentElementInfo ms_parentElementInfo;

	private static ElementInfo[] ms_elementInfo;

	private static AttributeInfo[]	ms_attributeInfo;

	// ClassInfo
	protected override ParentElementInfo ClassInfo {
		get { return ms_parentElementInfo; }
	}
	// ClassElementInfo
	protected override ElementInfo[] ClassElementInfo {
		get { return ms_elementInfo; }
	}
	// ClassAttributeInfo
	protected override AttributeInfo[] ClassAttributeInfo {
		get { return ms_attributeInfo; }
	}

	static TriggerResultLink() {
ms_parentElementInfo = new ParentElementInfo(
 XmlObjectBase.XmlElementGroupType.Sequence
, XmlObjectBase.XmlElementType.Element
, "TriggerResultLink"
, "http://www.wfmc.org/2004/XPDL2.0alpha"
, (PropertyInfo)null 
, true
, false);
// The only element entry is the wildcard. All real data of this element is carried in attributes.
ms_elementInfo = new ElementInfo[]{
 new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink).GetProperty("AnyElement"))}

;
// LinkId and ProcessRef are declared in no namespace, as plain strings under the Collapse
// whitespace rule, followed by a wildcard entry for attributes from foreign namespaces.
ms_attributeInfo = new AttributeInfo[]{
 new AttributeInfoPrimitive("LinkId", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink).GetProperty("LinkId"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, (string)null
, WhitespaceUtils.WhitespaceRule.Collapse
, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), (string)null), new AttributeInfoPrimitive("ProcessRef", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink).GetProperty("ProcessRef"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, (string)null
, WhitespaceUtils.WhitespaceRule.Collapse
, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), (string)null), new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultLink).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", (string)null)}
;
	}
	#endregion

}

/// <summary>
/// Models an element with a required Message child of type MessageType, an optional
/// WebServiceOperation child, and wildcard content.
/// </summary>
public class TriggerResultMessage :XmlCommonBase
{
/*
	Generate a default constructor. This way a derived class can just pass
	the element name to its base constructor without having to then call Init().
*/
public TriggerResultMessage() {
Init();
}

public TriggerResultMessage(string elementName) {
	Init();
	_elementName = elementName;
}

protected override void Init() {
		Registration.iRegistrationIndicator = 0;
	// Unlike the other children, Message is created in Init with the element name "Message", so a
	// new instance always has one before any setter is called.
	m_Message = new MessageType ("Message");
	m_WebServiceOperation = null;
	m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
	_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
	_elementName = "TriggerResultMessage";
}

/// <summary>
/// Message is cloned only when non-null, the same pattern used for the optional
/// WebServiceOperation.
/// </summary>
public override object Clone(){
	TriggerResultMessage c=new TriggerResultMessage(_elementName);

	c.m_Message = null;
	// A deep copy of the message means later edits to the original's message do not reach the
	// clone.
	if(m_Message != null) c.m_Message = (MessageType) m_Message.Clone();
	c.m_WebServiceOperation = null;
	if(m_WebServiceOperation != null) c.m_WebServiceOperation = (WebServiceOperation) m_WebServiceOperation.Clone();
	foreach(Element e in m_AnyElement) {
		c.m_AnyElement.Add((Element)e.Clone());
	}
	c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
	return c;
}
	
	protected override string TargetNamespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}
	public MessageType Message {
		get { return m_Message; }
		// The value goes to Throw_IfPropertyIsNull first. A non-null value is then passed to
		// SetElementName with "Message", the same name Init gives the default child, and only
		// after that is it stored.
		set {
			Throw_IfPropertyIsNull(value,"Message");
			if(value != null) SetElementName(value,"Message");
			m_Message = value;
		}
	}
	public WebServiceOperation WebServiceOperation {
		get { return m_WebServiceOperation; }
		// Stores the reference as given. Null removes the optional operation.
		set { if(value == null) m_WebServiceOperation = null; else m_WebServiceOperation = value; }
	}
	
	public ElementCol AnyElement {
		get { return m_AnyElement; }
	}

	public AttributeCol AnyAttributes
	{
		get { return _anyAttributes; }
	}
	
	public override string Namespace {
		get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
	}

	public override XmlObjectBase GetBase() {
		return this;
	}
	#region INTERNAL XML CODE. *** DO NOT MODIFY OR REMOVE ***
	protected MessageType m_Message;
	protected WebServiceOperation m_WebServiceOperation;
	protected ElementCol m_AnyElement;
	protected AttributeCol _anyAttributes;

	private static ParentElementInfo ms_parentElementInfo;

	private static ElementInfo[] ms_elementInfo;

	private static AttributeInfo[]	ms_attributeInfo;

	// ClassInfo
	protected override ParentElementInfo ClassInfo {
		get { return ms_parentElementInfo; }
	}
	// ClassElementInfo
	protected override ElementInfo[] ClassElementInfo {
		get { return ms_elementInfo; }
	}
	// ClassAttributeInfo
	protected override AttributeInfo[] ClassAttributeInfo {
		get { return ms_attributeInfo; }
	}

	/// <summary>
	/// Builds this class's tables once, with Message listed before WebServiceOperation and the
	/// wildcard entry last, in sequence order.
	/// </summary>
	static TriggerResultMessage() {
ms_parentElementInfo = new ParentElementInfo(
 XmlObjectBase.XmlElementGroupType.Sequence
, XmlObjectBase.XmlElementType.Element
, "TriggerResultMessage"
, "http://www.wfmc.org/2004/XPDL2.0alpha"
, (PropertyInfo)null 
, true
, false);
// Message uses the ElementInfoSeqClsMnd entry type, unlike the ElementInfoSeqClsOpt entries used
// for the nullable children. WebServiceOperation and the unnamed AnyElement wildcard follow it.
ms_elementInfo = new ElementInfo[]{
 new ElementInfoSeqClsMnd("Message", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage).GetProperty("Message"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.MessageType), false), new ElementInfoSeqClsOpt("WebServiceOperation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage).GetProperty("WebServiceOperation"), XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.WebServiceOperation)), new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage).GetProperty("AnyElement"))}

;
// A single wildcard entry sends attributes from other namespaces to AnyAttributes.
ms_attributeInfo = new AttributeInfo[]{
 new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.TriggerResultMessage).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", (string)null)}
;
	}
	#endregion

}
}
