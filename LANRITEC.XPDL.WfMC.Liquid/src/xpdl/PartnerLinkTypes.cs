/*
 * Models an XPDL PartnerLinkTypes element that holds one or more PartnerLinkType children. Each
 * child carries Id and name attributes, Role children, and elements and attributes from other
 * namespaces. Each class keeps its data in collection fields built by Init. It describes its XML
 * shape in static metadata tables, handed to its base class through the ClassInfo,
 * ClassElementInfo and ClassAttributeInfo overrides, with each entry pointing at a public property
 * by reflection. PartnerLinkTypeCol reads a run of consecutive matching sibling elements into new
 * PartnerLinkType objects and writes them back in list order. Clone copies deeply all the way down
 * the tree.
 */
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
  /// <summary>
  /// One partner link type. Inside its Sequence group, Role children come before foreign-namespace
  /// elements, because ms_elementInfo lists them in that order.
  /// </summary>
  public class PartnerLinkType : XmlCommonBase
  {
    protected string              m_Id;
    protected string              m_Name;
    protected RoleCol            m_Role;
    protected ElementCol         m_AnyElement;
    protected AttributeCol       _anyAttributes;

    public PartnerLinkType()
    {
      Init();
    }

    /// <summary>
    /// Init runs first and sets the default name "PartnerLinkType", so the assignment after it is
    /// what lets a collection create items under a different element name.
    /// </summary>
    public PartnerLinkType(string elementName)
    {
      Init();
      _elementName = elementName;
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      m_Id = "";
      m_Name = "";
      // Every collection is recreated here, so running Init on an existing object would drop any
      // children already added.
      m_Role = new RoleCol("Role", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, 2);
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "PartnerLinkType";

    }



    /// <summary>
    /// The element name is copied, so a clone of an item created under a custom name keeps that
    /// name. Role and AnyElement items are cloned one by one into the fresh collections that the
    /// clone's Init created. The Id and Name strings can be shared because .NET strings are
    /// immutable.
    /// </summary>
    public override object Clone()
    {
      PartnerLinkType clone = new PartnerLinkType(_elementName);
	  clone.m_Id = m_Id;
	  clone.m_Name = m_Name;

      foreach ( Role value in m_Role ) 
		clone.m_Role.Add( (Role)value.Clone() );
      
      foreach ( Element value in m_AnyElement ) 
		clone.m_AnyElement.Add( (Element)value.Clone() );
      clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();

      return clone;
    }

    protected override string TargetNamespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// The setter collapses whitespace, matching the Collapse rule declared for the "Id" attribute
    /// entry in ms_attributeInfo, which references this property.
    /// </summary>
    public string Id
    {
      set 
	  { 
		value = WhitespaceUtils.Collapse(value);
		m_Id = value; 
	  }
      get { return m_Id; }
    }

    /// <summary>
    /// Unlike Id, Name keeps its whitespace as given (Preserve). It maps to the lower-case "name"
    /// attribute, not "Name".
    /// </summary>
    public string Name
    {
      set 
	  { 
		value = WhitespaceUtils.Preserve(value);
		m_Name = value; 
	  }
      get { return m_Name; }
    }

    /// <summary>
    /// Read-only: callers add and remove roles through the returned collection rather than
    /// replacing it, so the instance built by Init is the one the metadata reaches by reflection.
    /// </summary>
    public RoleCol Role
    {
      get { return m_Role; }
    }

    public ElementCol AnyElement
    {
      get { return m_AnyElement; }
    }
    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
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
    /// Declares a Sequence element named "PartnerLinkType" in the XPDL namespace. The null argument
    /// is where Performer passes its text property, so this element carries no text content.
    /// </summary>
    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, 
                                                             XmlElementType.Element, 
                                                             "PartnerLinkType",
                                                             "http://www.wfmc.org/2004/XPDL2.0alpha",// namespace
                                                             null,
                                                                      true, false);

    /// <summary>
    /// Order matters: Role entries come before AnyElement entries in the sequence, so roles are
    /// expected ahead of foreign-namespace elements.
    /// </summary>
    private static ElementInfo[] ms_elementInfo = new ElementInfo[]
    {
      new ElementInfoSeqClsCol ("Role", "http://www.wfmc.org/2004/XPDL2.0alpha", 
                                 typeof( PartnerLinkType ).GetProperty("Role"), 
                                 XmlElementType.Element ),
      new ElementInfoSeqUntpdCol ("AnyElement", "", 
                               typeof( PartnerLinkType ).GetProperty("AnyElement") 
																)
    };
    
    /// <summary>
    /// Maps the XML attribute "Id" to the Id property and "name" to Name, each with empty
    /// restrictions. The last entry gathers attributes from other namespaces into AnyAttributes.
    /// </summary>
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]
    {
      new AttributeInfoPrimitive("Id", "", 
                                 typeof( PartnerLinkType ).GetProperty("Id"), 
                                 Conversions.ConversionType.type_string, null,
                                 WhitespaceUtils.WhitespaceRule.Collapse, 
                                 new PrimitiveRestrictions("", -1,-1, "","","","",-1), null),
      new AttributeInfoPrimitive("name", "", 
                                 typeof( PartnerLinkType ).GetProperty("Name"), 
                                 Conversions.ConversionType.type_string, null,
                                 WhitespaceUtils.WhitespaceRule.Preserve, 
                                 new PrimitiveRestrictions("", -1,-1, "","","","",-1), null),
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha",
                                 typeof( PartnerLinkType ).GetProperty("AnyAttributes"),
                                 true, "##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
    };
#endregion

  }

	/// <summary>
	/// Typed list of PartnerLinkType items that carries its own element name, namespace and
	/// occurrence bounds. PartnerLinkTypes uses it for its children.
	/// </summary>
	public class PartnerLinkTypeCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;

		/// <summary>
		/// Internal, so only this assembly creates these collections. The bounds go into base
		/// fields that ValidateCount checks when writing.
		/// </summary>
		internal PartnerLinkTypeCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		public PartnerLinkType Add( PartnerLinkType newCls )
		{
			base.Add(newCls);
			return newCls;
		}
		
		/// <summary>
		/// Creates the item with the collection's element name, so it is written under the same tag
		/// as items read by FromXml.
		/// </summary>
		public PartnerLinkType Add( )
		{
			PartnerLinkType newElement = new PartnerLinkType(_elementName);
			base.Add(newElement);
			return newElement;
		}


		/// <summary>
		/// Inserts straight into the underlying list at index, through _coll rather than base.Add.
		/// </summary>
		public void Insert(int index, PartnerLinkType obj) { _coll.Insert(index, obj); }

		public PartnerLinkType this[int index]
		{
			get { return (PartnerLinkType)_coll[index]; }
		}

		/// <summary>
		/// Rebuilds with the same name, namespace and bounds, then clones each item, so the copy
		/// shares no PartnerLinkType objects with the original.
		/// </summary>
		public override object Clone()
		{
		    PartnerLinkTypeCol newColl = new PartnerLinkTypeCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach ( PartnerLinkType value in this._coll ) 
				newColl.Add( (PartnerLinkType)value.Clone() );

			return newColl;
		}

		/// <summary>
		/// Checks the item count against the stored bounds before writing anything, then writes
		/// each item under this collection's namespace in list order.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, 
		                                     XmlSerializationContext context, bool isOptionalChoice )
		{
			ValidateCount(context);
			foreach( PartnerLinkType value in this._coll )
				base.ToXml(value.GetBase(), xmlOut, false, _targetNamespace, context,isOptionalChoice);
		}

		/// <summary>
		/// Consumes consecutive sibling elements whose name and namespace match, skipping
		/// non-element nodes. At the first element that does not match, it stops and returns that
		/// node so the parent can continue with its next sequence entry; if the siblings run out,
		/// it returns null. Example: siblings PartnerLinkType, PartnerLinkType, Foo give two items
		/// and return Foo.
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

					PartnerLinkType newElement = new PartnerLinkType(_elementName);
					// Each new item is filled from its own element, starting at the first element
					// among that element's children.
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

	/// <summary>
	/// Container element whose sequence is one or more PartnerLinkType children followed by
	/// foreign-namespace elements. Its only attributes are those from other namespaces.
	/// </summary>
	public class PartnerLinkTypes : XmlCommonBase
	{
    protected PartnerLinkTypeCol m_PartnerLinkType;
    protected ElementCol         m_AnyElement;
    protected AttributeCol       _anyAttributes;

    public PartnerLinkTypes()
    {
      Init();
    }

    public PartnerLinkTypes(string elementName)
    {
      Init();
      _elementName = elementName;
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;

      // At least one PartnerLinkType is required, and the collection checks this count when
      // writing.
      m_PartnerLinkType = new PartnerLinkTypeCol("PartnerLinkType", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
      m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
      _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
      _elementName = "PartnerLinkTypes";

    }



    /// <summary>
    /// Deep copy: each PartnerLinkType and each any-element is cloned into the collections that
    /// Init created for the clone.
    /// </summary>
    public override object Clone()
    {
      PartnerLinkTypes clone = new PartnerLinkTypes(_elementName);
	  
      foreach ( PartnerLinkType value in m_PartnerLinkType ) 
		clone.m_PartnerLinkType.Add( (PartnerLinkType)value.Clone() );
      
      foreach ( Element value in m_AnyElement ) 
		clone.m_AnyElement.Add( (Element)value.Clone() );
      clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();

      return clone;
    }

    protected override string TargetNamespace
    {
      get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
    }

    /// <summary>
    /// This property name must stay equal to the string passed to GetProperty in ms_elementInfo;
    /// renaming it makes that lookup return null.
    /// </summary>
    public PartnerLinkTypeCol PartnerLinkType
    {
      get { return m_PartnerLinkType; }
    }

    public ElementCol AnyElement
    {
      get { return m_AnyElement; }
    }
    public AttributeCol AnyAttributes
    {
      get { return _anyAttributes; }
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

    private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, 
                                                             XmlElementType.Element, 
                                                             "PartnerLinkTypes",
                                                             "http://www.wfmc.org/2004/XPDL2.0alpha",// namespace
                                                             null,
                                                                      true, false);

    private static ElementInfo[] ms_elementInfo = new ElementInfo[]
    {
      new ElementInfoSeqClsCol ("PartnerLinkType", "http://www.wfmc.org/2004/XPDL2.0alpha", 
                                 typeof( PartnerLinkTypes ).GetProperty("PartnerLinkType"), 
                                 XmlElementType.Element ),
      new ElementInfoSeqUntpdCol ("AnyElement", "", 
                               typeof( PartnerLinkTypes ).GetProperty("AnyElement") 
																)
    };
    
    private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]
    {
        new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha",
                                 typeof( PartnerLinkTypes ).GetProperty("AnyAttributes"),
                                 true, "##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
    };
    #endregion

  }
}
