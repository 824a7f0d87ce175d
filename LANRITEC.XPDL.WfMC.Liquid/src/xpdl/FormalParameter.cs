/*
 * Maps the XPDL FormalParameter element and the groups around it onto objects that can be read
 * from and written to XML. Each class describes its attributes and child elements in static tables
 * and hands them to its base class through the ClassInfo, ClassElementInfo and ClassAttributeInfo
 * overrides; those tables look up properties by name through reflection. FormalParameter pairs
 * several attributes with validity flags, and their getters throw while a flag is false.
 * FormalParameterCol reads a run of matching sibling elements and writes each item after a count
 * check. The two choice classes record which branch holds data and clear the other branches when
 * one is chosen.
 */
using System;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	#region FormalParameter Class
	/// <summary>
	/// Init gives a new instance a valid Mode of in_, a valid IsArray of false, a fresh DataType
	/// and an invalid Name, so Name must be assigned before it can be read.
	/// </summary>
	public class FormalParameter : XmlCommonBase
	{
		// Construction
		public FormalParameter() { Init(); }	// For internal use only
		/// <summary>
		/// Init runs first and sets _elementName to "FormalParameter", so the supplied name has to
		/// be assigned afterwards or it would be overwritten.
		/// </summary>
		public FormalParameter(string elementName) { Init(); _elementName = elementName; }	// For internal use only

		// Overrides
		protected override void Init()	// For internal use only
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Mode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_ModeA.in_;
			m_IsValidMode = true;
			m_Name = "";
			m_IsValidName = false;
			// The default is parsed from the text "false" with the collapse rule, which matches
			// the default given for IsArray in the attribute table.
			m_IsArray = Conversions.booleanFromString("false",WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidIsArray = true;
			m_DataType = new DataType("DataType");
			m_Description = null;
			m_Length = null;
			m_AnyElement = new ElementCol("","##other","http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
			_anyAttributes = new AttributeCol("##other","##other","http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "FormalParameter";
		}

		/// <summary>
		/// Scalar fields and their validity flags are copied as they are, and child objects are
		/// copied by calling their own Clone.
		/// </summary>
		public override System.Object Clone()
		{
			// This constructor runs Init, so the clone starts with a default DataType and empty
			// AnyElement and attribute collections.
			FormalParameter cloneObj = new FormalParameter(_elementName);
			cloneObj.m_Id = this.m_Id;
			cloneObj.m_Mode = this.m_Mode; 
			cloneObj.m_IsValidMode = this.m_IsValidMode;
			cloneObj.m_Name = this.m_Name;
			cloneObj.m_IsValidName = this.m_IsValidName;
			cloneObj.m_IsArray = this.m_IsArray; 
			cloneObj.m_IsValidIsArray = this.m_IsValidIsArray;

			// The reset to null is needed because Init has already created a DataType; without it,
			// a source with no DataType would produce a clone that has one.
			cloneObj.m_DataType = null;
			if (m_DataType != null)  cloneObj.m_DataType = (DataType) (this.m_DataType.Clone());
			
			cloneObj.m_Description = null;
			if (m_Description != null)  cloneObj.m_Description = (Description) (this.m_Description.Clone());
			
			cloneObj.m_Length = null;
			if (m_Length != null)  cloneObj.m_Length = (Length) (this.m_Length.Clone());
			// Items are appended to the empty collection made by the clone's Init, so the clone
			// ends with the same number of items as the source.
			foreach (Element x in m_AnyElement)  cloneObj.m_AnyElement.Add((Element)(x.Clone()));
			cloneObj._anyAttributes =  (AttributeCol)(this._anyAttributes.Clone());
			return cloneObj;
		}

		protected override string TargetNamespace  { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		// Attribute FormalParameter.Id
		public string Id
		{
			get { return m_Id; }
			set
			{ 
				// Collapsing follows the XML Schema rule: tabs and line breaks become spaces, runs
				// of spaces merge into one, and leading and trailing spaces are removed. Unlike
				// Name, setting Id does not touch any validity flag.
				value = WhitespaceUtils.Collapse(value);
				m_Id = value; 
			}
		}
		protected string m_Id; 

		// Attribute FormalParameter.Mode
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_ModeA Mode
		{
			get 
			{ 
				// Reading Mode while it is marked invalid throws instead of returning the stored
				// default.
				if (m_IsValidMode == false) throw new LtInvalidStateException("The Property Mode is not valid. Set ModeValid = true");
				return m_Mode;  
			}
			set
			{
				m_Mode = value; 
				// Assigning any value, including in_, marks Mode as present.
				m_IsValidMode = true;
			}
		}
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_ModeA m_Mode;
		public bool IsValidMode
		{
			get { return m_IsValidMode; }
			set
			{
				// Only a real change has any effect. The setter goes through the Mode property,
				// which sets the flag to true, and then writes the requested flag. Changing true
				// to false resets Mode to in_ and marks it invalid; changing false to true gives
				// in_ and marks it valid. Setting the current value keeps whatever Mode already
				// holds.
				if (value != m_IsValidMode)
				{
					Mode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_ModeA.in_;
					m_IsValidMode = value;
				}
			}
		}
		protected bool m_IsValidMode;
		/// <summary>
		/// Describes this element as a sequence with its name and namespace; ClassInfo returns it.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence,XmlElementType.Element, "FormalParameter","http://www.wfmc.org/2004/XPDL2.0alpha",null,true,false);
		/// <summary>
		/// The entries run in schema order: DataType, then the optional Description and Length,
		/// then the open AnyElement collection. Properties are found by name, so renaming one makes
		/// GetProperty return null for that entry.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
			{
			new ElementInfoSeqClsMnd("DataType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormalParameter).GetProperty("DataType"),XmlElementType.Element,typeof(DataType),false),
            new ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormalParameter).GetProperty("Description"),XmlElementType.Element,typeof(Description)),
            new ElementInfoSeqClsOpt("Length", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormalParameter).GetProperty("Length"),XmlElementType.Element,typeof(Length)),
            new ElementInfoSeqUntpdCol("AnyElement","",typeof(FormalParameter).GetProperty("AnyElement"))
			};
		

		// Attribute FormalParameter.Name
		public string Name
		{
			// Reading Name throws until it has been assigned or IsValidName has been set to true.
			get { if (m_IsValidName == false) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); ; return m_Name; }
			set
			{
				// Preserve leaves whitespace as it is, so this attribute keeps spaces that Id
				// would collapse.
				value = WhitespaceUtils.Preserve(value);	
				m_IsValidName = true;
				m_Name = value; 
			}
		}
		protected string m_Name;
		public bool IsValidName
		{
			get { return m_IsValidName; }
			set
			{
				// On a change, assigning "" through Name sets the flag to true, and the requested
				// value is then written over it. Clearing therefore leaves an empty, invalid Name,
				// and validating gives an empty but valid Name.
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}
		protected bool m_IsValidName;

		// Attribute FormalParameter.IsArray
		public bool IsArray
		{
			// Init and the setter both leave the flag true, and IsValidIsArray will not accept
			// false, so this check throws only if the protected field is changed directly.
			get { if (m_IsValidIsArray == false) throw new LtInvalidStateException("The Property IsArray is not valid. Set IsArrayValid = true"); ; return m_IsArray; }
			set
			{
				m_IsValidIsArray = true;
				m_IsArray = value; 
			}
		}
		protected bool m_IsArray;
		public bool IsValidIsArray
		{
			get { return m_IsValidIsArray; }
			// Setting false throws. Setting true does nothing, because the flag is never written
			// here.
			set	{ if (value == false) throw new LtInvalidStateException("The Property IsArray has a a default value, and is an attribute, because of this it can not be removed from the schema");}
		}
		protected bool m_IsValidIsArray;

		// Element FormalParameter.DataType
		public DataType DataType
		{
			get { return m_DataType; }
			set
			{
				// DataType is the mandatory child, so its value goes through
				// Throw_IfPropertyIsNull, whereas Description and Length accept null.
				Throw_IfPropertyIsNull(value, "DataType");
				m_DataType = value; 
			}
		}
		protected DataType m_DataType;

		// Element FormalParameter.Description
		public Description Description
		{
			get { return m_Description; }
			set
			{
				// Both branches store the value as given; assigning null removes the optional
				// Description.
				if (value == null)  m_Description = null;
				else m_Description = value; 
			}
		}
		protected Description m_Description;

		// Element FormalParameter.Length
		public Length Length
		{
			get { return m_Length; }
			set
			{
				// As with Description, assigning null removes the optional Length.
				if (value == null)  m_Length = null;
				else m_Length = value; 
			}
		}
		protected Length m_Length;
		/// <summary>
		/// The collection is read-only as a reference; callers change its contents, and Clone
		/// copies those contents item by item.
		/// </summary>
		public ElementCol AnyElement {get { return m_AnyElement; }}
		protected ElementCol m_AnyElement;

		// Attribute any FormalParameter.Any
		public AttributeCol AnyAttributes { get { return _anyAttributes; } }
		protected AttributeCol _anyAttributes;
		/// <summary>
		/// Id has no validity property, so it is always treated as present. Mode converts through
		/// Enumerations methods found by name and uses "IN" after collapsing as its default. Name
		/// and IsArray each link to their IsValid property, and IsArray has the default "false".
		/// The last entry takes the other attributes into AnyAttributes.
		/// </summary>
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] 
			{
			new AttributeInfoPrimitive("Id","",typeof(FormalParameter).GetProperty("Id"),Conversions.ConversionType.type_token,null,WhitespaceUtils.WhitespaceRule.Collapse,new PrimitiveRestrictions("",-1,-1,"","","","",-1),null),
            new AttributeInfoEnum("Mode","",typeof(FormalParameter).GetProperty("Mode"),typeof(FormalParameter).GetProperty("IsValidMode"),typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("FormalParameter_ModeAFromString"),typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("FormalParameter_ModeAToString"),WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,"IN")),
            new AttributeInfoPrimitive("Name","",typeof(FormalParameter).GetProperty("Name"),typeof(FormalParameter).GetProperty("IsValidName"),Conversions.ConversionType.type_token,null,WhitespaceUtils.WhitespaceRule.Preserve,new PrimitiveRestrictions("",-1,-1,"","","","",-1),null),
            new AttributeInfoPrimitive("IsArray","",typeof(FormalParameter).GetProperty("IsArray"),typeof(FormalParameter).GetProperty("IsValidIsArray"),Conversions.ConversionType.type_boolean,null,WhitespaceUtils.WhitespaceRule.Collapse,new PrimitiveRestrictions("",-1,-1,"","","","",-1),WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse,"false")),
			new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha",typeof(FormalParameter).GetProperty("AnyAttributes"),true,"##other","http://www.wfmc.org/2004/XPDL2.0alpha",null)
			};
		

		// Attributes Overrides					
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		// XmlCommonBase Overrides
		public override XmlObjectBase GetBase() { return this; }
		/// <summary>
		/// These three overrides are how the base class gets the static tables of this type.
		/// </summary>
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
	}
	#endregion
	#region FormalParameterCol Class
	/// <summary>
	/// A typed list of FormalParameter items that keeps its element name, namespace and occurrence
	/// bounds, so that Clone can build an identical empty collection.
	/// </summary>
	public class FormalParameterCol : XmlCollectionCommonBase
	{
		/// <summary>
		/// This is used as the namespace when matching elements in FromXml and when writing items
		/// in ToXml.
		/// </summary>
		protected string _targetNamespace;
		// Construction
		internal FormalParameterCol(string elementName, string targetNamespace, int minOccurs,int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}	
		public FormalParameter Add( FormalParameter newCls ) 
		{ 
			// Returns the same object it was given, so the caller can keep using it.
			base.Add(newCls); return newCls; 
		}
		public FormalParameter Add()
		{
			// The new item gets this collection's element name rather than the default from Init.
			FormalParameter newCls = new FormalParameter(_elementName);
			base.Add(newCls); return newCls;
		}
		/// <summary>
		/// Insert writes to _coll directly, whereas both Add overloads go through base.Add.
		/// </summary>
		public void Insert( int index, FormalParameter obj ) { _coll.Insert( index, obj ); }
		public FormalParameter this[ int index ] { get { return ( FormalParameter ) _coll[index]; } }
		public override System.Object Clone()
		{
			// The copy keeps the same element name, namespace and bounds, and each item is cloned
			// before it is added.
			FormalParameterCol col = new FormalParameterCol(_elementName,_targetNamespace,_minOccurs,_maxOccurs);
			foreach (FormalParameter x in this) col.Add((FormalParameter)(x.Clone()));
			return col;
		}
	
		protected override void ToXml( XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice )
		{
			// The count is checked before anything is written. Each item is then written under
			// this collection's namespace, not the item's own.
			ValidateCount(context);
			foreach (FormalParameter x in this) base.ToXml(x.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		/// <summary>
		/// The loop walks siblings starting at xmlChild and skips nodes that are not elements. It
		/// stops at the first element whose name or namespace does not match and returns that
		/// element, so the caller can go on from there; it returns null when it reaches the end.
		/// For example, siblings FormalParameter, FormalParameter, Other add two items and return
		/// Other.
		/// </summary>
		protected override System.Xml.XmlElement FromXml( System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice )
		{
			while (xmlChild != null)
			{	
				if (xmlChild.NodeType == System.Xml.XmlNodeType.Element) 
				{
					if (DoesElementNameMatch(context,xmlChild,_elementName,_targetNamespace) == false) break;

					FormalParameter newCls = new FormalParameter(_elementName);
					// Each new item is filled from its own children, starting at the first element
					// child of the matched element.
					XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild as System.Xml.XmlNode), context);
					base.Add(newCls);
				}
				xmlChild = MoveNextSiblingElement(xmlChild); 
			}
			return xmlChild;
		}
		protected override System.String TargetNamespace  { get { return _targetNamespace; } }
		public override string Namespace { get { return _targetNamespace; } }
	}
	#endregion

	#region FormalParameters_Choice Class
	/// <summary>
	/// Holds two FormalParameter collections, one for the 2002 XPDL1.0 namespace and one for the
	/// 2004 namespace, and keeps _validElement naming the one that holds items.
	/// </summary>
	public class FormalParameters_Choice : XmlCommonBase
	{
		// Construction
		public FormalParameters_Choice() { Init(); }	// For internal use only
		public FormalParameters_Choice(string elementName) { Init(); _elementName = elementName; }		// For internal use only

		// Overrides
		protected override void Init()	// For internal use only
		{
			Registration.iRegistrationIndicator = 0;
			m_FormalParameter = new LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameterCol("FormalParameter","http://www.wfmc.org/2002/XPDL1.0",0,-1);
			// Both collections report changes to handlers here, which is what clears the other
			// branch whenever one of them is used.
			m_FormalParameter.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(FormalParameter_OnChange);
            m_FormalParameterA = new FormalParameterCol("FormalParameter", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_FormalParameterA.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(FormalParameterA_OnChange);
            _elementName = "FormalParameters_Choice";
			_validElement = "";
		}
		
		// Internalchoice
		protected void ClearChoice(string selectedElement)
		{
			// Every collection other than the selected one is cleared, and the selection is
			// recorded after the clearing. Passing "" clears both collections.
			if (m_FormalParameter != null && "FormalParameter" != selectedElement) m_FormalParameter.Clear();
            if (m_FormalParameterA != null && "FormalParameterA" != selectedElement) m_FormalParameterA.Clear();
			_validElement = selectedElement;
		}

		public override System.Object Clone()
		{
			FormalParameters_Choice cloneObj = new FormalParameters_Choice(_elementName);
			foreach (LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameter x in  this.m_FormalParameter) cloneObj.m_FormalParameter.Add((LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameter)(x.Clone()));
			foreach (FormalParameter x in  this.m_FormalParameterA) cloneObj.m_FormalParameterA.Add((FormalParameter)(x.Clone()));
			// The selection is copied after the items, so the clone ends with the same selection
			// as the source.
			cloneObj._validElement = _validElement;
			return cloneObj;
		}
		
		// Element FormalParameters_Choice.FormalParameter
		protected override System.String TargetNamespace  { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameterCol FormalParameter { get { return m_FormalParameter; } }
		private void FormalParameter_OnChange(Object o, EventArgs args)	// Internalchoice
		{
			// The handler acts only when this collection is not already selected. If it holds
			// items it becomes the selection and the other collection is cleared; if it is empty,
			// both are cleared and the selection becomes "". Emptying the collection that is
			// already selected leaves the selection unchanged.
			if (_validElement != "FormalParameter") ClearChoice(m_FormalParameter.Count == 0 ? "" : "FormalParameter");
		}
		protected LANRITEC.XPDL.WfMC.Liquid.deprecated.FormalParameterCol m_FormalParameter;
		public FormalParameterCol FormalParameterA { get { return m_FormalParameterA; } }
		private void FormalParameterA_OnChange(Object o, EventArgs args)	// Internalchoice
		{
			if (_validElement != "FormalParameterA") ClearChoice(m_FormalParameterA.Count == 0 ? "" : "FormalParameterA");
		}
		protected FormalParameterCol m_FormalParameterA;
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice,XmlElementType.PseudoElement, "FormalParameters_Choice","http://www.wfmc.org/2004/XPDL2.0alpha",null,false,false);
		/// <summary>
		/// Both entries use the local name "FormalParameter" and differ only in namespace, which is
		/// what decides which collection an element belongs to.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
			{
			new ElementInfoChoiceClsCol("FormalParameter", "http://www.wfmc.org/2002/XPDL1.0", typeof(FormalParameters_Choice).GetProperty("FormalParameter"),XmlElementType.Element),
            new ElementInfoChoiceClsCol("FormalParameter", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormalParameters_Choice).GetProperty("FormalParameterA"),XmlElementType.Element)
			};
		// Attribute element	
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]	{};

		// Local choice element and validation variable
		public string ChoiceSelectedElement { get { return _validElement; } }
		protected string _validElement;

		// Attributes Overrides					
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		// XmlCommonBase Overrides
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
	}
	#endregion
	#region FormalParameters_ChoiceA Class
	/// <summary>
	/// A choice with a single optional branch, FormalParameters_ChoiceA_Seq, whose presence is
	/// recorded in _validElement.
	/// </summary>
	public class FormalParameters_ChoiceA : XmlCommonBase
	{
		// Construction
		public FormalParameters_ChoiceA() { Init(); }	// For internal use only
		public FormalParameters_ChoiceA(string elementName) { Init(); _elementName = elementName; }		// For internal use only

		// Overrides
		protected override void Init()	// For internal use only
		{
			Registration.iRegistrationIndicator = 0;
			m_FormalParameters_ChoiceA_Seq = null;
			_elementName = "FormalParameters_ChoiceA";
			_validElement = "";
		}
		
		// Internalchoice
		protected void ClearChoice(string selectedElement)
		{
			// The only branch is dropped, and the new selection is recorded.
			m_FormalParameters_ChoiceA_Seq = null;
			_validElement = selectedElement;
		}

		public override System.Object Clone()
		{
			FormalParameters_ChoiceA cloneObj = new FormalParameters_ChoiceA(_elementName);
			
			cloneObj.m_FormalParameters_ChoiceA_Seq = null;
			if (m_FormalParameters_ChoiceA_Seq != null)  cloneObj.m_FormalParameters_ChoiceA_Seq = (FormalParameters_ChoiceA_Seq) (this.m_FormalParameters_ChoiceA_Seq.Clone());
			cloneObj._validElement = _validElement;
			return cloneObj;
		}
		
		// Element FormalParameters_ChoiceA.FormalParameters_ChoiceA_Seq
		protected override string TargetNamespace  { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public FormalParameters_ChoiceA_Seq FormalParameters_ChoiceA_Seq
		{
			get { return m_FormalParameters_ChoiceA_Seq; }
			set
			{ 
				// ClearChoice runs first and nulls the field, so the value is stored afterwards.
				// Null records "" as the selection, and any other value records
				// "FormalParameters_ChoiceA_Seq".
				ClearChoice(value == null ? "" : "FormalParameters_ChoiceA_Seq"); 
				if (value == null)  m_FormalParameters_ChoiceA_Seq = null;
				else m_FormalParameters_ChoiceA_Seq = value; 
			} 
		}
		protected FormalParameters_ChoiceA_Seq m_FormalParameters_ChoiceA_Seq;
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice,XmlElementType.PseudoElement, "FormalParameters_ChoiceA","http://www.wfmc.org/2004/XPDL2.0alpha",null,false,false);
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
			{
			new ElementInfoChoiceClsOpt("FormalParameters_ChoiceA_Seq", "", typeof(FormalParameters_ChoiceA).GetProperty("FormalParameters_ChoiceA_Seq"),XmlElementType.PseudoElement,typeof(FormalParameters_ChoiceA_Seq))
			};
		// Attribute element	
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]	{};

		// Local choice element and validation variable
		public string ChoiceSelectedElement { get { return _validElement; } }
		protected string _validElement;

		// Attributes Overrides					
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		// XmlCommonBase Overrides
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
	}
	#endregion
	#region FormalParameters_ChoiceA_Seq Class
	/// <summary>
	/// A sequence made of an optional Extensions element and an open collection of other elements.
	/// </summary>
	public class FormalParameters_ChoiceA_Seq : XmlCommonBase
	{
		// Construction
		public FormalParameters_ChoiceA_Seq() { Init(); }	// For internal use only
		public FormalParameters_ChoiceA_Seq(string elementName) { Init(); _elementName = elementName; }		// For internal use only

		// Overrides
		protected override void Init()	// For internal use only
		{
			Registration.iRegistrationIndicator = 0;
			m_Extensions = null;
			m_AnyElement = new ElementCol("","##other","http://www.wfmc.org/2004/XPDL2.0alpha",0,-1);
			_elementName = "FormalParameters_ChoiceA_Seq";
		}

		public override System.Object Clone()
		{
			FormalParameters_ChoiceA_Seq cloneObj = new FormalParameters_ChoiceA_Seq(_elementName);
			
			cloneObj.m_Extensions = null;
			// Extensions is held as a plain Element, so it is cloned and cast back to Element.
			if (m_Extensions != null)  cloneObj.m_Extensions = (Element)(this.m_Extensions.Clone());
			foreach (Element x in m_AnyElement)  cloneObj.m_AnyElement.Add((Element)(x.Clone()));
			return cloneObj;
		}
		
		// Element FormalParameters_ChoiceA_Seq.Extensions
		protected override System.String TargetNamespace  { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		public Element Extensions
		{
			get { return m_Extensions; }
			set
			{
				// Only a non-null value has its namespace checked; assigning null simply removes
				// Extensions.
				if (value != null) TestNamespace(value.Namespace, "##any", "http://www.wfmc.org/2004/XPDL2.0alpha");
				m_Extensions = value; 
			}
		}
		protected Element m_Extensions;
		public ElementCol AnyElement {get { return m_AnyElement; }}
		protected ElementCol m_AnyElement;
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence,XmlElementType.PseudoElement, "FormalParameters_ChoiceA_Seq","http://www.wfmc.org/2004/XPDL2.0alpha",null,false,false);
		/// <summary>
		/// Extensions comes before the AnyElement collection in the sequence, and its entry repeats
		/// the namespace constraint that the setter checks.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
			{
			new ElementInfoSeqUntpdOpt("Extensions","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(FormalParameters_ChoiceA_Seq).GetProperty("Extensions"),"##any","http://www.wfmc.org/2004/XPDL2.0alpha"),
            new ElementInfoSeqUntpdCol("AnyElement","",typeof(FormalParameters_ChoiceA_Seq).GetProperty("AnyElement"))
			};
		// Attribute element	
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[]	{};

		// Attributes Overrides					
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }
		
		// XmlCommonBase Overrides
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
	}
	#endregion
}
