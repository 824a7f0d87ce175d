/*
 * Defines XML-bound element classes for one fixed XPDL 1.0 namespace. Documentation and Duration
 * are text-only elements, and EnumerationType holds a list of EnumerationValue children through
 * EnumerationValueCol. Each class fills static metadata tables in its static constructor and hands
 * them to the library base class through ClassInfo, ClassElementInfo and ClassAttributeInfo, which
 * the base uses to read and write the element. Instance state is set up by Init, which each
 * constructor calls first; the name constructor then replaces the default tag name. Clone builds a
 * fresh instance with the same element name and copies the text or clones each child.
 */
using System;
using System.Xml;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;


//  <documentation>
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// Text-only element: its content lives in Text, and its metadata declares no child elements
	/// and no attributes.
	/// </summary>
	public class Documentation : XmlCommonBase
	{
		#region Constructors
		public Documentation() => Init();

        /// <summary>
        /// Init must run before the name is assigned, because Init resets _elementName to the
        /// default and would overwrite a custom name, such as one a parent collection passes in.
        /// </summary>
        public Documentation(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion   
		/// <summary>
		/// Restores the defaults used by both constructors: empty text and the element's own tag
		/// name.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			_elementText = "";
			_elementName = "Documentation";
		}

		#region Clone method
		/// <summary>
		/// The copy keeps this instance's element name, which can differ from the default when the
		/// name constructor was used, and shares the same immutable text string.
		/// </summary>
		public override object Clone()
		{
			Documentation c = new Documentation(_elementName);
			c._elementText = _elementText;
			return c;
		}
		#endregion
	#region Public Indexers
	#endregion
	#region Public Properties

		protected override string TargetNamespace => "http://www.wfmc.org/2002/XPDL1.0";

		/// <summary>
		/// Holds the element's text content; it starts as an empty string, and the setter stores
		/// whatever it is given, including null.
		/// </summary>
		protected string  _elementText;
		public string Text
		{
			get 
			{
					return (_elementText);
			}
			set 
			{
				_elementText = value;
			}
			}
		public override string Namespace => "http://www.wfmc.org/2002/XPDL1.0";

		public override XmlObjectBase GetBase() => this;
        #endregion
	#region Public methods


	#endregion
	#region Private/Protected/Internal methods




		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		protected override ParentElementInfo ClassInfo => ms_parentElementInfo;

        protected override ElementInfo[] ClassElementInfo => ms_elementInfo;

        protected override AttributeInfo[] ClassAttributeInfo => ms_attributeInfo;

        /// <summary>
        /// Runs once per type before first use and fills the static tables shared by all instances;
        /// the base class reads them through the three Class properties above.
        /// </summary>
        static Documentation()
		{
            // GetProperty finds Text by its exact name, so renaming that property makes it return
            // null and the text content is no longer tied to Text.
            ms_parentElementInfo = new ParentElementInfo(
                XmlObjectBase.XmlElementGroupType.None, // XML Object Group type
                XmlObjectBase.XmlElementType.Element, // Element Ture type
                "Documentation",
                "http://www.wfmc.org/2002/XPDL1.0",  // target namespace
                typeof(Documentation).GetProperty("Text"), // LtXmlObject Property on ParentClass
                true,  // IsSchemaStandard
                false ); // is inTargetNamespace
			// Empty tables, because this element has no child elements and no attributes to map.
			ElementInfo[] elementInfo = new ElementInfo[] {};
			ms_elementInfo = elementInfo;

			AttributeInfo[] attributeInfo = new AttributeInfo[] {};
			ms_attributeInfo = attributeInfo;
        }
	#endregion

		#region Cleanup methods
		#endregion
	} // class

  //  <duration>
  public class Duration : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
  {
    #region Constructors
    /// <summary>
    /// Same layout as Documentation: a text-only element whose content is kept in Text, with Init
    /// restoring empty text and the default tag name.
    /// </summary>
    public Duration() => Init();

    public Duration(string elementName)
    {
      Init();
      _elementName = elementName;
    }
    #endregion
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      _elementText = "";
      _elementName = "Duration";
    }

    #region Clone method
    public override object Clone()
    {
      Duration c = new Duration(_elementName);
      c._elementText = _elementText;
      return c;
    }
    #endregion
    #region Public Indexers
    #endregion
    #region Public Properties

    protected override string TargetNamespace => "http://www.wfmc.org/2002/XPDL1.0";

    protected string _elementText;
    public string Text
    {
      get
      {
        return (_elementText);
      }
      set
      {
        _elementText = value;
      }
    }
    public override string Namespace => "http://www.wfmc.org/2002/XPDL1.0";

    public override XmlObjectBase GetBase() => this;
    #endregion
    #region Public methods


    #endregion
    #region Private/Protected/Internal methods




    private static ParentElementInfo ms_parentElementInfo;
    private static ElementInfo[] ms_elementInfo;
    private static AttributeInfo[] ms_attributeInfo;

    protected override ParentElementInfo ClassInfo => ms_parentElementInfo;

    protected override ElementInfo[] ClassElementInfo => ms_elementInfo;

    protected override AttributeInfo[] ClassAttributeInfo => ms_attributeInfo;

    /// <summary>
    /// The static metadata ties the text content to Text through reflection and declares no child
    /// elements or attributes.
    /// </summary>
    static Duration()
    {
      ms_parentElementInfo = new ParentElementInfo(
          XmlObjectBase.XmlElementGroupType.None, // XML Object Group type
          XmlObjectBase.XmlElementType.Element, // Element Ture type
          "Duration",
          "http://www.wfmc.org/2002/XPDL1.0",  // target namespace
          typeof(Duration).GetProperty("Text"), // LtXmlObject Property on ParentClass
          true,  // IsSchemaStandard
          false); // is inTargetNamespace
      ElementInfo[] elementInfo = new ElementInfo[] { };
      ms_elementInfo = elementInfo;

      AttributeInfo[] attributeInfo = new AttributeInfo[] { };
      ms_attributeInfo = attributeInfo;
    }
    #endregion

    #region Cleanup methods
    #endregion
  } // class

	//  <EnumerationType>
	public class EnumerationType : XmlCommonBase
	{
		#region Constructors
		/// <summary>
		/// Element whose content is a sequence of EnumerationValue children held in one collection;
		/// it has no text content, so its ParentElementInfo receives null for the text property.
		/// </summary>
		public EnumerationType() => Init();

        public EnumerationType(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion
		/// <summary>
		/// Creates a new, empty child collection named after the child tag, with a minimum of 1 and
		/// a maximum of -1, as the field comment records.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
            // init type EnumerationValueCol
            m_EnumerationValue = new EnumerationValueCol("EnumerationValue", "http://www.wfmc.org/2002/XPDL1.0", System.Convert.ToInt32("1"), System.Convert.ToInt32("-1"));
			_elementName = "EnumerationType";
		}

		#region Clone method
		/// <summary>
		/// Deep copy: each child is cloned and added to the new instance's own collection, so edits
		/// to the copy's items leave the original untouched.
		/// </summary>
		public override object Clone()
		{
			EnumerationType c = new EnumerationType(_elementName);
            // clone  list type: EnumerationValueCol
            foreach (EnumerationValue d in m_EnumerationValue)
            {
                c.m_EnumerationValue.Add((EnumerationValue)d.Clone());
            }

            return c;
		}
		#endregion
		#region Public Indexers
		#endregion

		#region Public Properties
		protected override string TargetNamespace => "http://www.wfmc.org/2002/XPDL1.0";

		protected EnumerationValueCol m_EnumerationValue; // minOccurs=1 maxOccurs=-1

		/// <summary>
		/// Exposes the collection without a setter, so callers change the children through it
		/// rather than replacing it.
		/// </summary>
		public EnumerationValueCol EnumerationValue => m_EnumerationValue;

		public override string Namespace => "http://www.wfmc.org/2002/XPDL1.0";

		public override XmlObjectBase GetBase() => this;

		#endregion

		#region Public methods

		#endregion

	#region  Private/Protected/Internal methods

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		protected override ParentElementInfo ClassInfo => ms_parentElementInfo;

        protected override ElementInfo[] ClassElementInfo => ms_elementInfo;

        protected override AttributeInfo[] ClassAttributeInfo => ms_attributeInfo;

        static EnumerationType()
		{
			ms_parentElementInfo = new ParentElementInfo(
				XmlObjectBase.XmlElementGroupType.None,  // XML Object Group type
				XmlObjectBase.XmlElementType.Element,  // Element false type
				"EnumerationType",
				"http://www.wfmc.org/2002/XPDL1.0",  // target namespace
					null,  // LtXmlObject Property on ParentClass
					true,	// IsSchemaStandard
					false ); // is inTargetNamespace

            // Maps the EnumerationValue child sequence to the EnumerationValue property; the count
            // bounds live in the collection itself and are checked by its ToXml.
            ms_elementInfo = new ElementInfo[] { new ElementInfoSeqClsCol("EnumerationValue", "http://www.wfmc.org/2002/XPDL1.0", typeof(EnumerationType).GetProperty("EnumerationValue"), XmlObjectBase.XmlElementType.Element) };
			AttributeInfo[] attributeInfo = new AttributeInfo[] {  };
			ms_attributeInfo = attributeInfo;

		}
	#endregion
		#region Cleanup methods
		#endregion
	} // class
	//EnumerationValueCol collection
	public class EnumerationValueCol : XmlCollectionCommonBase
	{
		/// <summary>
		/// Namespace in which items are written and matched; the collection reports it as both its
		/// TargetNamespace and its Namespace.
		/// </summary>
		protected string _targetNamespace;

		#region Constructors
		/// <summary>
		/// Internal, so only code in this assembly, such as EnumerationType.Init, creates these;
		/// the bounds stored here are the ones ValidateCount checks when writing.
		/// </summary>
		internal EnumerationValueCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		#endregion
		#region Public methods
		public new EnumerationValue Add(EnumerationValue newCls) 
		{
			base.Add(newCls);
			return newCls;
		}

		/// <summary>
		/// The new item carries the collection's element name, so an item added this way is written
		/// with the same tag as the items that were parsed.
		/// </summary>
		public new EnumerationValue Add()
		{
			EnumerationValue newCls = new EnumerationValue(_elementName);
			base.Add(newCls);
			return (newCls);
		}

		public new void Insert(int index, EnumerationValue obj) =>  _coll.Insert(index, obj);

        #endregion
        #region Public Properties
        public new EnumerationValue this[int index] => (EnumerationValue)_coll[index];

        #endregion
        #region Clone methods
        public override object Clone()
		{
			EnumerationValueCol c = new EnumerationValueCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (EnumerationValue b in _coll)
				c.Add((EnumerationValue) b.Clone());
			return c;
		}
		#endregion
		#region xml methods
		/// <summary>
		/// Runs ValidateCount before any item is written, then writes each item in list order using
		/// the collection's own namespace and false for namespace registration.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);
		
			foreach (EnumerationValue b in _coll)
				base.ToXml(b.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

  /// <summary>
  /// Consumes consecutive sibling elements that match the collection's element name and namespace,
  /// parsing each into a new EnumerationValue from its first child element onward. It stops at the
  /// first element that does not match and returns it, or returns null when the siblings run out,
  /// so the caller resumes parsing there. Example: for the siblings EnumerationValue,
  /// EnumerationValue, Other, two items are added and Other is returned.
  /// </summary>
  protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
  {
    for (; xmlChild != null; xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild))
    {
      if (xmlChild.NodeType == XmlNodeType.Element)
      {
        if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
          break;

        EnumerationValue b = new EnumerationValue(_elementName);
        XmlObjectBase.FromXml(b.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
        base.Add(b);
      }
    }
    return xmlChild;
  }
  protected override string TargetNamespace => _targetNamespace;

  public override string Namespace => _targetNamespace;

  #endregion
  }//class EnumerationValueCol 
} // namespace
