/*
 * Holds a run of OutputSet elements under one element name and namespace, with occurrence bounds
 * kept for validation when writing. Reading takes each consecutive matching sibling element as a
 * new OutputSet and starts that object's own parsing at the element's first element child. Writing
 * emits every item in list order under the stored namespace. Cloning keeps the name, namespace and
 * bounds and deep copies each item.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  using System.Xml;
  using LiquidTechnologies.LtXmlLib5;
  using static LiquidTechnologies.LtXmlLib5.Conversions;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  public class OutputSetCol : XmlCollectionCommonBase {   // Each collection is unique
    protected string _targetNamespace;

    /// <summary>
    /// Only code in the same assembly can create this collection, and it fixes the element name,
    /// namespace and bounds for its lifetime.
    /// </summary>
    internal OutputSetCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
      _targetNamespace = targetNamespace;
      _elementName = elementName;
      _minOccurs = minOccurs;
      _maxOccurs = maxOccurs;
    }

    /// <summary>
    /// Add an existing OutputSet class to the collection
    /// </summary>
    public OutputSet Add(OutputSet newCls) {
      this.Add((object) newCls);
      return newCls;
    }
    /// <summary>
    /// Create and add a new OutputSet class
    /// </summary>      	
    public OutputSet Add() {
      // The new item takes the collection's element name, so it is written under the tag that
      // FromXml looks for.
      OutputSet newCls = new OutputSet(_elementName);
      this.Add((object) newCls);
      return newCls;
    }
    /// <summary>
    /// Insert an existing OutputSet class at the specified index
    /// </summary>
    public void Insert(int index, OutputSet obj) {
      // Inserts directly into the underlying list, not through Add(object).
      _coll.Insert(index, obj);
    }
    /// <summary>
    /// Get a specific OutputSet by index into the collection
    /// </summary>
    public OutputSet this[int index] {
      get  {
        return (OutputSet) _coll[index];
      }
    }
    /// <summary>
    /// Deep clone the Collection
    /// </summary>     
    public override object Clone() {
      // The bounds are carried over, so the clone is checked against the same counts as the
      // original.
      OutputSetCol newColl = new OutputSetCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
      foreach (OutputSet child in _coll) {
        newColl.Add((object) ((XmlObjectBase) child).Clone());
      }
      return newColl;
    }
    protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
      // The count check runs before the loop, so it comes before any OutputSet is written.
      ValidateCount(context);
      foreach (OutputSet child in _coll) {
        base.ToXml(((XmlObjectBase) child).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
      }
    }
    protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
      while (xmlChild != null) {
        if (xmlChild.NodeType == XmlNodeType.Element) {
          // A mismatched element stops the run without being read; it is returned so the enclosing
          // parser can try it against the next expected member.
          if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
            break;
          OutputSet memberObject = new OutputSet(_elementName);
          XmlObjectBase.FromXml(((XmlObjectBase) memberObject).GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
          this.Add((object) memberObject);
        }
        xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
      }
      // Null once the siblings run out; otherwise the first element that did not match.
      return xmlChild;
    }

    protected override string TargetNamespace {
      get  {
        return _targetNamespace;
      }
    }
    public override string Namespace {
      get  {
        return _targetNamespace;
      }
    }
  }
}
