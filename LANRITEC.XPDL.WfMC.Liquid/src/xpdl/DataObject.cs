/*
 * Models a data object element: a required Id, the optional Name and State, two boolean flags, an
 * optional DataFields child, and foreign elements and attributes. Name and State each pair a value
 * with a validity flag. Their getters throw while the flag is false, and their setters turn the
 * flag on. The static constructor builds reflection-based metadata so the library can serialize
 * these properties. Init sets the defaults, and Clone deep-copies the child objects.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl{
	using System;
	using LiquidTechnologies.LtXmlLib5;
	using static LiquidTechnologies.LtXmlLib5.Conversions;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

	/// <summary>
	///   Defines the DataObject Element
	/// </summary>
	///	<xsd>
	/// 	<xsd:element name="DataObject">
	///			<xsd:complexType>
	///				<xsd:sequence>
	///					<xsd:element name="DataFields" type="DataFields" minOccurs="0"/>
	///					<xsd:any namespace="##other" processContents="lax"></xsd:any>
	///				</xsd:sequence>
	///				<xsd:attribute name="Id" type="xsd:NMTOKEN" use="required"/>
	///				<xsd:attribute name="Name" type="xsd:string"/>
	///				<xsd:attribute name="State" type="xsd:string"/>
	///				<xsd:attribute name="RequiredForStart" type="xsd:boolean" default="false"/>
	///				<xsd:attribute name="ProducedAtCompletion" type="xsd:boolean" default="false"/>
	///				<xsd:anyAttribute namespace="##other" processContents="lax"/>
	///			</xsd:complexType>
	///		</xsd:element>
	/// </xsd>
	public class DataObject : XmlCommonBase
	{
		/// <summary>
		/// Id has no validity flag, so its metadata has no presence property and the value is
		/// always available, starting as empty text.
		/// </summary>
		protected System.String m_Id;
		/// <summary>
		/// These flags start false in Init, so a new DataObject has no Name or State. Reading
		/// either one before it is set throws.
		/// </summary>
		protected bool m_IsValidName;
		protected System.String m_Name;
		protected bool m_IsValidState;
		protected System.String m_State;
		/// <summary>
		/// The booleans default to false, which matches the schema defaults. They have no validity
		/// flag, so false and an absent attribute are stored the same way.
		/// </summary>
		protected bool m_RequiredForStart;
		protected bool m_ProducedAtCompletion;
		/// <summary>
		/// Starts as null, meaning the optional DataFields child is absent.
		/// </summary>
		protected DataFields m_DataFields;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public DataObject()
		{
			Init();
		}

		/// <summary>
		/// Creates an instance of DataObject
		/// </summary>
		/// <param name="elementName">Allows a different element name to be given to the class</param>
		public DataObject( string elementName)
		{
			Init();
			// Comes after Init so that the caller's name wins over the default DataObject.
			_elementName = elementName;
		}


		
		protected override void Init()
		{
			#region Registration
			Registration.iRegistrationIndicator = 0;
			#endregion


			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_State = "";
			m_IsValidState = false;
			m_RequiredForStart = false;
			m_ProducedAtCompletion = false;
			m_DataFields = null;
			m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1 );
			_anyAttributes = new AttributeCol( "##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha" );
			_elementName = "DataObject";
		}


		public override object Clone()
		{
			DataObject clone = new DataObject( _elementName );
			clone.m_Id = m_Id;
			clone.m_Name = m_Name;
			clone.m_IsValidName = m_IsValidName;
			clone.m_State = m_State;
			clone.m_IsValidState = m_IsValidState;
			clone.m_RequiredForStart = m_RequiredForStart;
			clone.m_ProducedAtCompletion = m_ProducedAtCompletion;
			// A null DataFields stays null in the clone; otherwise the clone gets its own deep
			// copy.
			clone.m_DataFields = null;
			if ( m_DataFields != null ) clone.m_DataFields = (DataFields) m_DataFields.Clone();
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
		/// Element Id
		/// <br></br>
		/// <br>Attribute Name: Id</br>
		/// <br>Type System.String</br>
		/// <br>Namespace: </br>
		/// </summary>
		public System.String Id
		{
			get { return m_Id; }
			set { 
				// Id follows the collapse whitespace rule named in its metadata. Under the XML
				// Schema collapse rule, the text " a   b " is stored as "a b".
				value = WhitespaceUtils.Collapse( value );
				m_Id = value;
			}
		}
		/// <summary>
		/// Element Label
		/// <br></br>
		/// <br>Attribute Name: Name</br>
		/// <br>Type System.String</br>
		/// <br>Namespace: </br>
		/// </summary>
		public System.String Name
		{
			get 	
			{ 
				// The getter throws an LtInvalidStateException while Name is marked absent.
				if( !m_IsValidName ) throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException( "The Property Name is not valid. Set NameValid = true" );
				return m_Name; 
			}
			set 
			{
				value = WhitespaceUtils.Preserve( value );
				// Any assignment, including empty text, marks Name as present.
				m_IsValidName = true;
				m_Name = value;
			}
		}

		public bool IsValidName
		{
			get 
			{ 
				return m_IsValidName;
			}
			set
			{
				if( value != m_IsValidName )
				{
					// When the flag changes, Name is first set to empty text, which sets the flag
					// true, and then the flag takes the requested value. For example, after Name =
					// "X", setting IsValidName = false clears the text and makes Name absent.
					// Setting it back to true gives an empty but present Name.
					Name = "";
					m_IsValidName = value;
				}
			}
		}
		/// <summary>
		/// Element State
		/// <br></br>
		/// <br>Attribute Name: State</br>
		/// <br>Type System.String</br>
		/// <br>Namespace: </br>
		/// </summary>
		public System.String State
		{
			get 	
			{ 
				if( !m_IsValidState ) throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException( "The Property State is not valid. Set StateValid = true" );
				return m_State; 
			}
			set 
			{
				value = WhitespaceUtils.Preserve( value );
				m_IsValidState = true;
				m_State = value;
			}
		}

		public bool IsValidState
		{
			get 
			{ 
				return m_IsValidState;
			}
			set
			{
				if( value != m_IsValidState )
				{
					// Works the same way as IsValidName: changing the flag either way clears State
					// to empty text first, and the previous text is lost.
					State = "";
					m_IsValidState = value;
				}
			}
		}
		/// <summary>
		/// <br>Attribute Name: RequiredForStart</br>
		/// <br>Type System.Boolean</br>
		/// <br>Namespace: </br>
		/// </summary>
		public bool RequiredForStart
		{
			get { return m_RequiredForStart; }
			set { m_RequiredForStart = value; }
		}
		/// <summary>
		/// <br>Attribute Name: ProducedAtCompletion</br>
		/// <br>Type System.Boolean</br>
		/// <br>Namespace: </br>
		/// </summary>
		public bool ProducedAtCompletion
		{
			get { return m_ProducedAtCompletion; }
			set { m_ProducedAtCompletion = value; }
		}


		/// <summary>
		/// Gets or sets the optional element DataFields
		/// </summary>
		public DataFields DataFields
		{
			get { return m_DataFields; }
			set 
			{ 
				// Assigning null removes the optional DataFields child; any other value is stored
				// as given, with no copy.
				if (value == null) m_DataFields = null;
				else m_DataFields = value;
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

		
		static DataObject()
		{
			ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "DataObject", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false );
			ms_elementInfo = new ElementInfo[2];
			// The array order follows the schema sequence: DataFields first, then the foreign
			// elements.
			ms_elementInfo[0] = new ElementInfoSeqClsOpt( "DataFields", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(DataObject).GetProperty("DataFields"), XmlElementType.Element, typeof(DataFields));
			ms_elementInfo[1] = new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(DataObject).GetProperty("AnyElement") );
			ms_attributeInfo = new AttributeInfo[6];
			ms_attributeInfo[0] = new AttributeInfoPrimitive( "Id", "", typeof(DataObject).GetProperty("Id"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1,-1,"","","","",-1), null );
			// Name and State pass their IsValid properties, so the serializer can tell whether
			// each attribute is present. The Id entry passes no such property.
			ms_attributeInfo[1] = new AttributeInfoPrimitive( "Name", "", typeof(DataObject).GetProperty("Name"), typeof(DataObject).GetProperty("IsValidName"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1,-1,"","","","",-1), null );
			ms_attributeInfo[2] = new AttributeInfoPrimitive( "State", "", typeof(DataObject).GetProperty("State"), typeof(DataObject).GetProperty("IsValidState"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1,-1,"","","","",-1), null );
			// The boolean attributes use the collapse whitespace rule for their text form.
			ms_attributeInfo[3] = new AttributeInfoPrimitive( "RequiredForStart", "", typeof(DataObject).GetProperty("RequiredForStart"), ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1,-1,"","","","",-1), null );
			ms_attributeInfo[4] = new AttributeInfoPrimitive( "ProducedAtCompletion", "", typeof(DataObject).GetProperty("ProducedAtCompletion"), ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1,-1,"","","","",-1), null );
			// The foreign-attribute entry comes last, after the five named attributes.
			ms_attributeInfo[5] = new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(DataObject).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
		}
	}
}
