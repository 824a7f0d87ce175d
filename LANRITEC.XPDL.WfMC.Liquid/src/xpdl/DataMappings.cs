/*
 * Models the DataMappings wrapper element: a list of DataMapping children, followed by foreign
 * elements and foreign attributes. Init creates the typed child collection. The static metadata
 * ties it to the DataMapping property, so the serializer writes and reads the children through
 * DataMappingCol. DataMappingCol reads consecutive DataMapping siblings and stops at the first
 * element that does not match. Clone deep-copies each child and each foreign item into a fresh
 * instance.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl{
	using LiquidTechnologies.LtXmlLib5;
	using static LiquidTechnologies.LtXmlLib5.Conversions;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

	/// <summary>
	///   Defines the DataMappings Element
	/// </summary>
	///	<xsd>
	/// 	<xsd:element name="DataMappings">
	///			<xsd:complexType>
	///				<xsd:element name="DataMapping" maxOccurs="unbounded" minOccurs="0">
	///				<xsd:any namespace="##other" processContents="lax"></xsd:any>
	///				<xsd:anyAttribute namespace="##other" processContents="lax"/>
	///			</xsd:complexType>
	///		</xsd:element>
	/// </xsd>
	public class DataMappings : XmlCommonBase
	{
		/// <summary>
		/// Has no setter; callers add children through DataMappingCol.Add, which names each new
		/// DataMapping after this collection's element name.
		/// </summary>
		protected DataMappingCol m_DataMapping;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public DataMappings()
		{
			Init();
		}

		/// <summary>
		/// Creates an instance of DataMappings
		/// </summary>
		/// <param name="elementName">Allows a different element name to be given to the class</param>
		public DataMappings( string elementName)
		{
			Init();	
			// Set after Init, because Init would otherwise reset the name back to DataMappings.
			_elementName = elementName;
		}


		protected override void Init()
		{
			#region Registration
			Registration.iRegistrationIndicator = 0;
			#endregion


			// The bounds 0 and -1 are kept by the collection; DataMappingCol.ToXml checks the
			// count with ValidateCount before writing any child.
			m_DataMapping = new DataMappingCol( "DataMapping", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1 );
			m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1 );
			_anyAttributes = new AttributeCol( "##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha" );
			_elementName = "DataMappings";
		}


		public override object Clone()
		{
			LANRITEC.XPDL.WfMC.Liquid.xpdl.DataMappings clone = new LANRITEC.XPDL.WfMC.Liquid.xpdl.DataMappings( _elementName );
			// The new instance has an empty collection from Init; each child is cloned into it, so
			// the two lists share no DataMapping objects.
			foreach( DataMapping it in m_DataMapping ) clone.m_DataMapping.Add( (DataMapping) it.Clone() );
			foreach( Element el in m_AnyElement ) clone.m_AnyElement.Add( (Element) el.Clone() );
			clone._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			return clone;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}
		/// <summary>
		/// Returns the live collection, so edits made through it change this instance directly.
		/// </summary>
		public DataMappingCol DataMapping
		{
			get { return m_DataMapping; }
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

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
		{
			return this;
		}

		/// <summary>
		/// Gets the ParentElementInfo for the class
		/// </summary>
		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}

		/// <summary>
		/// Gets the ElementInfo array for the class
		/// </summary>
		protected override ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		/// <summary>
		/// Gets the AttirbuteInfo array for the class
		/// </summary>
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo;}
		}

		
		static DataMappings()
		{
			ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "DataMappings", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false );
			ms_elementInfo = new ElementInfo[2];
			// Looked up by property name, so renaming DataMapping or AnyElement breaks this
			// metadata. The array order puts the DataMapping children before the foreign elements.
			ms_elementInfo[0] = new ElementInfoSeqClsCol( "DataMapping", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(DataMappings).GetProperty("DataMapping"), XmlElementType.Element );
			ms_elementInfo[1] = new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(DataMappings).GetProperty("AnyElement") );
			ms_attributeInfo = new AttributeInfo[1];
			// This is the only attribute entry, so any attribute this element carries comes from
			// another namespace.
			ms_attributeInfo[0] = new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(DataMappings).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
