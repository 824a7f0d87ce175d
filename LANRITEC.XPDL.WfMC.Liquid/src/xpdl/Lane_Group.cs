/*
 * Holds a lane's child content in sequence order: an optional Object element, an optional
 * NodeGraphicsInfos element, and any number of elements from other namespaces. Lane refers to it
 * as a PseudoElement, and this class declares itself the same way in its ParentElementInfo. It has
 * no attributes of its own. Clone deep-copies both optional children and every foreign element.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
 using System;
 using System.Reflection;
 using LiquidTechnologies.LtXmlLib5;

 using LANRITEC.XPDL.WfMC.Liquid.xpdl;
 using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


 public class Lane_Group : XmlCommonBase {
 /// <summary>
 /// Null means no Object child is present.
 /// </summary>
 protected object_ m_Object;
 protected NodeGraphicsInfos m_NodeGraphicsInfos;
 /// <summary>
 /// Created empty in Init and never replaced, so callers add foreign elements through the
 /// AnyElement property.
 /// </summary>
 protected ElementCol m_AnyElement;

 //
 // Constructors
 //
 public 	Lane_Group(){ Init(); }

 /// <summary>
 /// Assigned after Init, which would otherwise reset _elementName to "Lane_Group".
 /// </summary>
 public 	Lane_Group(string elementName) { Init(); _elementName=elementName; }

 protected override void Init()
 {
  // Used to ensure classes are loaded
  Registration.iRegistrationIndicator = 0;

  m_Object = null;
  m_NodeGraphicsInfos = null;
  // The 0 lower bound lets a group have no foreign elements at all.
  m_AnyElement = new ElementCol("","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
  _elementName = "Lane_Group";
 }

 //
 // Cloning method
 //
 public override Object Clone()
 {
  // The clone's Init has already created an empty foreign-element collection, which the loop below
  // fills with copies.
  Lane_Group theClone = new Lane_Group(_elementName);
  theClone.m_Object = null;
  // Copied only when present, so a missing Object stays null in the clone.
  if (m_Object != null) theClone.m_Object = (object_)m_Object.Clone();
  theClone.m_NodeGraphicsInfos = null;
  if (m_NodeGraphicsInfos != null) theClone.m_NodeGraphicsInfos = (NodeGraphicsInfos)m_NodeGraphicsInfos.Clone();
  foreach (Element aItem in m_AnyElement)
  {
   theClone.m_AnyElement.Add((Element)aItem.Clone());
  }
  return theClone;
 }

 //
 // Property accessors
 //
 protected override string TargetNamespace { get {return @"http://www.wfmc.org/2004/XPDL2.0alpha";} }

 /// <summary>
 /// ms_elementInfo looks this property up by the string "object_", so both must change together.
 /// </summary>
 public object_
  object_ {                          get                   {return m_Object;     }
                                     set                   { if (value==null) m_Object=null; else m_Object = value; }
 }

 public NodeGraphicsInfos
  NodeGraphicsInfos {                get                   {return m_NodeGraphicsInfos;     }
                                     set                   { if (value==null) m_NodeGraphicsInfos=null; else m_NodeGraphicsInfos = value; }
 }

 public ElementCol
  AnyElement {get { return m_AnyElement; }}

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


 static private ParentElementInfo ms_parentElementInfo = new ParentElementInfo( XmlObjectBase.XmlElementGroupType.Sequence,
                                                                                XmlObjectBase.XmlElementType.PseudoElement,
                                                                                "Lane_Group",
                                                                                @"http://www.wfmc.org/2004/XPDL2.0alpha",
                                                                                null,
                                                                                false,
                                                                                false);

 /// <summary>
 /// The entries follow the sequence order: Object, then NodeGraphicsInfos, then foreign elements.
 /// </summary>
 static private ElementInfo[] ms_elementInfo =
 {
   new ElementInfoSeqClsOpt(@"Object",
                            @"http://www.wfmc.org/2004/XPDL2.0alpha",
                            typeof(Lane_Group).GetProperty(@"object_"),
                            XmlObjectBase.XmlElementType.Element,
                            typeof(object_)),
   new ElementInfoSeqClsOpt(@"NodeGraphicsInfos",
                            @"http://www.wfmc.org/2004/XPDL2.0alpha",
                            typeof(Lane_Group).GetProperty(@"NodeGraphicsInfos"),
                            XmlObjectBase.XmlElementType.Element,
                            typeof(NodeGraphicsInfos)),
   new ElementInfoSeqUntpdCol(@"AnyElement",
                              @"",
                              typeof(Lane_Group).GetProperty(@"AnyElement"))
 };

 /// <summary>
 /// Empty because the lane's attributes are kept on Lane, not on the group.
 /// </summary>
 static private AttributeInfo[] ms_attributeInfo =
 {
 };

 }
}
