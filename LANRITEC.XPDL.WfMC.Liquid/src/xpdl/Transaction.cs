/*
 * Holds one XPDL Transaction element whose named data is carried entirely in attributes: an
 * identifier, a protocol string and a transaction method enum, plus wildcard attributes from other
 * namespaces. Its only child content is the wildcard element collection. Init sets empty strings
 * and the Compensate method. Clone copies those values and deep-copies the wildcard content. The
 * static constructor builds the reflection tables that the ClassInfo overrides give to the base
 * class.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

#pragma warning disable 1591 //disables warnings that are generated if you don't add XML comments to public methods, etc. 
	
	public class Transaction : XmlCommonBase
	{
		/// <summary>
		/// Starts as an empty string rather than null, and the setter keeps whitespace as given.
		/// </summary>
		protected string m_TransactionId;
		protected string m_TransactionProtocol;
		/// <summary>
		/// Has no validity flag, unlike TaskUser's Implementation, so it is always readable and
		/// starts as Compensate.
		/// </summary>
		protected Enumerations.Transaction_TransactionMethod m_TransactionMethod;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

	/* Class Constructors */
		public Transaction()
		{
			Init();
			
		}
		/// <summary>
		/// Init assigns the default name, so the given elementName is set afterwards to override
		/// it.
		/// </summary>
		public Transaction(string elementName)
		{
			Init();

			_elementName = elementName;

		}

	/* Class Common Members */
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_TransactionId = "";
			m_TransactionProtocol = "";
			m_TransactionMethod = Enumerations.Transaction_TransactionMethod.Compensate;
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "Transaction";
		}
		public override object Clone()
		{
			// Strings are immutable and the method is an enum, so plain assignment is enough for
			// those three fields; only the wildcard content is cloned.
			Transaction objectToCopy = new Transaction(_elementName);
			objectToCopy.m_TransactionId = this.m_TransactionId;
			objectToCopy.m_TransactionProtocol = this.m_TransactionProtocol;
			objectToCopy.m_TransactionMethod = this.m_TransactionMethod;
			foreach (Element elem in m_AnyElement)
				objectToCopy.m_AnyElement.Add((Element)elem.Clone());
			objectToCopy._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return objectToCopy;
		}

	/* Class Namespace & TargetNamespace */
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }}

	/* Class Properties */
		public string TransactionId
		{
			get { return m_TransactionId; }
			set 
			{ 
				// Preserve leaves the text's whitespace as given, matching the Preserve rule in
				// this attribute's table entry; TransactionProtocol below does the same.
				value = WhitespaceUtils.Preserve(value);
				m_TransactionId = value; 
			}
		}
		public string TransactionProtocol
		{
			get { return m_TransactionProtocol; }
			set 
			{ 
				value = WhitespaceUtils.Preserve(value);
				m_TransactionProtocol = value; 
			}
		}
		public Enumerations.Transaction_TransactionMethod TransactionMethod
		{
			get { return m_TransactionMethod; }
			// Any enum value is stored as is, with no validity tracking.
			set { m_TransactionMethod = value; }
		}
		public ElementCol AnyElement
		{
			//AnyElement variables are Initialised when the object is Created
			//AnyElement variables have no default values
			//AnyElement variables cannot be null
			//AnyElement variables cannot have a Set (assignment) method
			get { return m_AnyElement; }
		}

		public AttributeCol AnyAttributes
		{
			//AnyAttribute variables are Initialised when the object is Created
			//AnyAttribute variables have no default values
			//AnyAttribute variables cannot be null
			//AnyAttribute variables cannot have a Set (assignment) method
			get { return _anyAttributes; }
		}

	/* Class Common functions */
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }}

	/* Class Common Virtual functions */
		public override XmlObjectBase GetBase() 
		{
			return this; 
		}
		
	/* Class Common Information properties */
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; }}
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; }}
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; }}

	/* Class Static Constructor */
		static Transaction()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Transaction", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			// The element table holds only the wildcard entry, because every named field of this
			// type is an attribute.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Transaction).GetProperty("AnyElement"))
			};
			// Both strings use the Preserve rule. The method enum's entry has no default value,
			// unlike TaskUser's Implementation. Its converter methods are looked up by name on
			// Enumerations, so renaming them leaves nulls here.
			ms_attributeInfo = new AttributeInfo[]
			  {
				new AttributeInfoPrimitive("TransactionId", "", typeof(Transaction).GetProperty("TransactionId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
				new AttributeInfoPrimitive("TransactionProtocol", "", typeof(Transaction).GetProperty("TransactionProtocol"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
				new AttributeInfoEnum("TransactionMethod", "", typeof(Transaction).GetProperty("TransactionMethod"), typeof(XPDL2.Enumerations).GetMethod("Transaction_TransactionMethodFromString"), typeof(XPDL2.Enumerations).GetMethod("Transaction_TransactionMethodToString"), 
					null), 
				    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Transaction).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
			  };
		}

	}
}
