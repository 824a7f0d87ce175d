/*
 * Holds an ordered list of Role objects that all share one element name and namespace, and moves
 * them to and from XML. Roles added through Add are given the collection's element name. ToXml
 * checks the count against the min and max bounds, then writes each role in list order. FromXml
 * consumes a run of consecutive matching sibling elements and returns the first element it did not
 * consume, so the caller can carry on parsing from there.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class RoleCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
    protected string _targetNamespace;

    /// <summary>
    /// Only code in this assembly can create it; the min and max bounds are kept for the count
    /// check made when writing.
    /// </summary>
    internal RoleCol (string elementName, string targetNamespace, int minOccurs, int maxOccurs) 
    {
      _targetNamespace =  targetNamespace;    
      _elementName = elementName;
      _minOccurs = minOccurs;
      _maxOccurs = maxOccurs;
    }
    public Role Add (  Role newCls) 
    {
      // Renames the incoming role so it serialises under this collection's element name, whatever
      // name it carried before.
      SetElementName (newCls.GetBase(), _elementName);
      base.Add (newCls); 
      return newCls; 
    }
    public Role Add () 
    {
      Role newCls = new Role(_elementName); 
      base.Add (newCls); 
      return newCls; 
    }
    public void Insert (int index, Role obj)
    {
       // Goes straight to the inner list, so unlike Add it leaves the role's element name as it
       // is.
       _coll.Insert (index, obj);
    }
    public Role this [int index] 
    {
      get { return (Role)_coll[index];}
    }
    public override object Clone()
    {
      RoleCol clone = new RoleCol (_elementName, _targetNamespace, _minOccurs, _maxOccurs);

      foreach (Role ele in _coll)
        clone.Add((object)ele.Clone());
      
      return clone;
    }


    protected override void ToXml (LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice) 
    {
      ValidateCount (context);
      foreach (Role ele in _coll)
        base.ToXml (ele.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
    }    


    protected override System.Xml.XmlElement FromXml (System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
    {
      for (; xmlChild != null; xmlChild = LiquidTechnologies.LtXmlLib5.XmlObjectBase.MoveNextSiblingElement(xmlChild))
      {
        if (xmlChild.NodeType == System.Xml.XmlNodeType.Element)
        {
          // Matching stops at the first element with another name, and that element is returned so
          // the next collection or field can parse it.
          if (LiquidTechnologies.LtXmlLib5.XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
          {
            Role ele = new Role(_elementName);
            LiquidTechnologies.LtXmlLib5.XmlObjectBase.FromXml(ele.GetBase(), xmlChild, LiquidTechnologies.LtXmlLib5.XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
            base.Add(ele);
          }
          else
            break;
        }
      }
      // Null when every remaining sibling was a matching role.
      return xmlChild;
    }
    

    protected override string TargetNamespace
    {
      get { return _targetNamespace;}
    }

    public override string Namespace
    {
      get{return _targetNamespace;}
    }
  }
}
