using LiquidTechnologies.LtXmlLib5;
using System;
using System.Reflection;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	#region Element_Ejb  Element
	/// <summary>
	///  This class is a representation of the xsd element Ejb
	/// </summary> 
	public class Ejb: XPDL2.XmlCommonBase
	{
	
		protected JndiName m_JndiName;
		protected HomeClass m_HomeClass;
		protected Method m_Method;
		/// <summary>
		/// Holds elements from other namespaces, which the metadata places after Method in the
		/// sequence.
		/// </summary>
		protected ElementCol m_AnyElement; // A collection of all the elements in this class not defined by schema.

		protected AttributeCol _anyAttributes;

		#region  Constructors 
		/// <summary>
		///  Constructor without namespace or prefix
		/// and with element name set to "Ejb"
		/// </summary>
		public Ejb() : base(){Init();}
		/// <summary>
		///  Contructor with element name
		/// </summary>
		/// <param name="elementName">The local name of the  element</param> 
		public Ejb(string elementName): base()
		{
			// Init builds all three mandatory child elements, so a new object never starts with
			// them null.
			Init();
			// This must come after Init, because Init resets the element name to "Ejb".
			_elementName = elementName;
		}
		#endregion  // Constructors // 

		/// <summary>
		///  init the object class members
		/// </summary>
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0; //<-- This code ensures that the assembly containing this code was properly registered.
			// Each child is created with its own element name, matching the names the setters
			// force below.
			m_JndiName = new JndiName("JndiName");
			m_HomeClass = new HomeClass("HomeClass");
			m_Method = new Method("Method");
			// The arguments 0 and -1 give a lower bound of zero and no upper bound on the number
			// of foreign elements.
			m_AnyElement = new ElementCol("", "##other","http://www.wfmc.org/2004/XPDL2.0alpha",0,-1); // By default, AnyElement is collection of 0 or more elements from any namespace other than the target namespace.
			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");;
			_elementName = "Ejb";						
		}
		/// <summary>
		///  object cloning
		/// </summary>
		public override object Clone()
		{  
			// Do common stuff and allocate new object to clone into
			Ejb  c = new Ejb(_elementName);
			// Clone the elements in this class
			c.m_JndiName = null;
			// Each child is deep-cloned, so changes to the copy do not reach this object's
			// children.
			if (m_JndiName != null)
         		c.m_JndiName = (JndiName)m_JndiName.Clone();
			c.m_HomeClass = null;
			if (m_HomeClass != null)
         		c.m_HomeClass = (HomeClass)m_HomeClass.Clone();
			c.m_Method = null;
			if (m_Method != null)
         		c.m_Method = (Method)m_Method.Clone();
			// Foreign elements are cloned one by one into the copy's own collection, which Init
			// created empty.
			foreach( Element v in m_AnyElement)
         		c.m_AnyElement.Add((Element)v.Clone());

			// Clone the attributes
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return c;
		}

		/////////////////////////////////////////////////////////////////////
		//  methods and properties to retrieve inforamtion from this class

		/// <summary>
		///  returns the target namespace of this element
		/// </summary>
		protected override string TargetNamespace{
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		#region Elements

		// The elements in this entity

		// JndiName property

		/// <summary>
		///  The JndiName element accessor
		/// </summary>
		public JndiName JndiName{
			get { return m_JndiName;}
			set { 
				// All three children are mandatory. The setter passes the value to
				// Throw_IfPropertyIsNull, and renames a non-null value to the schema name.
				Throw_IfPropertyIsNull(value, "JndiName"); 
				if (value != null)
					SetElementName(value, "JndiName");
				m_JndiName = value;
			}
		}
		
		// HomeClass property

		/// <summary>
		///  The HomeClass element accessor
		/// </summary>
		public HomeClass HomeClass{
			get { return m_HomeClass;}
			set { 
				// The element name is forced to "HomeClass" whatever name the assigned object
				// carried.
				Throw_IfPropertyIsNull(value, "HomeClass"); 
				if (value != null)
					SetElementName(value, "HomeClass");
				m_HomeClass = value;
			}
		}
		
		// Method property

		/// <summary>
		///  The Method element accessor
		/// </summary>
		public Method Method{
			get { return m_Method;}
			set { 
				// The element name is forced to "Method" whatever name the assigned object
				// carried.
				Throw_IfPropertyIsNull(value, "Method"); 
				if (value != null)
					SetElementName(value, "Method");
				m_Method = value;
			}
		}
		#endregion // Elements

		#region AnyElement
		/// <summary>
		/// AnyElement property is represents a collection (0,unbounded) of 
		/// elements that match this definition
		/// </summary>
		public ElementCol AnyElement {
			get { return m_AnyElement; }
		}
		#endregion // AnyElement

		#region Attributes
		/// <summary>
		///  Collection of all the attributes not defined in the schema
		/// </summary>
		public AttributeCol AnyAttributes {
			get { return _anyAttributes; }
		}
		#endregion // attributes

		/// <summary>
		///  the namespace of the object
		/// </summary>
		public override string Namespace{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		/// <summary>
		///  returns a reference to itself
		/// </summary>
		public override XmlObjectBase GetBase(){ return this;}

		#region Info

		// Define the attributes/properties of this class
		static ParentElementInfo ms_parentElementInfo;
		protected override ParentElementInfo ClassInfo{
			get{ return ms_parentElementInfo; }
		}

		// Define the attributes/properties of the elements within this class
		static ElementInfo[] ms_elementInfo;
		protected override ElementInfo[] ClassElementInfo{
			get{ return ms_elementInfo; }
		}

		// Define the attributes/properties of the attributes within this class
		static AttributeInfo[] ms_attributeInfo;
		protected override AttributeInfo[] ClassAttributeInfo { 
			get{ return ms_attributeInfo; }
		}

		/// <summary>
		/// The order of the element metadata gives the sequence order used for XML: JndiName,
		/// HomeClass, Method, then any foreign elements. Property names are looked up by reflection
		/// and must match the property names exactly.
		/// </summary>
		static Ejb(){
			
			// Metadata for complex content.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence,  XmlObjectBase.XmlElementType.Element,  "Ejb", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

			// Element metadata
			ms_elementInfo = new ElementInfo[] {
				new ElementInfoSeqClsMnd("JndiName", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Ejb).GetProperty("JndiName"), XmlObjectBase.XmlElementType.Element, typeof(JndiName), false),
				new ElementInfoSeqClsMnd("HomeClass", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Ejb).GetProperty("HomeClass"), XmlObjectBase.XmlElementType.Element, typeof(HomeClass), false),
				new ElementInfoSeqClsMnd("Method", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Ejb).GetProperty("Method"), XmlObjectBase.XmlElementType.Element, typeof(Method), false),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Ejb).GetProperty("AnyElement")),
			};

			// Attribute metadata
			ms_attributeInfo = new AttributeInfo[] {
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Ejb).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
			};
		}
		#endregion  // Info
	}
	#endregion  // Element_Ejb
}
