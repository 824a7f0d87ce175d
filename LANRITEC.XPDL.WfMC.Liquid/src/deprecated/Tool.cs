using System;
using System.Xml;
using System.Reflection;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This class represents the element with XPath '/Package/Applications/Application/Tool'
	/// </summary>
	public class Tool: XmlCommonBase
	{
		protected string m_Id;
		protected Enumerations.Tool_Type m_Type;
		protected Boolean m_IsValidType;
		protected ActualParameters m_ActualParameters;
		protected string m_Description;
		protected Boolean m_IsValidDescription;
		protected ExtendedAttributes m_ExtendedAttributes;
	
		/// <summary>
		/// Static binding tables shared by all instances. The library reads and writes child
		/// elements in the order of ms_elementInfo, so reordering the entries changes the sequence
		/// expected in the XML.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "Tool", "http://www.wfmc.org/2002/XPDL1.0", null/* All Mixed Items should be added to propertyInfo of element(s) of type string*/, true, false);
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] {
			new ElementInfoSeqClsOpt("ActualParameters", "http://www.wfmc.org/2002/XPDL1.0", typeof(Tool).GetProperty("ActualParameters"), XmlElementType.Element, typeof(ActualParameters))
			, new ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(Tool).GetProperty("Description"), typeof(Tool).GetProperty("IsValidDescription"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1))
			, new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(Tool).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes))
		};
		/// <summary>
		/// Id is mapped as a plain string attribute with whitespace collapse. Type is mapped as an
		/// enumeration converted through the Enumerations string helpers, and its IsValidType flag
		/// records whether the attribute is present.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {
			new AttributeInfoPrimitive("Id", "", typeof(Tool).GetProperty("Id"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)
			, new AttributeInfoEnum("Type", "", typeof(Tool).GetProperty("Type"), typeof(Tool).GetProperty("IsValidType"), typeof(Enumerations).GetMethod("Tool_TypeFromString"), typeof(Enumerations).GetMethod("Tool_TypeToString"), null)
		};

		public Tool() { Init ();}
		public Tool(string elementName) { Init (); _elementName = elementName;}
		/// <summary>
		/// Resets every field to the "absent" state: empty Id, Type and Description flagged
		/// invalid, and no optional children. The element name is forced back to "Tool" here, which
		/// is why the named constructor assigns _elementName only after calling Init.
		/// </summary>
		protected override void Init ()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			this.m_Id = "";
			this.m_Type = Enumerations.Tool_Type.APPLICATION;
			this.m_IsValidType = false;
			this.m_ActualParameters = null;
			this.m_Description = "";
			this.m_IsValidDescription = false;
			this.m_ExtendedAttributes = null;
			_elementName = "Tool";
		}
		/// <summary>
		/// Deep copy. Optional children are cloned rather than shared, so editing the copy's
		/// ActualParameters or ExtendedAttributes leaves this instance untouched. A null child
		/// stays null.
		/// </summary>
		public override Object Clone()
		{
			Tool c = new Tool(_elementName);
			c.m_Id = m_Id;
			c.m_Type = m_Type;
			c.m_IsValidType = m_IsValidType;
		
			c.m_ActualParameters = null;
			if(m_ActualParameters != null)
				c.m_ActualParameters = (ActualParameters)m_ActualParameters.Clone();

			c.m_Description = m_Description;
			c.m_IsValidDescription = m_IsValidDescription;
		
			c.m_ExtendedAttributes = null;
			if(m_ExtendedAttributes != null)
				c.m_ExtendedAttributes = (ExtendedAttributes)m_ExtendedAttributes.Clone();

			return c;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0"; }
		}
		/// <summary>
        /// Property for mapping onto the Id attribute
		/// </summary>
		public string Id
		{
			get { return m_Id; }
			set
			{
				// Collapse is applied on every assignment, matching the attribute rule in
				// ms_attributeInfo. For example, " a  b " is stored as "a b".
				value = WhitespaceUtils.Collapse(value); 
				m_Id = value;
			}
		}
		/// <summary>
        /// Property for accessing see <see cref="Enumerations.Tool_Type"/>
		/// </summary>
		public Enumerations.Tool_Type Type
		{
			// Reading Type while it is flagged invalid throws rather than returning the
			// APPLICATION placeholder set by Init.
			get 
			{
				if(!m_IsValidType)
					throw new LtInvalidStateException("The Property Type is not valid. Set TypeValid = true");
				return m_Type;
			}
			// Assigning any value marks the attribute as present, so it will be written out.
			set
			{
				m_Type = value;
				m_IsValidType = true;
			}
		}
		public Boolean IsValidType
		{
			get { return m_IsValidType; }
			// On any change of the flag, Type is first reset to APPLICATION, which also sets the
			// flag true. The flag is then overwritten with the requested value. Clearing the flag
			// therefore also drops the old enum value, and setting it true yields APPLICATION.
			set 
			{
				if(value != m_IsValidType)
				{
					Type = Enumerations.Tool_Type.APPLICATION;
					m_IsValidType = value;
				}
			}
		}
		/// <summary>
        /// Property for navigating to the 0..1 child element ActualParameters 
		/// </summary>
		public ActualParameters ActualParameters
		{
			get { return m_ActualParameters; }
			// Null is accepted and means the optional ActualParameters element is omitted. A
			// non-null value is stored by reference, not copied.
			set { if(value == null) m_ActualParameters =  null; else m_ActualParameters = value; }
		}
		/// <summary>
        /// Property for navigating to the 0..1 child element Description 
		/// </summary>
		public string Description
		{
			// Like Type, reading Description while it is flagged invalid throws, even though the
			// stored default is "".
			get 
			{
				if(!m_IsValidDescription)
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return m_Description;
			}
			set
			{
				// Whitespace is kept exactly as given. Assigning even an empty string marks
				// Description as present, so an empty element is written.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				m_Description = value;
			}
		}
		public Boolean IsValidDescription
		{
			get { return m_IsValidDescription; }
			set 
			{
				// Any change of the flag first resets Description to "" and then applies the
				// requested flag. Clearing it discards the text, and setting it true yields an
				// empty description.
				if(value != m_IsValidDescription)
				{
					Description = "";
					m_IsValidDescription = value;
				}
			}
		}
		/// <summary>
        /// Property for navigating to the 0..1 child element ExtendedAttributes 
		/// </summary>
		public ExtendedAttributes ExtendedAttributes
		{
			get { return m_ExtendedAttributes; }
			// Null means the optional ExtendedAttributes element is omitted. A non-null value is
			// stored by reference.
			set { if(value == null) m_ExtendedAttributes =  null; else m_ExtendedAttributes = value; }
		}
        /// <summary>
        /// The Target Namespace for the XML associated with this object
        /// </summary>
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0"; }
		}
		public override XmlObjectBase GetBase(){return this;}
		protected override ParentElementInfo ClassInfo {	get { return ms_parentElementInfo;	}	}
		protected override ElementInfo[] ClassElementInfo {	get { return ms_elementInfo;	}	}
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo;	}	}
	}// End of class Tool

	/// <summary>
	/// A collection class for Tool. Use Add and Remove to modify the contents of the collection
	/// Use indexing [] to access the items
	/// </summary>
	public class ToolCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		/// <summary>
		/// Internal constructor. Used by member classes to create list of children of their parent
		/// </summary>
        internal ToolCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		/// <summary>
		/// Add a new child to the collection
		/// </summary>
		///<param name="newCls"> The new <see cref="Tool"/> to add</param>
		public Tool Add(Tool newCls) 
		{
			base.Add(newCls); 
			return newCls; 
		}
		/// <summary>
		/// The new item takes the collection's element name, not the "Tool" default, so it
		/// serialises under whatever name the parent declared.
		/// </summary>
		public Tool Add() 
		{
			Tool newCls= new Tool(_elementName);
			base.Add(newCls); 
			return newCls; 
		}
		/// <summary>
		/// Goes straight to the underlying list, bypassing base.Add.
		/// </summary>
		public void Insert(Int32 index, Tool obj) { _coll.Insert(index, obj); }
		/// <summary>
		/// Array accessor for items in this collection. Use this to iterate through the collection of <see cref="Tool"/>'s
		/// </summary>
	    public Tool this[Int32 index]  
		{
			get { return (Tool)_coll[index]; }
		}
		public override Object Clone()
		{
			ToolCol tmpColObj = new ToolCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(Tool obj in _coll)
				tmpColObj.Add((Tool)obj.Clone());
			return tmpColObj;
		}
		/// <summary>
		/// Writes this element, and sub-children out
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The occurrence count is checked against min and max before any child is written.
			// Each child is then written in the collection's namespace without registering
			// namespaces again.
			ValidateCount(context);
			foreach(Tool childCls in _coll)
				base.ToXml(childCls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}
		
		/// <summary>
		/// Consumes consecutive sibling elements while they match the collection's element name and
		/// namespace. Non-element nodes are skipped. The first non-matching element stops the loop
		/// and is returned so the parent can keep parsing from it. If the siblings run out, null is
		/// returned.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{	
			while(xmlChild != null)
			{
				if(xmlChild.NodeType == XmlNodeType.Element)
				{
					if(!DoesElementNameMatch(context, (XmlElement)xmlChild, _elementName, _targetNamespace))
						break;
					Tool newCls = new Tool(_elementName);
					// Each child is parsed from its own first child element, so its contents are
					// read independently of the sibling walk.
					XmlObjectBase.FromXml(newCls.GetBase(), (XmlElement)xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(newCls);
				}
				xmlChild = MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}
		protected override string TargetNamespace { get { return _targetNamespace; } }
        /// <summary>
        /// The Namespace for the XML associated with this object
        /// </summary>
		public override string Namespace { get { return _targetNamespace; } }
	}// End of Tool Collection
} // End of Namespace
