/*
 * Models an XPDL 1.0 RecordType element as a single collection of Member children, with no
 * attributes. Init always creates a fresh MemberCol, so the collection is never null. Clone fills
 * the new object's collection with a copy of each Member, in order.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
  using System;
  using System.Reflection;
  using LiquidTechnologies.LtXmlLib5;
  using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

  [Serializable()]
  public class RecordType : XmlCommonBase
  {
    /// <summary>
    /// Exposed only through the read-only Member property, so callers add and remove items on this
    /// collection rather than replacing it.
    /// </summary>
    protected MemberCol m_Member;

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlElementGroupType.None,
      0,
      "RecordType",
      "http://www.wfmc.org/2002/XPDL1.0",
      null,
      true,
      false);

    private static ElementInfo[] ms_elementInfo = new ElementInfo[1] {
      new ElementInfoSeqClsCol(
        "Member", 
        "http://www.wfmc.org/2002/XPDL1.0", 
        typeof(RecordType).GetProperty("Member"), 
        XmlElementType.Element)
    };

    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[0] {
    };

    public RecordType() { Init(); }
    public RecordType(string elementName) { Init(); _elementName = elementName; }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      m_Member = new MemberCol("Member", "http://www.wfmc.org/2002/XPDL1.0", 1, -1);

      _elementName = "RecordType";
    }


    public override object Clone()
    {
      RecordType o = new RecordType(_elementName);

      // Each Member is cloned individually, so the copy's members can be changed without affecting
      // this object's members.
      foreach (Member chk in m_Member) o.m_Member.Add((Member) chk.Clone());

      return o;
    }


    protected override string TargetNamespace { get {return "http://www.wfmc.org/2002/XPDL1.0"; } }

    public MemberCol Member { get { return m_Member; } }

    public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

    public override XmlObjectBase GetBase() { return this; }

    protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
     
    protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
 
    protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
  }
}
