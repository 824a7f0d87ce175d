/*
 * Maps four XPDL 2.0alpha elements onto objects: TransitionRefs, Transitions and
 * TransitionRestrictions each hold a typed list of child elements, and TransitionRestriction holds
 * an optional Join and Split. Each class also keeps wildcard elements and attributes from other
 * namespaces. Every class builds empty members in Init and exposes them through properties. It
 * also describes them in static metadata tables that the base class reads through ClassInfo,
 * ClassElementInfo and ClassAttributeInfo, finding each member by property name.
 * TransitionRestrictionCol reads and writes the repeated TransitionRestriction children itself,
 * consuming matching siblings and handing back the first one that does not match.
 */
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
	/// <summary>
	/// Container for a run of TransitionRef children followed by any elements from other
	/// namespaces; both lists start empty and accept zero or more entries.
	/// </summary>
	public class TransitionRefs: XmlCommonBase {
protected TransitionRefCol m_TransitionRef;
protected ElementCol m_AnyElement;
protected AttributeCol _anyAttributes;
/// <summary>
/// Filled once by the static constructor and shared by all instances; the Class*Info properties
/// below return these tables.
/// </summary>
private static ParentElementInfo ms_parentElementInfo;
private static ElementInfo[] ms_elementInfo;
private static AttributeInfo[] ms_attributeInfo;
/// <summary>
/// Copied into the shared XPDL2.Registration.iRegistrationIndicator each time an instance of this
/// class is initialised.
/// </summary>
private const int ms_iRegistrationIndicator = 0;
public TransitionRefs(): base() {Init();}
/// <summary>
/// Init must run first because it resets _elementName to the default; the given name then replaces
/// it, so the same class can be written under another element name.
/// </summary>
public TransitionRefs(string elementName) {
Init();
_elementName=elementName;
}
protected override void Init() {
XPDL2.Registration.iRegistrationIndicator = ms_iRegistrationIndicator;
m_TransitionRef = new TransitionRefCol("TransitionRef", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
// "##other" is the XML Schema wildcard for namespaces other than the target namespace, so these
// lists hold foreign content kept alongside the typed children.
m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
_elementName = "TransitionRefs";
}
/// <summary>
/// Deep copy: the copy keeps this element name, each TransitionRef and wildcard element is cloned
/// one by one into the copy's fresh lists, and the attribute collection is cloned whole, so the
/// copy gets its own child objects rather than shared ones.
/// </summary>
public override object Clone() {
TransitionRefs tmpObj=new TransitionRefs(_elementName);
foreach(TransitionRef obj in m_TransitionRef) tmpObj.m_TransitionRef.Add((TransitionRef)((XmlObjectBase)obj).Clone());
foreach(Element obj in m_AnyElement) tmpObj.m_AnyElement.Add((Element)((XmlObjectBase)obj).Clone());
tmpObj._anyAttributes=(AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
return tmpObj;
}
protected  override string TargetNamespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
/// <summary>
/// Read-only: callers add and remove through the returned collection, which is this instance's own
/// list, not a copy.
/// </summary>
public TransitionRefCol TransitionRef {
get {return m_TransitionRef;}
}
public ElementCol AnyElement {
get {return m_AnyElement;}
}
 public AttributeCol AnyAttributes {
get { return _anyAttributes;}
}
public override string Namespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public override XmlObjectBase GetBase() {return this;}
protected  override ParentElementInfo ClassInfo {
get {return ms_parentElementInfo;}
}
protected  override ElementInfo[] ClassElementInfo {
get {return ms_elementInfo;}
}
protected  override AttributeInfo[] ClassAttributeInfo {
get {return ms_attributeInfo;}
}
static TransitionRefs() {
// Describes the element itself, a sequence named TransitionRefs in the XPDL namespace; the base
// class reads it through ClassInfo.
ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TransitionRefs", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
// Each entry binds a child to a property looked up by name with reflection; renaming TransitionRef
// or AnyElement without updating these strings leaves GetProperty returning null.
ms_elementInfo = new ElementInfo[] {
new ElementInfoSeqClsCol("TransitionRef", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRefs).GetProperty("TransitionRef"), XmlObjectBase.XmlElementType.Element),
new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TransitionRefs).GetProperty("AnyElement"))
};
ms_attributeInfo = new AttributeInfo[] {
new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRefs).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
};
}
#pragma warning restore 0108
}
/// <summary>
/// Holds at most one Join and one Split, each null when absent, followed by wildcard elements from
/// other namespaces.
/// </summary>
public class TransitionRestriction: XmlCommonBase {
protected Join m_Join;
protected Split m_Split;
protected ElementCol m_AnyElement;
protected AttributeCol _anyAttributes;
private static ParentElementInfo ms_parentElementInfo;
private static ElementInfo[] ms_elementInfo;
private static AttributeInfo[] ms_attributeInfo;
private const int ms_iRegistrationIndicator = 0;
public TransitionRestriction(): base() {Init();}
public TransitionRestriction(string elementName) {
Init();
_elementName=elementName;
}
protected override void Init() {
XPDL2.Registration.iRegistrationIndicator = ms_iRegistrationIndicator;
// Null marks an optional child as absent; Clone only copies a child that is set.
m_Join = null;
m_Split = null;
m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
_elementName = "TransitionRestriction";
}
public override object Clone() {
TransitionRestriction tmpObj=new TransitionRestriction(_elementName);
tmpObj.m_Join = null;
// Skipping null children keeps an absent Join or Split absent in the copy instead of throwing on a
// Clone call through a null reference.
if(m_Join!=null)tmpObj.m_Join = (Join)((XmlObjectBase)m_Join).Clone();
tmpObj.m_Split = null;
if(m_Split!=null)tmpObj.m_Split = (Split)((XmlObjectBase)m_Split).Clone();
foreach(Element obj in m_AnyElement) tmpObj.m_AnyElement.Add((Element)((XmlObjectBase)obj).Clone());
tmpObj._anyAttributes=(AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
return tmpObj;
}
protected  override string TargetNamespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public Join Join {
get {return m_Join;}
// Both branches store the value, so assigning null simply removes the Join.
set {if(value==null) m_Join = null; else m_Join = value;}
}
public Split Split {
get {return m_Split;}
set {if(value==null) m_Split = null; else m_Split = value;}
}
public ElementCol AnyElement {
get {return m_AnyElement;}
}
 public AttributeCol AnyAttributes {
get { return _anyAttributes;}
}
public override string Namespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public override XmlObjectBase GetBase() {return this;}
protected  override ParentElementInfo ClassInfo {
get {return ms_parentElementInfo;}
}
protected  override ElementInfo[] ClassElementInfo {
get {return ms_elementInfo;}
}
protected  override AttributeInfo[] ClassAttributeInfo {
get {return ms_attributeInfo;}
}
static TransitionRestriction() {
ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TransitionRestriction", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
// Join and Split are bound as optional single children together with their types, and come before
// the wildcard elements in this list.
ms_elementInfo = new ElementInfo[] {
new ElementInfoSeqClsOpt("Join", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRestriction).GetProperty("Join"), XmlObjectBase.XmlElementType.Element, typeof(Join)),
new ElementInfoSeqClsOpt("Split", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRestriction).GetProperty("Split"), XmlObjectBase.XmlElementType.Element, typeof(Split)),
new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TransitionRestriction).GetProperty("AnyElement"))
};
ms_attributeInfo = new AttributeInfo[] {
new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRestriction).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
};
}
#pragma warning restore 0108
}
/// <summary>
/// Typed list for repeated TransitionRestriction elements, storing items in the base's _coll and
/// remembering the name, namespace and occurrence limits it was created with.
/// </summary>
public class TransitionRestrictionCol: XmlCollectionCommonBase {
protected string _targetNamespace;
/// <summary>
/// Internal, so only code in this assembly, such as TransitionRestrictions.Init, creates these
/// lists; minOccurs and maxOccurs are kept for ValidateCount when writing.
/// </summary>
internal TransitionRestrictionCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
_targetNamespace = targetNamespace;
_elementName = elementName;
_minOccurs = minOccurs;
_maxOccurs = maxOccurs;
}
public TransitionRestriction Add(TransitionRestriction newCls) {
base.Add(newCls);
return newCls;
}
/// <summary>
/// The new item takes the collection's element name rather than the class default, so it is written
/// under the same name as the rest of the list; it is returned for the caller to fill in.
/// </summary>
public TransitionRestriction Add() {
TransitionRestriction newCls = new TransitionRestriction(_elementName);
base.Add(newCls);
return newCls;
}
/// <summary>
/// Puts the item straight into _coll, not through base.Add as both Add overloads do.
/// </summary>
public void Insert(int index, TransitionRestriction obj){_coll.Insert(index,obj);}
public new TransitionRestriction this[int index] {
get {return (TransitionRestriction)(_coll[index]);}
}
public override object Clone() {
// The copy keeps the same name, namespace and limits, and every item is cloned in list order.
TransitionRestrictionCol newColl = new TransitionRestrictionCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs); 
foreach(TransitionRestriction obj in _coll) newColl.Add((TransitionRestriction)((XmlObjectBase)obj).Clone());
return newColl;
}
protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
// The count is checked against the stored limits before anything is written; each item is then
// written in list order under the collection's namespace.
ValidateCount(context);
foreach(TransitionRestriction obj in _coll) base.ToXml(obj.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);}
/// <summary>
/// Reads a run of TransitionRestriction siblings starting at xmlChild. Non-element nodes are
/// skipped, and the loop stops at the first element whose name or namespace does not match. That
/// element is returned, or null when the siblings run out, so the caller can go on with the next
/// member of the sequence. Example: for
/// &lt;TransitionRestriction/&gt;&lt;TransitionRestriction/&gt;&lt;Other/&gt;, two items are added
/// and &lt;Other/&gt; is returned.
/// </summary>
protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
for(;xmlChild!=null; xmlChild=XmlObjectBase.MoveNextSiblingElement(xmlChild)) {
if(xmlChild.NodeType==XmlNodeType.Element) {
if(!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) break;
TransitionRestriction newobj=new TransitionRestriction(_elementName);
// Each new item is filled from the matching element's own children, starting from its first child
// element.
XmlObjectBase.FromXml(newobj.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement((XmlNode)xmlChild.FirstChild), context);
base.Add(newobj);
}}
return xmlChild;}
/// <summary>
/// The namespace comes from the constructor rather than a constant, unlike the element classes in
/// this file.
/// </summary>
protected override string TargetNamespace {
get {
return _targetNamespace;
}}
 public override string Namespace {
get { return _targetNamespace; }
}
}
/// <summary>
/// Container for a run of TransitionRestriction children, held in the TransitionRestrictionCol
/// above, followed by wildcard elements from other namespaces.
/// </summary>
public class TransitionRestrictions: XmlCommonBase {
protected TransitionRestrictionCol m_TransitionRestriction;
protected ElementCol m_AnyElement;
protected AttributeCol _anyAttributes;
private static ParentElementInfo ms_parentElementInfo;
private static ElementInfo[] ms_elementInfo;
private static AttributeInfo[] ms_attributeInfo;
private const int ms_iRegistrationIndicator = 0;
public TransitionRestrictions(): base() {Init();}
public TransitionRestrictions(string elementName) {
Init();
_elementName=elementName;
}
protected override void Init() {
XPDL2.Registration.iRegistrationIndicator = ms_iRegistrationIndicator;
// The list is created with the name TransitionRestriction, so every item it adds or reads uses
// that element name.
m_TransitionRestriction = new TransitionRestrictionCol("TransitionRestriction", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
_elementName = "TransitionRestrictions";
}
public override object Clone() {
TransitionRestrictions tmpObj=new TransitionRestrictions(_elementName);
// Each restriction is cloned separately, so the copy's optional Join and Split are its own
// objects.
foreach(TransitionRestriction obj in m_TransitionRestriction) tmpObj.m_TransitionRestriction.Add((TransitionRestriction)((XmlObjectBase)obj).Clone());
foreach(Element obj in m_AnyElement) tmpObj.m_AnyElement.Add((Element)((XmlObjectBase)obj).Clone());
tmpObj._anyAttributes=(AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
return tmpObj;
}
protected  override string TargetNamespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public TransitionRestrictionCol TransitionRestriction {
get {return m_TransitionRestriction;}
}
public ElementCol AnyElement {
get {return m_AnyElement;}
}
 public AttributeCol AnyAttributes {
get { return _anyAttributes;}
}
public override string Namespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public override XmlObjectBase GetBase() {return this;}
protected  override ParentElementInfo ClassInfo {
get {return ms_parentElementInfo;}
}
protected  override ElementInfo[] ClassElementInfo {
get {return ms_elementInfo;}
}
protected  override AttributeInfo[] ClassAttributeInfo {
get {return ms_attributeInfo;}
}
static TransitionRestrictions() {
ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TransitionRestrictions", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
// The TransitionRestriction entry binds through the TransitionRestriction property, which returns
// the collection built in Init.
ms_elementInfo = new ElementInfo[] {
new ElementInfoSeqClsCol("TransitionRestriction", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRestrictions).GetProperty("TransitionRestriction"), XmlObjectBase.XmlElementType.Element),
new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TransitionRestrictions).GetProperty("AnyElement"))
};
ms_attributeInfo = new AttributeInfo[] {
new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TransitionRestrictions).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
};
}
#pragma warning restore 0108
}
/// <summary>
/// Container for a run of Transition children followed by wildcard elements from other namespaces.
/// </summary>
public class Transitions: XmlCommonBase {
protected TransitionCol m_Transition;
protected ElementCol m_AnyElement;
protected AttributeCol _anyAttributes;
private static ParentElementInfo ms_parentElementInfo;
private static ElementInfo[] ms_elementInfo;
private static AttributeInfo[] ms_attributeInfo;
private const int ms_iRegistrationIndicator = 0;
public Transitions(): base() {Init();}
public Transitions(string elementName) {
Init();
_elementName=elementName;
}
protected override void Init() {
// Sets the shared registration value before building the lists, as the other classes in this file
// do.
XPDL2.Registration.iRegistrationIndicator = ms_iRegistrationIndicator;
m_Transition = new TransitionCol("Transition", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
_elementName = "Transitions";
}
public override object Clone() {
Transitions tmpObj=new Transitions(_elementName);
// Copies keep their order: transitions first, then wildcard elements, then the attributes cloned
// whole.
foreach(Transition obj in m_Transition) tmpObj.m_Transition.Add((Transition)((XmlObjectBase)obj).Clone());
foreach(Element obj in m_AnyElement) tmpObj.m_AnyElement.Add((Element)((XmlObjectBase)obj).Clone());
tmpObj._anyAttributes=(AttributeCol)((XmlObjectBase)_anyAttributes).Clone();
return tmpObj;
}
protected  override string TargetNamespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public TransitionCol Transition {
get {return m_Transition;}
}
public ElementCol AnyElement {
get {return m_AnyElement;}
}
 public AttributeCol AnyAttributes {
get { return _anyAttributes;}
}
public override string Namespace {
get {
return "http://www.wfmc.org/2004/XPDL2.0alpha";
}}
public override XmlObjectBase GetBase() {return this;}
protected  override ParentElementInfo ClassInfo {
get {return ms_parentElementInfo;}
}
protected  override ElementInfo[] ClassElementInfo {
get {return ms_elementInfo;}
}
protected  override AttributeInfo[] ClassAttributeInfo {
get {return ms_attributeInfo;}
}
static Transitions() {
ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Transitions", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
// As in the other classes, the Transition property name must match the string passed to
// GetProperty.
ms_elementInfo = new ElementInfo[] {
new ElementInfoSeqClsCol("Transition", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transitions).GetProperty("Transition"), XmlObjectBase.XmlElementType.Element),
new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Transitions).GetProperty("AnyElement"))
};
// Accepts attributes from namespaces other than the XPDL target and stores them in AnyAttributes.
ms_attributeInfo = new AttributeInfo[] {
new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transitions).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
};
}
#pragma warning restore 0108
}
}
