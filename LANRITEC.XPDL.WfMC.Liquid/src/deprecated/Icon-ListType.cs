/*
 * Maps a group of XPDL 1.0 elements onto objects that the LtXmlLib5 library reads and writes
 * through reflection. Each class overrides Init to set its defaults and Clone to copy its
 * children. Each class also exposes static element and attribute metadata through ClassInfo,
 * ClassElementInfo and ClassAttributeInfo, and that metadata names the public properties the
 * library gets and sets. Icon, InitialValue, Length and Limit hold only element text, and Join
 * holds one enumerated attribute with a validity flag. Implementation and ListType model a choice:
 * setting one child clears the others, and ChoiceSelectedElement records which one is set. Every
 * constructor runs Init, which writes 0 into the static Registration.iRegistrationIndicator that
 * all these types share.
 */
using System;
using LiquidTechnologies.LtXmlLib5;

#pragma warning disable 1591

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// A text-only element whose whole content is the string in _elementText. The library reaches
  /// that string through the Text property, which the parent metadata names.
  /// </summary>
  public class Icon : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    /// <summary>
    /// Init sets this to the empty string, so Text is null only if a caller assigns null.
    /// </summary>
    protected string _elementText;

    public Icon() {Init();}
    /// <summary>
    /// Init runs first and sets the default name, so the name given here replaces it. Clone relies
    /// on this order to keep a renamed element's name.
    /// </summary>
    public Icon(string elementName) {Init(); _elementName = elementName; }


    /// <summary>
    /// Called by both constructors. It writes the shared static registration indicator, then resets
    /// the text and the default element name.
    /// </summary>
    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      _elementText = "";
      _elementName = "Icon";
    }


    /// <summary>
    /// Builds a copy with the same element name and text. Strings are immutable, so sharing the
    /// text reference is enough.
    /// </summary>
    public override Object Clone()
    {
      Icon c = new Icon(_elementName);
      c._elementText = _elementText;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    public string Text {get {return _elementText;} set { _elementText = value;}}

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    /// <summary>
    /// Describes this element to the library: it has no child group, it has this element name and
    /// namespace, and the Text property holds its text content. The value is built once, when the
    /// type is initialised.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Icon", "http://www.wfmc.org/2002/XPDL1.0", typeof(Icon).GetProperty("Text"), true, false);
    /// <summary>
    /// The element has no child elements and no attributes, so both arrays are empty.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] {};
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] {};


  }

}

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// A three-way choice between a single No child, one or more Tool children held in a collection,
  /// and a single SubFlow child. _validElement names the branch in use, or is empty when no branch
  /// is in use.
  /// </summary>
  public class Implementation : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected No m_No;
    /// <summary>
    /// Unlike the other branches, this field is not set to null by Init or ClearChoice. An empty
    /// collection stands for the unused branch, and the collection's change event drives the choice
    /// bookkeeping.
    /// </summary>
    protected ToolCol m_Tool;
    protected SubFlow m_SubFlow;
    /// <summary>
    /// Holds "No", "Tool", "SubFlow" or the empty string.
    /// </summary>
    protected string _validElement;

    public Implementation() {Init();}
    public Implementation(string elementName) {Init(); _elementName = elementName; }


    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      m_No = null;

      // Subscribing in Init means every instance, each clone included, tracks changes to its own
      // collection.
      m_Tool = new ToolCol("Tool", "http://www.wfmc.org/2002/XPDL1.0", 1, -1);
      m_Tool.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(Tool_OnChange);
      m_SubFlow = null;
      _elementName = "Implementation";
      _validElement = "";
    }


    /// <summary>
    /// Empties every branch except the one named, then records that name. The Tool collection is
    /// cleared in place rather than replaced, so a reference obtained from the Tool property stays
    /// valid. It is not cleared when Tool is the branch being selected, so items just added
    /// survive. _validElement is assigned last: if Clear raises the change event while Tool was
    /// selected, the handler still sees "Tool" and does nothing.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
      m_No = null;

      if(m_Tool != null && "Tool" != selectedElement ) m_Tool.Clear();
      m_SubFlow = null;
      _validElement = selectedElement;
    }

    /// <summary>
    /// Init in the copy's constructor already made an empty collection wired to the copy's own
    /// handler, so cloned Tool items are added to it one at a time. Those adds can run the handler
    /// and change the copy's selection, which is why _validElement is copied last to restore the
    /// source's value.
    /// </summary>
    public override Object Clone()
    {
      Implementation c = new Implementation(_elementName);
      c.m_No = null;
      if(m_No != null) c.m_No = (No) m_No.Clone();
      foreach(Tool item in m_Tool) c.m_Tool.Add((Tool) item.Clone());
      c.m_SubFlow = null;
      if(m_SubFlow != null) c.m_SubFlow = (SubFlow) m_SubFlow.Clone();
      c._validElement = _validElement;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    /// <summary>
    /// A non-null value selects this branch and empties the others, the Tool collection included.
    /// Assigning null also empties every branch, so it drops whichever branch was selected.
    /// Example: with two tools held, No = new No() clears the tools and ChoiceSelectedElement
    /// becomes "No".
    /// </summary>
    public No No
    {
      get { return m_No; }
      set
      {
        ClearChoice(value == null ? "" : "No");
        if(value == null) m_No = null;
        else m_No = value;
      }
    }

    /// <summary>
    /// This property is read-only. Callers change the branch by adding or removing items, and each
    /// change reaches Tool_OnChange.
    /// </summary>
    public ToolCol Tool {get {return m_Tool;}}
    /// <summary>
    /// Runs on every change to the Tool collection. If Tool is not the selected branch, the first
    /// added item clears No and SubFlow and selects Tool. Example: after No is set, Tool.Add(t)
    /// leaves Count 1, No null and ChoiceSelectedElement "Tool". Once Tool is selected, later
    /// changes are ignored here.
    /// </summary>
    private void Tool_OnChange(Object o, EventArgs args)
    {
      if(_validElement != "Tool") ClearChoice(m_Tool.Count == 0 ? "" : "Tool");
    }

    /// <summary>
    /// Follows the same rule as No: a non-null value selects SubFlow and empties No and the Tool
    /// collection, while null empties all three branches.
    /// </summary>
    public SubFlow SubFlow
    {
      get { return m_SubFlow; }
      set
      {
        ClearChoice(value == null ? "" : "SubFlow");
        if(value == null) m_SubFlow = null;
        else m_SubFlow = value;
      }
    }

    /// <summary>
    /// Returns the name last recorded by ClearChoice rather than checking which field is non-null.
    /// </summary>
    public string ChoiceSelectedElement { get {return _validElement;} }

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    /// <summary>
    /// Marks the children listed below as a choice group, with no text property.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Implementation", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
    /// <summary>
    /// Has one entry per branch, each bound by reflection to its property. No and SubFlow are
    /// optional single objects, and Tool is a collection.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] { new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("No", "http://www.wfmc.org/2002/XPDL1.0", typeof(Implementation).GetProperty("No"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(No)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsCol("Tool", "http://www.wfmc.org/2002/XPDL1.0", typeof(Implementation).GetProperty("Tool"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("SubFlow", "http://www.wfmc.org/2002/XPDL1.0", typeof(Implementation).GetProperty("SubFlow"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(SubFlow)) };
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] {};


  }

}

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// A text-only element that works exactly like Icon. The string lives in _elementText and is
  /// exposed as Text.
  /// </summary>
  public class InitialValue : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected string _elementText;

    public InitialValue() {Init();}
    public InitialValue(string elementName) {Init(); _elementName = elementName; }


    /// <summary>
    /// Resets the shared indicator, the empty text and the default element name.
    /// </summary>
    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      _elementText = "";
      _elementName = "InitialValue";
    }


    /// <summary>
    /// Copies the element name and text into a new instance.
    /// </summary>
    public override Object Clone()
    {
      InitialValue c = new InitialValue(_elementName);
      c._elementText = _elementText;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    public string Text {get {return _elementText;} set { _elementText = value;}}

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    /// <summary>
    /// Binds the element's text content to the Text property; the element has no children and no
    /// attributes.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "InitialValue", "http://www.wfmc.org/2002/XPDL1.0", typeof(InitialValue).GetProperty("Text"), true, false);
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] {};
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] {};


  }

}

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// An element with no content other than the Type attribute. The enum value is paired with
  /// m_IsValidType, which records whether the attribute is present.
  /// </summary>
  public class Join : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_Type m_Type;
    /// <summary>
    /// Init sets this to false, so a new Join has no readable Type until one is assigned or read
    /// in.
    /// </summary>
    protected bool m_IsValidType;

    public Join() {Init();}
    public Join(string elementName) {Init(); _elementName = elementName; }


    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      // A placeholder value that becomes readable only once m_IsValidType is true.
      m_Type = global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_Type.AND;
      m_IsValidType = false;
      _elementName = "Join";
    }


    /// <summary>
    /// Copies the value and its flag together, so an absent Type stays absent in the copy.
    /// </summary>
    public override Object Clone()
    {
      Join c = new Join(_elementName);
      c.m_Type = m_Type;
      c.m_IsValidType = m_IsValidType;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    /// <summary>
    /// While the flag is false, the getter throws LtInvalidStateException instead of returning the
    /// placeholder. Assigning any value sets the flag.
    /// </summary>
    public global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_Type Type
    {
      get { if(!m_IsValidType) throw new LtInvalidStateException("The Property Type is not valid. Set TypeValid = true"); return m_Type;}
      set { m_Type = value; m_IsValidType = true;}
    }
    /// <summary>
    /// Changing the flag resets Type to AND. Going from false to true makes Type readable as AND.
    /// Going from true to false passes through the Type setter, which sets the flag to true, and
    /// the flag is then set to false, so a later read of Type throws. Assigning the current value
    /// changes nothing and keeps Type.
    /// </summary>
    public bool IsValidType
    {
      get { return m_IsValidType;}
      set { if(value != m_IsValidType) { Type = global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Join_Type.AND; m_IsValidType = value; } }
    }

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Join", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] {};
    /// <summary>
    /// Declares the single attribute, which has no namespace. It is read and written through Type,
    /// uses IsValidType as its presence flag, and converts to and from strings with the
    /// Enumerations methods found by name through reflection.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] { new LiquidTechnologies.LtXmlLib5.AttributeInfoEnum("Type", "", typeof(Join).GetProperty("Type"), typeof(Join).GetProperty("IsValidType"), typeof(global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Join_TypeFromString"), typeof(global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Join_TypeToString"), null) };


  }

}

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// A text-only element with the same layout as Icon, holding its content in Text.
  /// </summary>
  public class Length : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected string _elementText;

    public Length() {Init();}
    public Length(string elementName) {Init(); _elementName = elementName; }


    /// <summary>
    /// Resets the shared indicator, the empty text and the default element name.
    /// </summary>
    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      _elementText = "";
      _elementName = "Length";
    }


    /// <summary>
    /// Builds a copy with the same name and text.
    /// </summary>
    public override Object Clone()
    {
      Length c = new Length(_elementName);
      c._elementText = _elementText;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    public string Text {get {return _elementText;} set { _elementText = value;}}

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    /// <summary>
    /// Binds the element text to the Text property; the element has no children and no attributes.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Length", "http://www.wfmc.org/2002/XPDL1.0", typeof(Length).GetProperty("Text"), true, false);
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] {};
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] {};


  }

}

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// A text-only element with the same layout as Icon, holding its content in Text.
  /// </summary>
  public class Limit : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected string _elementText;

    public Limit() {Init();}
    public Limit(string elementName) {Init(); _elementName = elementName; }


    /// <summary>
    /// Resets the shared indicator, the empty text and the default element name.
    /// </summary>
    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      _elementText = "";
      _elementName = "Limit";
    }


    /// <summary>
    /// Builds a copy with the same name and text.
    /// </summary>
    public override Object Clone()
    {
      Limit c = new Limit(_elementName);
      c._elementText = _elementText;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    public string Text {get {return _elementText;} set { _elementText = value;}}

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    /// <summary>
    /// Binds the element text to the Text property; the element has no children and no attributes.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.None, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Limit", "http://www.wfmc.org/2002/XPDL1.0", typeof(Limit).GetProperty("Text"), true, false);
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] {};
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] {};


  }

}

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  /// <summary>
  /// A nine-way choice describing a data type. The setters keep at most one branch field non-null,
  /// and _validElement names that branch. One branch is itself a ListType, so instances can nest.
  /// </summary>
  public class ListType : global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    protected BasicType m_BasicType;
    protected DeclaredType m_DeclaredType;
    protected SchemaType m_SchemaType;
    protected ExternalReference m_ExternalReference;
    protected RecordType m_RecordType;
    protected UnionType m_UnionType;
    protected EnumerationType m_EnumerationType;
    protected ArrayType m_ArrayType;
    protected ListType m_ListType;
    /// <summary>
    /// Holds the element name of the selected branch, or the empty string when no branch is
    /// selected.
    /// </summary>
    protected string _validElement;

    public ListType() {Init();}
    public ListType(string elementName) {Init(); _elementName = elementName; }


    /// <summary>
    /// All nine branches start null and no branch is selected.
    /// </summary>
    protected override void Init()
    {
      global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
      m_BasicType = null;

      m_DeclaredType = null;

      m_SchemaType = null;

      m_ExternalReference = null;

      m_RecordType = null;

      m_UnionType = null;

      m_EnumerationType = null;

      m_ArrayType = null;

      m_ListType = null;

      _elementName = "ListType";
      _validElement = "";
    }


    /// <summary>
    /// Sets all nine branches to null, then records the branch about to be set. Each property
    /// setter calls this before storing its own value, so any earlier selection is dropped.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
      m_BasicType = null;
      m_DeclaredType = null;
      m_SchemaType = null;
      m_ExternalReference = null;
      m_RecordType = null;
      m_UnionType = null;
      m_EnumerationType = null;
      m_ArrayType = null;
      m_ListType = null;
      _validElement = selectedElement;
    }

    /// <summary>
    /// Makes a deep copy in which each non-null branch is copied through its own Clone, so a nested
    /// ListType is copied recursively to its full depth.
    /// </summary>
    public override Object Clone()
    {
      ListType c = new ListType(_elementName);
      c.m_BasicType = null;
      if(m_BasicType != null) c.m_BasicType = (BasicType) m_BasicType.Clone();
      c.m_DeclaredType = null;
      if(m_DeclaredType != null) c.m_DeclaredType = (DeclaredType) m_DeclaredType.Clone();
      c.m_SchemaType = null;
      if(m_SchemaType != null) c.m_SchemaType = (SchemaType) m_SchemaType.Clone();
      c.m_ExternalReference = null;
      if(m_ExternalReference != null) c.m_ExternalReference = (ExternalReference) m_ExternalReference.Clone();
      c.m_RecordType = null;
      if(m_RecordType != null) c.m_RecordType = (RecordType) m_RecordType.Clone();
      c.m_UnionType = null;
      if(m_UnionType != null) c.m_UnionType = (UnionType) m_UnionType.Clone();
      c.m_EnumerationType = null;
      if(m_EnumerationType != null) c.m_EnumerationType = (EnumerationType) m_EnumerationType.Clone();
      c.m_ArrayType = null;
      if(m_ArrayType != null) c.m_ArrayType = (ArrayType) m_ArrayType.Clone();
      c.m_ListType = null;
      if(m_ListType != null) c.m_ListType = (ListType) m_ListType.Clone();
      c._validElement = _validElement;
      return c;
    }

    protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

    /// <summary>
    /// A non-null value empties every other branch. Null empties all branches, even when this
    /// branch was not the selected one. Example: with DeclaredType set, BasicType = null leaves
    /// both null and ChoiceSelectedElement empty.
    /// </summary>
    public BasicType BasicType
    {
      get { return m_BasicType; }
      set
      {
        ClearChoice(value == null ? "" : "BasicType");
        if(value == null) m_BasicType = null;
        else m_BasicType = value;
      }
    }

    /// <summary>
    /// Follows the same rule as BasicType: a non-null value selects "DeclaredType", and null clears
    /// every branch.
    /// </summary>
    public DeclaredType DeclaredType
    {
      get { return m_DeclaredType; }
      set
      {
        ClearChoice(value == null ? "" : "DeclaredType");
        if(value == null) m_DeclaredType = null;
        else m_DeclaredType = value;
      }
    }

    public SchemaType SchemaType
    {
      get { return m_SchemaType; }
      set
      {
        ClearChoice(value == null ? "" : "SchemaType");
        if(value == null) m_SchemaType = null;
        else m_SchemaType = value;
      }
    }

    public ExternalReference ExternalReference
    {
      get { return m_ExternalReference; }
      set
      {
        ClearChoice(value == null ? "" : "ExternalReference");
        if(value == null) m_ExternalReference = null;
        else m_ExternalReference = value;
      }
    }

    /// <summary>
    /// Follows the same rule as BasicType, recording "RecordType" when non-null.
    /// </summary>
    public RecordType RecordType
    {
      get { return m_RecordType; }
      set
      {
        ClearChoice(value == null ? "" : "RecordType");
        if(value == null) m_RecordType = null;
        else m_RecordType = value;
      }
    }

    public UnionType UnionType
    {
      get { return m_UnionType; }
      set
      {
        ClearChoice(value == null ? "" : "UnionType");
        if(value == null) m_UnionType = null;
        else m_UnionType = value;
      }
    }

    public EnumerationType EnumerationType
    {
      get { return m_EnumerationType; }
      set
      {
        ClearChoice(value == null ? "" : "EnumerationType");
        if(value == null) m_EnumerationType = null;
        else m_EnumerationType = value;
      }
    }

    /// <summary>
    /// Follows the same rule as BasicType, recording "ArrayType" when non-null.
    /// </summary>
    public ArrayType ArrayType
    {
      get { return m_ArrayType; }
      set
      {
        ClearChoice(value == null ? "" : "ArrayType");
        if(value == null) m_ArrayType = null;
        else m_ArrayType = value;
      }
    }

    /// <summary>
    /// Named ListTypeA because C# does not allow a member to share its enclosing type's name. The
    /// element metadata still maps the element name ListType to this property, and the recorded
    /// branch name is "ListType".
    /// </summary>
    public ListType ListTypeA
    {
      get { return m_ListType; }
      set
      {
        ClearChoice(value == null ? "" : "ListType");
        if(value == null) m_ListType = null;
        else m_ListType = value;
      }
    }

    /// <summary>
    /// For the nested list branch this returns "ListType", the element name, not the property name
    /// ListTypeA.
    /// </summary>
    public string ChoiceSelectedElement { get {return _validElement;} }

    public override string Namespace { get {return "http://www.wfmc.org/2002/XPDL1.0";} }
    public override XmlObjectBase GetBase() { return this; }
    protected override global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
    protected override global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

    /// <summary>
    /// Marks the nine children listed below as a choice group, with no text property.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new global::LiquidTechnologies.LtXmlLib5.ParentElementInfo(global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Choice, global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "ListType", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
    /// <summary>
    /// Has one optional single-object entry per branch, in declaration order, each bound by
    /// reflection to its property; the last entry binds the element ListType to the property
    /// ListTypeA.
    /// </summary>
    private static readonly global::LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new global::LiquidTechnologies.LtXmlLib5.ElementInfo[] { new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("BasicType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(BasicType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("DeclaredType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(DeclaredType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("SchemaType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(SchemaType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("ExternalReference"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ExternalReference)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("RecordType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(RecordType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("UnionType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(UnionType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("EnumerationType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(EnumerationType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("ArrayType"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ArrayType)), new global::LiquidTechnologies.LtXmlLib5.ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ListType).GetProperty("ListTypeA"), global::LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ListType)) };
    private static readonly global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new global::LiquidTechnologies.LtXmlLib5.AttributeInfo[] {};


  }

}
