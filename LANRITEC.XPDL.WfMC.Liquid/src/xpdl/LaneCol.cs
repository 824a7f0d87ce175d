/*
 * A typed list of Lane objects for a repeated child element. ToXml first checks the item count
 * against the stored minOccurs and maxOccurs, then writes each lane in list order under the
 * collection's namespace. FromXml walks sibling elements, builds one Lane per element whose name
 * and namespace match, and stops at the first element that does not match. It returns that
 * element, or null once the siblings run out, so the parent can go on parsing from there.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
 using System;
 using System.Xml;
 using LiquidTechnologies.LtXmlLib5;

 using LANRITEC.XPDL.WfMC.Liquid.xpdl;
 using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


 public class LaneCol : XmlCollectionCommonBase
 {
 // Collection class containing a list of single objects derived from XmlObjectBase.

 protected string _targetNamespace;

 /// <summary>
 /// Only code in this assembly can build the list. Lanes creates it with element name "Lane" and
 /// minOccurs 0.
 /// </summary>
 internal
 LaneCol(string elementName,
                       string targetNamespace,
                   int minOccurs,
               int maxOccurs)
  {
   _targetNamespace = targetNamespace;
   _elementName = elementName;

   _minOccurs = minOccurs;
   _maxOccurs = maxOccurs;
  }


 //
 // Add Objects - 2 overloads available
 //
 public Lane Add(Lane newCls) { base.Add(newCls); return newCls; }
 /// <summary>
 /// The new lane takes the collection's element name, so it is written under the same name as the
 /// lanes read into the list.
 /// </summary>
 public Lane Add()       { Lane newCls = new Lane(_elementName); base.Add(newCls); return newCls; }

 public void Insert(int index, Lane obj) { _coll.Insert(index, obj); }

 public Lane this[int index]
 {
  get { return (Lane)_coll[index];  }
 }

 public override object Clone()
 {
  // The clone keeps the same name, namespace and occurrence bounds, and holds a deep copy of each
  // lane.
  LaneCol theClone = new LaneCol( _elementName,
                                  _targetNamespace,
                                  _minOccurs,
                                  _maxOccurs);

  foreach (Lane theElement in _coll)
  theClone.Add( (Lane)theElement.Clone());

  return theClone;
 }

 protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut,
                                  bool bRegisterNamespaces,
                                  String namespaceUri,
                                  XmlSerializationContext context,
                          bool isOptionalChoice)
 {
  // !!! Only methods on the immediate collection parent can be used here.

  // Throw an exception if the number of occurrences is illegal
  ValidateCount(context);

  // Each lane is written with the collection's target namespace rather than the lane's own
  // Namespace property.
  foreach (Lane theElement in _coll)
  base.ToXml(theElement.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
 }

 protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
 {
  // !!! Only methods on the immediate collection parent can be used here.
  while (xmlChild != null)
  {
   // Non-element nodes such as text or comments are stepped over without ending the loop.
   if (xmlChild.NodeType == XmlNodeType.Element)
   {
    // On a mismatch xmlChild is left on that element, and it is returned below.
    if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName,_targetNamespace))
     break;

    Lane theClass = new Lane(_elementName);

    // The lane's own content is parsed starting from the first element among its children.
    XmlObjectBase.FromXml(theClass.GetBase(),
                          xmlChild,
                          XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild),
                          context);
    base.Add(theClass);
   }
   xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
  }

  return xmlChild;
 }

 protected override string TargetNamespace { get { return (_targetNamespace);} }
 public override String Namespace { get { return (_targetNamespace);} }

 }
}
