using System;
using System.Reflection;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This class implements the Package element
	/// </summary>
	public class Package : XmlCommonBase
	{
		protected string m_Id;
		/// <summary>
		/// False until Name is given a value; while false, reading Name throws.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		protected PackageHeader m_PackageHeader;
		protected RedefinableHeader m_RedefinableHeader;
		protected ConformanceClass m_ConformanceClass;
		protected Script m_Script;
		protected ExternalPackages m_ExternalPackages;
		protected TypeDeclarations m_TypeDeclarations;
		protected Participants m_Participants;
		protected Applications m_Applications;
		protected DataFields m_DataFields;
		protected WorkflowProcesses m_WorkflowProcesses;
		protected ExtendedAttributes m_ExtendedAttributes;

		//--Elements---
			private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Package", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
			/// <summary>
			/// Table order is the Sequence order of the Package children, with PackageHeader first
			/// and mandatory and the rest optional. Each entry finds its property by name through
			/// reflection, so the strings and property names must stay identical. The Id attribute
			/// uses the Collapse whitespace rule and Name uses Preserve; the Id and Name setters
			/// apply the same rules.
			/// </summary>
			private static ElementInfo[] ms_elementInfo = new ElementInfo[] { 
				new ElementInfoSeqClsMnd("PackageHeader", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("PackageHeader"), XmlElementType.Element, typeof(PackageHeader), true),
				new ElementInfoSeqClsOpt("RedefinableHeader", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("RedefinableHeader"), XmlElementType.Element, typeof(RedefinableHeader)),
				new ElementInfoSeqClsOpt("ConformanceClass", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("ConformanceClass"), XmlElementType.Element, typeof(ConformanceClass)),
				new ElementInfoSeqClsOpt("Script", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("Script"), XmlElementType.Element, typeof(Script)),
				new ElementInfoSeqClsOpt("ExternalPackages", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("ExternalPackages"), XmlElementType.Element, typeof(ExternalPackages)),
				new ElementInfoSeqClsOpt("TypeDeclarations", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("TypeDeclarations"), XmlElementType.Element, typeof(TypeDeclarations)),
				new ElementInfoSeqClsOpt("Participants", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("Participants"), XmlElementType.Element, typeof(Participants)),
				new ElementInfoSeqClsOpt("Applications", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("Applications"), XmlElementType.Element, typeof(Applications)),
				new ElementInfoSeqClsOpt("DataFields", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("DataFields"), XmlElementType.Element, typeof(DataFields)),
				new ElementInfoSeqClsOpt("WorkflowProcesses", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("WorkflowProcesses"), XmlElementType.Element, typeof(WorkflowProcesses)),
				new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(Package).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes))
				};
	//--------

	//--Attributes---
			private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] { 
				new AttributeInfoPrimitive("Id", "", typeof(Package).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("Name", "", typeof(Package).GetProperty("Name"), typeof(Package).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)
				};
		//-----------

		/// <summary>
		/// Initialize the xml object with the default name and values for elements and attributes
		/// </summary>
		public Package()
		{
			Init();
		}

		/// <summary>
		/// Initializes the xml object with the name specified by elementName and default values for elements and attributes
		/// </summary>
		/// <param name="elementName">The name of the xml element</param>
		public Package(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		/// <summary>
		/// Sets all private members of the xml object to there default value
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Name = "";
			// A fresh Package has no valid Name, so reading Name throws until Name or IsValidName
			// is set.
			m_IsValidName = false;
			// PackageHeader is mandatory, so it is created here. Its setter refuses null, so a
			// Package built through this class always has one.
			m_PackageHeader = new PackageHeader("PackageHeader"); //--Mandatory
			m_RedefinableHeader = null;
			m_ConformanceClass = null;
			m_Script = null;
			m_ExternalPackages = null;
			m_TypeDeclarations = null;
			m_Participants = null;
			m_Applications = null;
			m_DataFields = null;
			m_WorkflowProcesses = null;
			m_ExtendedAttributes = null;
			_elementName = "Package";
		}

		/// <summary>
		/// Returns a new class that is a copy of the current instance
		/// </summary>
		/// <returns>A new class that is a copy of the current instance</returns>
		public override object Clone()
		{
			// Attribute strings are copied as they are; child elements are deep-cloned so the copy
			// shares none of them with the original.
			Package c = new Package(_elementName);

			//copy attributes
			c.m_Id = m_Id;
			c.m_Name = m_Name;
			c.m_IsValidName = m_IsValidName;

			//copy each choice and cloneable pointers
			c.m_PackageHeader = null;
			if (m_PackageHeader != null) c.m_PackageHeader = (PackageHeader)m_PackageHeader.Clone();
			c.m_RedefinableHeader = null;
			if (m_RedefinableHeader != null) c.m_RedefinableHeader = (RedefinableHeader)m_RedefinableHeader.Clone();
			c.m_ConformanceClass = null;
			if (m_ConformanceClass != null) c.m_ConformanceClass = (ConformanceClass)m_ConformanceClass.Clone();
			c.m_Script = null;
			if (m_Script != null) c.m_Script = (Script)m_Script.Clone();
			c.m_ExternalPackages = null;
			if (m_ExternalPackages != null) c.m_ExternalPackages = (ExternalPackages)m_ExternalPackages.Clone();
			c.m_TypeDeclarations = null;
			if (m_TypeDeclarations != null) c.m_TypeDeclarations = (TypeDeclarations)m_TypeDeclarations.Clone();
			c.m_Participants = null;
			if (m_Participants != null) c.m_Participants = (Participants)m_Participants.Clone();
			c.m_Applications = null;
			if (m_Applications != null) c.m_Applications = (Applications)m_Applications.Clone();
			c.m_DataFields = null;
			if (m_DataFields != null) c.m_DataFields = (DataFields)m_DataFields.Clone();
			c.m_WorkflowProcesses = null;
			if (m_WorkflowProcesses != null) c.m_WorkflowProcesses = (WorkflowProcesses)m_WorkflowProcesses.Clone();
			c.m_ExtendedAttributes = null;
			if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();

			return c;
		}

		/// <summary>
        /// The targetnamespace for the document. 
		/// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

		/// <summary>
		/// Gets and sets the Id XML Attribute
		/// </summary>
		public string Id
		{
			get { return m_Id; }
			set
			{
				// Collapse matches the attribute's Collapse rule: "  a   b " is stored as "a b".
				value = WhitespaceUtils.Collapse(value); m_Id = value;
			}
		}

		/// <summary>
		/// Gets and sets the Name XML Attribute
		/// </summary>
		public string Name
		{
			get
			{
				// Throws rather than returning "", so an unset Name cannot be mistaken for an
				// empty one.
				if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
				return m_Name;
			}
			set
			{
				// Whitespace is kept as given, and any assignment, even "", marks Name valid.
				value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value;
			}
		}


		/// <summary>
		/// Gets and sets whether Name is valid or not. 
		/// Only valid attribute value can be serialized to XML. 
		/// unless the 'XmlSerializationOptions.IgnoreAttributeNameValidity' flag is used.
		/// To set the attribute to a valid value, you can either set this 
		/// property to true ot set 'Name' property to the value
		/// </summary>
		public bool IsValidName
		{
			get { return m_IsValidName; }
			// Any change of state first assigns Name = "", which empties the stored name, then
			// stores the requested flag. So IsValidName = true gives a valid empty Name, and
			// IsValidName = false clears the name and makes Name throw. Assigning the current
			// value changes nothing.
			set { if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } }
		}

		/// <summary>
		/// Gets and sets the xpdl:PackageHeader element
		/// </summary>
		public PackageHeader PackageHeader
		{
			get { return m_PackageHeader; }
			// Null is refused because PackageHeader is mandatory; assign a new PackageHeader to
			// replace it.
			set { Throw_IfPropertyIsNull(value, "PackageHeader"); m_PackageHeader = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:RedefinableHeader element
		/// </summary>
		public RedefinableHeader RedefinableHeader
		{
			get { return m_RedefinableHeader; }
			// The optional children accept null, which leaves that element absent.
			set { if (value == null) m_RedefinableHeader = null; else m_RedefinableHeader = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:ConformanceClass element
		/// </summary>
		public ConformanceClass ConformanceClass
		{
			get { return m_ConformanceClass; }
			set { if (value == null) m_ConformanceClass = null; else m_ConformanceClass = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:Script element
		/// </summary>
		public Script Script
		{
			get { return m_Script; }
			set { if (value == null) m_Script = null; else m_Script = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:ExternalPackages element
		/// </summary>
		public ExternalPackages ExternalPackages
		{
			get { return m_ExternalPackages; }
			set { if (value == null) m_ExternalPackages = null; else m_ExternalPackages = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:TypeDeclarations element
		/// </summary>
		public TypeDeclarations TypeDeclarations
		{
			get { return m_TypeDeclarations; }
			set { if (value == null) m_TypeDeclarations = null; else m_TypeDeclarations = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:Participants element
		/// </summary>
		public Participants Participants
		{
			get { return m_Participants; }
			set { if (value == null) m_Participants = null; else m_Participants = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:Applications element
		/// </summary>
		public Applications Applications
		{
			get { return m_Applications; }
			set { if (value == null) m_Applications = null; else m_Applications = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:DataFields element
		/// </summary>
		public DataFields DataFields
		{
			get { return m_DataFields; }
			set { if (value == null) m_DataFields = null; else m_DataFields = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:WorkflowProcesses element
		/// </summary>
		public WorkflowProcesses WorkflowProcesses
		{
			get { return m_WorkflowProcesses; }
			set { if (value == null) m_WorkflowProcesses = null; else m_WorkflowProcesses = value; }
		}

		/// <summary>
		/// Gets and sets the xpdl:ExtendedAttributes element
		/// </summary>
		public ExtendedAttributes ExtendedAttributes
		{
			get { return m_ExtendedAttributes; }
			set { if (value == null) m_ExtendedAttributes = null; else m_ExtendedAttributes = value; }
		}

		/// <summary>
		/// gets the namespace for the XML OBJECT
		/// </summary>
        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

		/// <summary>
        /// gets the xmlbase
		/// </summary>
        /// <returns>    
        /// returns the xmlbase
        public override XmlObjectBase GetBase() { return this; }
		
		/// <summary>
        /// returns the ParentElementInfo
		/// </summary>
        /// returns the ParentElementInfo
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }    
    
		/// <summary>
        /// Gets the ElementInfo array
		/// </summary>
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }
    
		/// <summary>
        /// Gets the AttributeInfo array
		/// </summary>
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
	}
}
