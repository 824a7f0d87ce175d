using LiquidTechnologies.LtXmlLib5;
using System;
using System.Reflection;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	#region Element_Documentation  Element
	/// <summary>
	///  This class is a representation of the xsd element Documentation
	/// </summary> 
	public class Documentation: XPDL2.XmlCommonBase
	{
		/// <summary>
		/// Attributes from namespaces other than the XPDL target namespace, kept so they survive a
		/// read and write round trip.
		/// </summary>
		protected AttributeCol _anyAttributes;
		protected string _elementText;
	
	#region  Constructors 
		/// <summary>
		///  constructor with the default element name "Documentation"
		/// </summary>
		public Documentation() : base()
		{
			// Init sets the default element name, so a caller that needs a different name must
			// assign it after Init.
			Init();
		}
		/// <summary>
		///  constructor with element name
		/// </summary>
		/// <param name="elementName">The local name of the  element</param> 
		public Documentation(string elementName): base()
		{
			Init();
			// This must come after Init, because Init resets the element name to "Documentation".
			_elementName = elementName;
		}
		#endregion  // Constructors

		/// <summary>
		///  Init the objects members
		/// </summary>
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0; //<-- This code ensures that the assembly containing this code was properly registered.
			// Any attribute whose namespace differs from the XPDL target namespace is collected
			// here rather than rejected.
			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");;
			_elementText = ""; // This member stores the elements actual content.
			_elementName ="Documentation"; 
		}
		/// <summary>
		///  Init the object when cloning
		/// </summary>
		public override object Clone()
		{  
		    // The copy keeps the current element name, including a custom one passed at
		    // construction.
		    Documentation  target = new Documentation(_elementName);
			target._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			// Strings are immutable, so sharing the reference gives the copy independent text.
			target._elementText = _elementText;
			return target;
		}

		/////////////////////////////////////////////////////////////////////
		//  mehods and properties to retrieve info about the element

		/// <summary>
		///  returns the target namespace of this element
		/// </summary>
		protected override string TargetNamespace{
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}
 
		/// <summary>
		///  Collection of all the attributes not defined in the schema
		/// </summary>
		public AttributeCol AnyAttributes {
			get { return _anyAttributes; }
		}
  
		/// <summary>
		///  The underlying text of the class
		/// </summary>
		public string Text{
			get { return _elementText; }
			set { _elementText = value; }
		}

		/// <summary>
		///  the namespace of the object
		/// </summary>
		public override string Namespace{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}

		/// <summary>
		///  returns a reference to itself
		/// </summary>
		public override XmlObjectBase GetBase(){ return this;}
  
		static ParentElementInfo ms_parentElementInfo;
		/// <summary>
		///  Stores the metadata associated with this element
		/// </summary>
		protected override ParentElementInfo ClassInfo{
			get { return ms_parentElementInfo;}
		}

		static ElementInfo[] ms_elementInfo;
		protected override ElementInfo[] ClassElementInfo{
			get { return ms_elementInfo;}
		}
		static AttributeInfo[] ms_attributeInfo;
		protected override AttributeInfo[] ClassAttributeInfo { 
			get { return ms_attributeInfo;}
		}
		/// <summary>
		/// The static metadata binds the element's text content to the Text property by reflection,
		/// so renaming Text breaks reading and writing. There are no child elements.
		/// </summary>
		static Documentation(){
			
			// Metadata for content element
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence,  XmlObjectBase.XmlElementType.Element,  "Documentation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Documentation).GetProperty("Text"), true, false);

			//Element/property metadata
			ms_elementInfo = new ElementInfo[]{};
			
			// Attribute metadata
			ms_attributeInfo = new AttributeInfo[] {
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Documentation).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
			};
		}
	}
	#endregion  // Element_Documentation
}
