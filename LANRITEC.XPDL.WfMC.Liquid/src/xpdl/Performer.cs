/*
 * Models an XPDL Performer element, a leaf whose content is one text value plus any attributes
 * from other namespaces. PerformerCol is a typed list that reads and writes a run of consecutive
 * Performer siblings. Performer declares no child elements, and its static metadata ties the
 * element text to the Text property, so parsing and writing go through that property. Clone copies
 * both the attribute collection and the text.
 */
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// Leaf element holding only text and foreign-namespace attributes, with no children.
  /// </summary>
  public class Performer : XmlCommonBase
  {
    protected AttributeCol       _anyAttributes;
    /// <summary>
    /// Holds the element's text content; Init starts it as empty rather than null.
    /// </summary>
    protected string             _elementText;

    public Performer()
    {
      Init();
    }

    public Performer(string elementName)
    {
      Init();
      _elementName = elementName;
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementText = "";
      _elementName = "Performer";

    }



    /// <summary>
    /// Keeps the element name and clones the attribute collection, so the copy's attributes are
    /// independent of the original's.
    /// </summary>
    public override object Clone()
    {
      Performer clone = new Performer(_elementName);
      clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
      clone._elementText = _elementText;

      return clone;
    }

    protected override string TargetNamespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
    }

    /// <summary>
    /// The setter stores the value as given, with no whitespace handling, unlike Id and Name in
    /// PartnerLinkType.
    /// </summary>
    public string Text
    {
      set { _elementText = value; }
      get { return _elementText; }
    }

    public override string Namespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    public override XmlObjectBase GetBase() { return this; }

    #region ClassInfo

    protected override ParentElementInfo ClassInfo
    {
      get { return ms_parentElementInfo; }
    }

    protected override ElementInfo[] ClassElementInfo
    {
      get { return ms_elementInfo; }
    }

    protected override AttributeInfo[] ClassAttributeInfo
    {
      get { return ms_attributeInfo; }
    }

    /// <summary>
    /// The fifth argument names the Text property as the holder of the element text, which is how
    /// text content reaches _elementText.
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, 
                                                             XmlElementType.Element, 
                                                             "Performer",
                                                             "http://www.wfmc.org/2004/XPDL2.0alpha",// namespace
                                                             typeof( Performer ).GetProperty("Text"),   // the element text

                                                                      true, false);

    /// <summary>
    /// Empty because Performer has no child elements.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = new ElementInfo[]
    {
    };
    
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]
    {
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha",
                                 typeof( Performer ).GetProperty("AnyAttributes"),
                                 true, "##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
    };
#endregion

  }

	/// <summary>
	/// Typed Performer list with its own element name, namespace and occurrence bounds, built the
	/// same way as PartnerLinkTypeCol.
	/// </summary>
	public class PerformerCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;

		internal PerformerCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		public Performer Add( Performer newCls )
		{
			base.Add(newCls);
			return newCls;
		}
		
		/// <summary>
		/// The new item uses the collection's element name, so it is written under the same tag as
		/// parsed items.
		/// </summary>
		public Performer Add( )
		{
			Performer newElement = new Performer(_elementName);
			base.Add(newElement);
			return newElement;
		}


		public void Insert(int index, Performer obj) { _coll.Insert(index, obj); }

		public Performer this[int index]
		{
			get { return (Performer)_coll[index]; }
		}

		public override object Clone()
		{
		    PerformerCol newColl = new PerformerCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach ( Performer value in this._coll ) 
				newColl.Add( (Performer)value.Clone() );

			return newColl;
		}

		/// <summary>
		/// Checks the count against the stored bounds before writing each Performer in list order.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, 
		                                     XmlSerializationContext context, bool isOptionalChoice )
		{
			ValidateCount(context);
			foreach( Performer value in this._coll )
				base.ToXml(value.GetBase(), xmlOut, false, _targetNamespace, context,isOptionalChoice);
		}

		/// <summary>
		/// Reads consecutive matching Performer siblings, skipping non-element nodes. It returns
		/// the first element that does not match, or null at the end, for the parent's next
		/// sequence entry.
		/// </summary>
		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, 
		                                     System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			while( xmlChild != null)
			{
				if ( xmlChild.NodeType == XmlNodeType.Element )
				{
					if ( !XmlObjectBase.DoesElementNameMatch(context,xmlChild, _elementName, _targetNamespace))
					{
						break;
					}

					Performer newElement = new Performer(_elementName);
					XmlObjectBase.FromXml(newElement.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(newElement);
				}

				xmlChild = XmlObjectBase.MoveNextSiblingElement( xmlChild );
			}

			return xmlChild;
		}
    
		protected override string TargetNamespace
		{
			get { return _targetNamespace; }
		}

		public override string Namespace
		{
			get { return _targetNamespace;}
		}
	}

}
