/*
 * Represents a Length element whose content is a text value plus any attributes from other
 * namespaces. The Text property is passed to the ParentElementInfo as its text property, and the
 * element table is empty, so Length has no child elements. Text is stored exactly as assigned,
 * with no whitespace rule and no null check, unlike the attribute setters on Lane. Clone copies
 * the text and deep-copies the attribute collection.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
 using System;
 using System.Reflection;
 using LiquidTechnologies.LtXmlLib5;

 using LANRITEC.XPDL.WfMC.Liquid.xpdl;
 using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


 public class Length : XmlCommonBase {
 protected AttributeCol _anyAttributes;
 /// <summary>
 /// Starts as "" in Init, so Text never reads null unless a caller assigns null.
 /// </summary>
 protected string _elementText;

 //
 // Constructors
 //
 public 	Length(){ Init(); }

 /// <summary>
 /// Init runs first because it resets _elementName to "Length".
 /// </summary>
 public 	Length(string elementName) { Init(); _elementName=elementName; }

 protected override void Init()
 {
  // Used to ensure classes are loaded
  Registration.iRegistrationIndicator = 0;

  _anyAttributes = new AttributeCol("##other","##other",@"http://www.wfmc.org/2004/XPDL2.0alpha");
  _elementText = "";
  _elementName = "Length";
 }

 //
 // Cloning method
 //
 public override Object Clone()
 {
  Length theClone = new Length(_elementName);
  // Replaces the collection the clone's Init created, so the two objects never share attribute
  // storage.
  theClone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
  theClone._elementText=_elementText;
    return theClone;
 }

 //
 // Property accessors
 //
 protected override string TargetNamespace { get {return @"http://www.wfmc.org/2004/XPDL2.0alpha";} }

 public AttributeCol
  AnyAttributes {get { return _anyAttributes; }}

 public string Text {
  get { return _elementText; }
  // The value goes in unchanged, so leading or trailing spaces stay part of the text.
  set { _elementText = value; }
 }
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
 /// The Text PropertyInfo in this slot is what ties the element's text to the Text property.
 /// </summary>
 static private ParentElementInfo ms_parentElementInfo = new ParentElementInfo( XmlObjectBase.XmlElementGroupType.Sequence,
                                                                                XmlObjectBase.XmlElementType.Element,
                                                                                "Length",
                                                                                @"http://www.wfmc.org/2004/XPDL2.0alpha",
                                                                                typeof(Length).GetProperty(@"Text"),
                                                                                true,
                                                                                false);

 /// <summary>
 /// Empty because Length holds only text, no child elements.
 /// </summary>
 static private ElementInfo[] ms_elementInfo =
 {
 };

 static private AttributeInfo[] ms_attributeInfo =
 {
   new AttributeInfoAny( @"Any",
                         @"http://www.wfmc.org/2004/XPDL2.0alpha",
                         typeof(Length).GetProperty(@"AnyAttributes"),
                         true,
                         @"##other",
                         @"http://www.wfmc.org/2004/XPDL2.0alpha",
                         null)
 };

 }
}
