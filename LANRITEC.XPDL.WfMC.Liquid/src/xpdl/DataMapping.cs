/*
 * Models one data mapping as an object that the library's serializer reads and writes. It holds a
 * Formal attribute, an optional Direction attribute, an Actual expression element, and catch-all
 * collections for foreign elements and attributes. The static constructor builds metadata tables
 * that tie each XML item to a property by its name. The serializer reaches those properties
 * through ClassInfo, ClassElementInfo and ClassAttributeInfo. Init supplies the defaults for every
 * instance, and Clone makes a deep copy that follows the same layout.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl{
	using System;
	using LiquidTechnologies.LtXmlLib5;
	using static LiquidTechnologies.LtXmlLib5.Conversions;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

	/// <summary>
	///   Defines the DataMapping Element
	/// </summary>
	///	<xsd>
	/// 	<xsd:element name="DataMapping">
	///			<xsd:complexType>
	///				<xsd:sequence>
	///					<xsd:element name="Actual" type="ExpressionType"/>
	///					<xsd:any namespace="##other" processContents="lax"></xsd:any>
	///				</xsd:sequence>
	///				<xsd:attribute name="Formal" type="xsd:string" use="required"/>
	///				<xsd:attribute name="Direction" type="DataMapping_Direction"/>
	///				<xsd:anyAttribute namespace="##other" processContents="lax"/>
	///			</xsd:complexType>
	///		</xsd:element>
	/// </xsd>
	public class DataMapping : XmlCommonBase
	{
		protected System.String m_Formal;
		protected Enumerations.DataMapping_Direction m_Direction;
		/// <summary>
		/// Records whether Direction holds a real value; the Direction getter refuses to read when
		/// this is false.
		/// </summary>
		protected bool m_IsValidDirection;
		/// <summary>
		/// Init always creates this, so Actual is non-null on a new instance.
		/// </summary>
		protected ExpressionType m_Actual;
		/// <summary>
		/// Holds elements from other namespaces, matching the schema's lax xsd:any.
		/// </summary>
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		/// <summary>
		/// Shared by all instances and filled once by the static constructor; the serializer reads
		/// them through the Class*Info overrides below.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public DataMapping()
		{
			Init();
		}

		/// <summary>
		/// Creates an instance of DataMapping
		/// </summary>
		/// <param name="elementName">Allows a different element name to be given to the class</param>
		public DataMapping( string elementName)
		{
			Init();	
			// Must come after Init, because Init resets _elementName to DataMapping and would
			// overwrite the name passed in.
			_elementName = elementName;
		}


		protected override void Init()
		{
			#region Registration
			Registration.iRegistrationIndicator = 0;
			#endregion


			m_Formal = "";
			m_Direction = Enumerations.DataMapping_Direction.in_;
			m_IsValidDirection = true;
			m_Actual = new ExpressionType("Actual");
			m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1 );
			_anyAttributes = new AttributeCol( "##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha" );
			_elementName = "DataMapping";
		}


		public override object Clone()
		{
			// The new instance runs Init, so it starts with a fresh Actual and empty collections;
			// the lines below replace or fill those.
			DataMapping clone = new DataMapping( _elementName );
			clone.m_Formal = m_Formal;
			clone.m_Direction = m_Direction;
			clone.m_IsValidDirection = m_IsValidDirection;
			clone.m_Actual = null;
			// Actual is deep-copied, so changing the clone's expression leaves this instance
			// untouched.
			if ( m_Actual != null ) clone.m_Actual = (ExpressionType) m_Actual.Clone();
			// Each foreign element is cloned into the clone's own collection; the two instances
			// share no Element objects.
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
		/// <br>Attribute Name: Formal</br>
		/// <br>Type String</br>
		/// <br>Namespace: </br>
		/// </summary>
		public System.String Formal
		{
			get { return m_Formal; }
			set { 
				// Formal keeps its whitespace unchanged, which matches the Preserve rule in its
				// attribute metadata.
				value = WhitespaceUtils.Preserve( value );
				m_Formal = value;
			}
		}
		/// <summary>
		/// <br>Attribute Name: Direction</br>
		/// <br>Type DataMapping_Direction</br>
		/// <br>Namespace: </br>
		/// </summary>
		public Enumerations.DataMapping_Direction Direction
		{
			get 	
			{ 
				// Reading Direction while it is marked invalid throws, so callers should check
				// IsValidDirection first.
				if( !m_IsValidDirection ) throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException( "The Property Direction is not valid. Set DirectionValid = true" );
				return m_Direction; 
			}
			set 
			{
				m_Direction = value;
				m_IsValidDirection = true;
			}
		}

		public bool IsValidDirection
		{
			get 
			{ 
				return m_IsValidDirection;
			}
			set
			{
				if( value != m_IsValidDirection )
				{
					// On any change, Direction is first reset to in_ (which marks it valid), and
					// then the flag takes the requested value. For example, setting false after
					// choosing a direction drops that direction and marks the attribute absent.
					// Setting the same value as now does nothing.
					Direction = Enumerations.DataMapping_Direction.in_;
					m_IsValidDirection = value;
				}
			}
		}
		/// <summary>
		/// <br>Element Name: Actual</br>
		/// <br>Type ExpressionType</br>
		/// <br>Namespace: http://www.wfmc.org/2004/XPDL2.0alpha</br>
		/// </summary>
		public ExpressionType Actual
		{
			get 	
			{ 
				return m_Actual;
			}
			set 
			{
				Throw_IfPropertyIsNull(value, "Actual");
				// The stored expression is given the element name Actual, whatever name it had
				// before.
				if ( value != null) SetElementName( value, "Actual" );
				m_Actual = value;
			}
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

		
		static DataMapping()
		{
			// The properties are found by name through reflection, so renaming Actual, AnyElement,
			// Formal, Direction, IsValidDirection or AnyAttributes makes GetProperty return null.
			ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "DataMapping", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false );
			ms_elementInfo = new ElementInfo[2];
			// The order of this array follows the schema sequence: Actual first, then the foreign
			// elements.
			ms_elementInfo[0] = new ElementInfoSeqClsMnd( "Actual", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(DataMapping).GetProperty("Actual"), XmlElementType.Element, typeof(ExpressionType), false);
			ms_elementInfo[1] = new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(DataMapping).GetProperty("AnyElement") );
			ms_attributeInfo = new AttributeInfo[3];
			ms_attributeInfo[0] = new AttributeInfoPrimitive( "Formal", "", typeof(DataMapping).GetProperty("Formal"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1,-1,"","","","",-1), null );
			// Direction is converted to and from text by two Enumerations methods found by name.
			// IsValidDirection tells the serializer whether the attribute is present. The last
			// argument is the default text after collapse.
			ms_attributeInfo[1] = new AttributeInfoEnum( "Direction", "", typeof(DataMapping).GetProperty("Direction"), typeof(DataMapping).GetProperty("IsValidDirection"), typeof(Enumerations).GetMethod("DataMapping_DirectionFromString"), typeof(Enumerations).GetMethod("DataMapping_DirectionToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,"IN"));
			ms_attributeInfo[2] = new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(DataMapping).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
