using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// <para>20.TypeDeclarations/22.IORules</para>
  /// <para>Declaration of data or application processing rules.
  ///        Actual IO Rules definition can be provided as simple (text) file or as part of the XPDL package using Xpression elements</para>
  /// <para>The generated code for this complexType has restrictions enforced that are not detectable from the complexType definition alone </para>
  /// </summary>
  public class IORules : XmlCommonBase
  {
    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules
    /// </summary>
    public IORules(){ Init(); }


    /// <summary>
    /// Construct a new LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules
    /// </summary>
    /// <param name="elementName">Element to use for the outer XML tag</param>
    public IORules(string elementName){ Init(); _elementName = elementName; }

    /// <summary>
    /// Initialise this instance of the IORules class.
    /// </summary>
    protected override void Init()
    {
      // Every instance sets this registration field to zero before any member is initialised.
      Registration.iRegistrationIndicator = 0;
      // The bounds 1 and -1 say at least one Expression is required and there is no upper limit. A
      // new instance starts with none, so it does not yet meet this minimum.
      m_Expression = new ExpressionTypeCol("Expression", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
      // Extra elements from other namespaces are allowed, from zero up to any number.
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "IORules";
    }

    /// <summary>
    /// Deep clone the LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules instance.
    /// </summary>
    /// <returns>A new deep cloned instance of LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules</returns>
    public override object Clone() 
    {
      IORules c = new IORules(_elementName);
      // Each Expression and extra element is cloned into the copy's own collections, so the two
      // instances share no child objects.
      foreach (ExpressionType o in m_Expression) c.m_Expression.Add((ExpressionType)o.Clone());
      foreach (Element o in m_AnyElement) c.m_AnyElement.Add((Element)o.Clone());
      // The attribute collection made by Init is replaced by a clone of this instance's
      // attributes.
      c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      return c;
    }

    /// <summary>
    /// The XML namespace (targetNamespace) for the http://www.wfmc.org/2004/XPDL2.0alpha schema document.
    /// </summary>
    protected override string TargetNamespace
    {
      get{ return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }


    /// <summary>
    /// This property returns the Expression collection.
    /// </summary>
    public ExpressionTypeCol Expression
    {
      // There is no setter. Callers change the contents of this collection, and the collection
      // object itself is never replaced.
      get { return m_Expression; }

    }


    /// <summary>
    /// This property returns the AnyElement collection.
    /// </summary>
    public ElementCol AnyElement
    {
      get { return m_AnyElement; }

    }


    /// <summary>
    /// Get the XmlAttributes not in the list of known attributes for this class.
    /// </summary>
    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
    }


    /// <summary>
    /// Gets the default XML namespace for this class
    /// </summary>
    public override string Namespace
    {
      get{ return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// Gets a reference to this</summary>
    /// <returns>A reference to this class</returns>
    public override XmlObjectBase GetBase() { return this; }


    /// <summary>
    /// Protected property holding the parent element information required by this XmlObjectBase concrete type
    /// </summary>
    protected override ParentElementInfo ClassInfo 
    { get { return ms_parentElementInfo; } }


    /// <summary>
    /// Protected property holding the element information required by this XmlObjectBase concrete type
    /// </summary>
    protected override ElementInfo[] ClassElementInfo 
    { get { return ms_elementInfo; } }


    /// <summary>
    /// Protected property holding the attribute information required by this XmlObjectBase concrete type
    /// </summary>
    protected override AttributeInfo[] ClassAttributeInfo 
    { get { return ms_attributeInfo; } }



    /// <summary>
    /// The Expression value of this instance
    /// </summary>
    protected ExpressionTypeCol m_Expression;
    /// <summary>
    /// The AnyElement value of this instance
    /// </summary>
    protected ElementCol m_AnyElement;
    /// <summary>
    /// The collection of any attributes value of this instance
    /// </summary>
    protected AttributeCol _anyAttributes;
    /// <summary>
    /// Holds the parent element information required by this XmlObjectBase concrete type
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo;
    /// <summary>
    /// Holds the element information required by this XmlObjectBase concrete type
    /// </summary>
    private static ElementInfo[] ms_elementInfo;
    /// <summary>
    /// Holdes the attribute information required by this XmlObjectBase concrete type
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo;
    /// <summary>
    /// Static constructor
    /// </summary>
    static IORules()
    {
      // The Sequence group means that on output the Expression elements come before any extra
      // elements, following the order of ms_elementInfo below.
      ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "IORules", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
      // The entries are looked up by property name, so renaming Expression or AnyElement breaks
      // serialisation.
      ms_elementInfo = new ElementInfo[]
      {
        new ElementInfoSeqClsCol("Expression", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IORules).GetProperty("Expression"), XmlObjectBase.XmlElementType.Element),
        new ElementInfoSeqUntpdCol("AnyElement", "", typeof(IORules).GetProperty("AnyElement"))
      };
      ms_attributeInfo = new AttributeInfo[]
      {
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(IORules).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
      };
    }
  }  // End of LANRITEC.XPDL.WfMC.Liquid.xpdl.IORules
}  // End of namespace
