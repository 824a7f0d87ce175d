/*
 * Models one lane as an Id attribute, three optional string attributes, an optional group of child
 * content and a bag of attributes from other namespaces. Each optional attribute has a validity
 * flag. Its getter throws until the setter runs or the flag is set to true. The static info tables
 * give the base class reflection handles to the public properties by name, so a renamed property
 * makes GetProperty return null there. Clone copies every field and deep-copies the group and the
 * attribute collection.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
 using System;
 using System.Reflection;
 using LiquidTechnologies.LtXmlLib5;

 using LANRITEC.XPDL.WfMC.Liquid.xpdl;
 using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


 public class Lane : XmlCommonBase {
 protected string m_Id;
 /// <summary>
 /// True once Name has been set. While it is false, the Name getter throws, which marks the
 /// attribute as absent.
 /// </summary>
 protected bool m_IsValidName;
 protected string m_Name;
 protected bool m_IsValidParentLane;
 protected string m_ParentLane;
 protected bool m_IsValidParentPool;
 protected string m_ParentPool;
 /// <summary>
 /// Null means the lane has no group content. It is created only by the caller or by Clone.
 /// </summary>
 protected Lane_Group m_Lane_Group;
 /// <summary>
 /// Holds attributes from other namespaces. Each instance gets its own collection in Init.
 /// </summary>
 protected AttributeCol _anyAttributes;

 //
 // Constructors
 //
 public 	Lane(){ Init(); }

 /// <summary>
 /// Init sets _elementName to "Lane", so the caller's name must be assigned after Init or it would
 /// be overwritten.
 /// </summary>
 public 	Lane(string elementName) { Init(); _elementName=elementName; }

 protected override void Init()
 {
  // Used to ensure classes are loaded
  Registration.iRegistrationIndicator = 0;

  m_Id = "";
  m_Name = "";
  m_IsValidName = false;
  m_ParentLane = "";
  m_IsValidParentLane = false;
  m_ParentPool = "";
  m_IsValidParentPool = false;
  m_Lane_Group = null;
  // A fresh collection per instance keeps two lanes from sharing attribute storage.
  _anyAttributes = new AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");
  _elementName = "Lane";
 }

 //
 // Cloning method
 //
 public override Object Clone()
 {
  // The clone keeps this element name, so a lane read under another name is written back under the
  // same name. Its Init creates an attribute collection that is replaced further down.
  Lane theClone = new Lane(_elementName);
  theClone.m_Id = m_Id;
  theClone.m_Name = m_Name;
  theClone.m_IsValidName = m_IsValidName;
  theClone.m_ParentLane = m_ParentLane;
  theClone.m_IsValidParentLane = m_IsValidParentLane;
  theClone.m_ParentPool = m_ParentPool;
  theClone.m_IsValidParentPool = m_IsValidParentPool;
  // The group stays null when the source has none; otherwise it is deep-copied so the two lanes
  // don't share it.
  theClone.m_Lane_Group = null;
  if (m_Lane_Group != null) theClone.m_Lane_Group = (Lane_Group)m_Lane_Group.Clone();
  theClone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
  return theClone;
 }

 //
 // Property accessors
 //
 protected override string TargetNamespace { get {return @"http://www.wfmc.org/2004/XPDL2.0alpha";} }

 public string
  Id {                               get                   { return m_Id;          }
                                     // Whitespace is collapsed before storing, so " a   b " is
                                     // stored as "a b". Id has no validity flag and reads as ""
                                     // until set.
                                     set                   { value=WhitespaceUtils.Collapse(value); m_Id=value; }
 }

 public string
  Name {                             get                   { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name;          }
                                     // Whitespace is kept as given, unlike the other string
                                     // attributes, and any assignment marks Name as present.
                                     set                   { value=WhitespaceUtils.Preserve(value); m_IsValidName=true; m_Name=value; }
 }

 public bool IsValidName
 {
  get { return m_IsValidName; }
  // Acts only on a change. Going true runs the Name setter with "", so Name reads "". Going false
  // also stores "" before clearing the flag, so the old value is dropped and the getter throws.
  set { if (value != m_IsValidName) { Name = @""; m_IsValidName = value; } }
 }

 public string
  ParentLane {                       get                   { if (!m_IsValidParentLane) throw new LtInvalidStateException("The Property ParentLane is not valid. Set ParentLaneValid = true"); return m_ParentLane;          }
                                     set                   { value=WhitespaceUtils.Collapse(value); m_IsValidParentLane=true; m_ParentLane=value; }
 }

 public bool IsValidParentLane
 {
  get { return m_IsValidParentLane; }
  // Same pattern as IsValidName: switching either way resets the stored ParentLane to "".
  set { if (value != m_IsValidParentLane) { ParentLane = @""; m_IsValidParentLane = value; } }
 }

 public string
  ParentPool {                       get                   { if (!m_IsValidParentPool) throw new LtInvalidStateException("The Property ParentPool is not valid. Set ParentPoolValid = true"); return m_ParentPool;          }
                                     set                   { value=WhitespaceUtils.Collapse(value); m_IsValidParentPool=true; m_ParentPool=value; }
 }

 public bool IsValidParentPool
 {
  get { return m_IsValidParentPool; }
  // Switching either way resets ParentPool to "", then stores the requested flag.
  set { if (value != m_IsValidParentPool) { ParentPool = @""; m_IsValidParentPool = value; } }
 }

 public Lane_Group
  Lane_Group {                       get                   {return m_Lane_Group;     }
                                     // Stores the value as given; null removes the group.
                                     set                   { if (value==null) m_Lane_Group=null; else m_Lane_Group = value; }
 }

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
 /// The null in the text-property slot means Lane carries no element text, unlike Length and Limit,
 /// which pass their Text property here.
 /// </summary>
 static private ParentElementInfo ms_parentElementInfo = new ParentElementInfo( XmlObjectBase.XmlElementGroupType.Sequence,
                                                                                XmlObjectBase.XmlElementType.Element,
                                                                                "Lane",
                                                                                @"http://www.wfmc.org/2004/XPDL2.0alpha",
                                                                                null,
                                                                                false,
                                                                                false);

 /// <summary>
 /// The one child entry binds the Lane_Group property and marks it PseudoElement, the same kind
 /// that Lane_Group's own ParentElementInfo declares.
 /// </summary>
 static private ElementInfo[] ms_elementInfo =
 {
   new ElementInfoSeqClsOpt(@"Lane_Group",
                            @"",
                            typeof(Lane).GetProperty(@"Lane_Group"),
                            XmlObjectBase.XmlElementType.PseudoElement,
                            typeof(Lane_Group))
 };

 /// <summary>
 /// Id's entry has no validity property, while Name, ParentLane and ParentPool pass their IsValid
 /// properties. The whitespace rule in each entry matches what the property's setter applies.
 /// </summary>
 static private AttributeInfo[] ms_attributeInfo =
 {
   new AttributeInfoPrimitive( @"Id",
                               @"",
                               typeof(Lane).GetProperty(@"Id"),
                               Conversions.ConversionType.type_string,
                               null,
                                WhitespaceUtils.WhitespaceRule.Collapse,
                               new PrimitiveRestrictions(@"",-1,-1,@"",@"",@"",@"",-1),
                               null),
   new AttributeInfoPrimitive( @"Name",
                               @"",
                               typeof(Lane).GetProperty(@"Name"),
                               typeof(Lane).GetProperty(@"IsValidName"),
                               Conversions.ConversionType.type_string,
                               null,
                                WhitespaceUtils.WhitespaceRule.Preserve,
                               new PrimitiveRestrictions(@"",-1,-1,@"",@"",@"",@"",-1),
                               null),
   new AttributeInfoPrimitive( @"ParentLane",
                               @"",
                               typeof(Lane).GetProperty(@"ParentLane"),
                               typeof(Lane).GetProperty(@"IsValidParentLane"),
                               Conversions.ConversionType.type_string,
                               null,
                                WhitespaceUtils.WhitespaceRule.Collapse,
                               new PrimitiveRestrictions(@"",-1,-1,@"",@"",@"",@"",-1),
                               null),
   new AttributeInfoPrimitive( @"ParentPool",
                               @"",
                               typeof(Lane).GetProperty(@"ParentPool"),
                               typeof(Lane).GetProperty(@"IsValidParentPool"),
                               Conversions.ConversionType.type_string,
                               null,
                                WhitespaceUtils.WhitespaceRule.Collapse,
                               new PrimitiveRestrictions(@"",-1,-1,@"",@"",@"",@"",-1),
                               null),
   new AttributeInfoAny( @"Any",
                         @"http://www.wfmc.org/2004/XPDL2.0alpha",
                         typeof(Lane).GetProperty(@"AnyAttributes"),
                         true,
                         @"##other",
                         @"http://www.wfmc.org/2004/XPDL2.0alpha",
                         null)
 };

 }
}
