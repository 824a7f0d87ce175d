/*
 * Models a Lanes element: a list of Lane children followed by elements and attributes from other
 * namespaces. Init creates all three collections, and none can be replaced, since the properties
 * only expose them for callers to add to. The element table points the base class at the Lane
 * collection and then the foreign elements, in that order. Clone deep-copies each lane, each
 * foreign element and the attribute collection.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
 using System;
 using System.Reflection;
 using LiquidTechnologies.LtXmlLib5;

 using LANRITEC.XPDL.WfMC.Liquid.xpdl;
 using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


 public class Lanes : XmlCommonBase {
 protected LaneCol m_Lane;
 protected ElementCol m_AnyElement;
 protected AttributeCol _anyAttributes;

 //
 // Constructors
 //
 public 	Lanes(){ Init(); }

 public 	Lanes(string elementName) { Init(); _elementName=elementName; }

 protected override void Init()
 {
  // Used to ensure classes are loaded
  Registration.iRegistrationIndicator = 0;

  // Children are read and written under the element name "Lane" in the XPDL namespace, with a
  // minimum of zero.
  m_Lane = new LaneCol("Lane",@"http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
  m_AnyElement = new ElementCol("","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
  _anyAttributes = new AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");
  _elementName = "Lanes";
 }

 //
 // Cloning method
 //
 public override Object Clone()
 {
  // The clone's Init has already created empty collections, so the loops append copies rather than
  // replacing lists.
  Lanes theClone = new Lanes(_elementName);
  foreach (Lane aItem in m_Lane)
  {
   theClone.m_Lane.Add((Lane)aItem.Clone());
  }
  foreach (Element aItem in m_AnyElement)
  {
   theClone.m_AnyElement.Add((Element)aItem.Clone());
  }
  theClone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
  return theClone;
 }

 //
 // Property accessors
 //
 protected override string TargetNamespace { get {return @"http://www.wfmc.org/2004/XPDL2.0alpha";} }

 /// <summary>
 /// Read-only, so the collection made in Init is the only one. Callers add lanes with Lane.Add().
 /// </summary>
 public LaneCol
  Lane {get { return m_Lane; }}

 public ElementCol
  AnyElement {get { return m_AnyElement; }}

 public AttributeCol
  AnyAttributes {get { return _anyAttributes; }}

 //
 // Namespace Accessor
 //
 public override String Namespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }

 //
 // Helper methods
 //
 public override XmlObjectBase GetBase() {return this;}


 //
 // Class Info
 //
 protected override ParentElementInfo ClassInfo                           { get { return ms_parentElementInfo; } }
 protected override ElementInfo[] ClassElementInfo                        { get { return ms_elementInfo; } }
 protected override AttributeInfo[] ClassAttributeInfo                   { get { return ms_attributeInfo; } }


 /// <summary>
 /// Unlike Lane, the sixth argument here is true; the fifth is null because Lanes has no element
 /// text.
 /// </summary>
 static private ParentElementInfo ms_parentElementInfo = new ParentElementInfo( XmlObjectBase.XmlElementGroupType.Sequence,
                                                                                XmlObjectBase.XmlElementType.Element,
                                                                                "Lanes",
                                                                                @"http://www.wfmc.org/2004/XPDL2.0alpha",
                                                                                null,
                                                                                true,
                                                                                false);

 /// <summary>
 /// Lanes are listed before foreign elements, which sets their order in the sequence.
 /// </summary>
 static private ElementInfo[] ms_elementInfo =
 {
   new ElementInfoSeqClsCol(@"Lane",
                            @"http://www.wfmc.org/2004/XPDL2.0alpha",
                            typeof(Lanes).GetProperty(@"Lane"),
                            XmlObjectBase.XmlElementType.Element),
   new ElementInfoSeqUntpdCol(@"AnyElement",
                              @"",
                              typeof(Lanes).GetProperty(@"AnyElement"))
 };

 /// <summary>
 /// Only foreign attributes are mapped; Lanes declares no named attributes.
 /// </summary>
 static private AttributeInfo[] ms_attributeInfo =
 {
   new AttributeInfoAny( @"Any",
                         @"http://www.wfmc.org/2004/XPDL2.0alpha",
                         typeof(Lanes).GetProperty(@"AnyAttributes"),
                         true,
                         @"##other",
                         @"http://www.wfmc.org/2004/XPDL2.0alpha",
                         null)
 };

 }
}
