/*
 * Holds the repeated Output elements of a parent; OutputSet builds it with the name "Output", the
 * XPDL namespace, a minimum of 1 and -1 as the upper bound. FromXml turns consecutive matching
 * sibling elements into new Output objects. ToXml writes each item back under the stored
 * namespace. Clone keeps the same bounds and deep copies every item.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
  using System.Xml;
  using LiquidTechnologies.LtXmlLib5;
  using static LiquidTechnologies.LtXmlLib5.Conversions;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  public class OutputCol : XmlCollectionCommonBase {   // Each collection is unique
    protected string _targetNamespace;

    /// <summary>
    /// Keeps the element name and namespace used both to recognise incoming elements and to name
    /// new items, plus the occurrence bounds passed on to count validation.
    /// </summary>
    internal OutputCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
      _targetNamespace = targetNamespace;
      _elementName = elementName;
      _minOccurs = minOccurs;
      _maxOccurs = maxOccurs;
    }

    /// <summary>
    /// Add an existing Output class to the collection
    /// </summary>
    public Output Add(Output newCls) {
      this.Add((object) newCls);
      return newCls;
    }
    /// <summary>
    /// Create and add a new Output class
    /// </summary>      	
    public Output Add() {
      // The new item takes this collection's element name, so it is written under the same tag
      // that FromXml matches when reading.
      Output newCls = new Output(_elementName);
      this.Add((object) newCls);
      return newCls;
    }
    /// <summary>
    /// Insert an existing Output class at the specified index
    /// </summary>
    public void Insert(int index, Output obj) {
      // Goes straight into the underlying list rather than through Add(object).
      _coll.Insert(index, obj);
    }
    /// <summary>
    /// Get a specific Output by index into the collection
    /// </summary>
    public Output this[int index] {
      get  {
        return (Output) _coll[index];
      }
    }
    /// <summary>
    /// Deep clone the Collection
    /// </summary>     
    public override object Clone() {
      OutputCol newColl = new OutputCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
      foreach (Output child in _coll) {
        newColl.Add((object) ((XmlObjectBase) child).Clone());
      }
      return newColl;
    }
    protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
      // Runs the count check before any item is written.
      ValidateCount(context);
      foreach (Output child in _coll) {
        base.ToXml(((XmlObjectBase) child).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
      }
    }
    protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
      // Non-element nodes are skipped. The first element with another name or namespace ends the
      // loop and is returned unconsumed, so the parent can go on from it. A null result means
      // every sibling was read.
      while (xmlChild != null) {
        if (xmlChild.NodeType == XmlNodeType.Element) {
          if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
            break;
          Output memberObject = new Output(_elementName);
          XmlObjectBase.FromXml(((XmlObjectBase) memberObject).GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
          this.Add((object) memberObject);
        }
        xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
      }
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
