/*
 * Models an XPDL 1.0 FormalParameter element with the attributes Id, Index and Mode, a mandatory
 * DataType child and an optional Description child. Each optional part keeps a stored value plus a
 * validity flag, and its getter throws LtInvalidStateException while that flag is false. Init
 * gives a new object a usable state: an empty Id, unset Index and Description, Mode set to in_ and
 * marked valid, and a new DataType element. The static metadata arrays bind XML names to these
 * properties by reflection so the base class can serialize them.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using FormalParameter_Mode = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.FormalParameter_Mode;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class FormalParameter : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_Id;
		protected bool m_IsValidIndex;
		protected string m_Index;
		protected FormalParameter_Mode m_Mode;
		protected bool m_IsValidMode;
		protected DataType m_DataType;
		protected bool m_IsValidDescription;
		protected string m_Description;
		private static readonly ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "FormalParameter", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
		/// <summary>
		/// The entries are listed DataType first, then Description. DataType is the mandatory class
		/// element. Description is the optional primitive element, and its whitespace is preserved
		/// to match the Description setter.
		/// </summary>
		private static readonly ElementInfo [] ms_elementInfo = {
			new ElementInfoSeqClsMnd("DataType", "http://www.wfmc.org/2002/XPDL1.0", typeof(FormalParameter).GetProperty("DataType"), XmlElementType.Element, typeof(DataType), false),
			new ElementInfoSeqPrimOpt("Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(FormalParameter).GetProperty("Description"), typeof(FormalParameter).GetProperty("IsValidDescription"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions( "",-1, -1, "", "", "", "", -1))
		 };
		private static readonly AttributeInfo [] ms_attributeInfo = {
			new AttributeInfoPrimitive("Id", "", typeof(FormalParameter).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "",-1, -1, "", "", "", "", -1), null),
			new AttributeInfoPrimitive("Index", "", typeof(FormalParameter).GetProperty("Index"), typeof(FormalParameter).GetProperty("IsValidIndex"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "",-1, -1, "", "", "", "", -1), null),
			new AttributeInfoEnum("Mode", "", typeof(FormalParameter).GetProperty("Mode"), typeof(FormalParameter).GetProperty("IsValidMode"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("FormalParameter_ModeFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("FormalParameter_ModeToString"), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "IN"))
		 };

		public FormalParameter()
		{
			this.Init();
		}
		public FormalParameter(string elementName)
		{
			this.Init();
			this._elementName = elementName;
		}
		protected override void Init()
		{LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			this.m_Id = "";
			this.m_Index = "";
			this.m_IsValidIndex = false;
			this.m_Mode = FormalParameter_Mode.in_;
			// Unlike Index and Description, Mode starts valid, so reading Mode on a new object
			// returns in_ instead of throwing.
			this.m_IsValidMode = true;
			this.m_DataType = new DataType("DataType");
			this.m_Description = "";
			this.m_IsValidDescription = false;
			this._elementName = "FormalParameter";
		}

		public override object Clone()
		{
			FormalParameter newObject = new FormalParameter(this._elementName);
			newObject.m_Id = this.m_Id;
			newObject.m_Index = this.m_Index;
			newObject.m_IsValidIndex = this.m_IsValidIndex;
			newObject.m_Mode = this.m_Mode;
			newObject.m_IsValidMode = this.m_IsValidMode;
			// The constructor's Init already made a fresh DataType. Clearing it first means the
			// copy holds null when the source does, and otherwise holds a deep clone rather than a
			// shared reference.
			newObject.m_DataType = null;
			if (m_DataType != null) newObject.m_DataType = (DataType)m_DataType.Clone();
			newObject.m_Description = this.m_Description;
			newObject.m_IsValidDescription = this.m_IsValidDescription;
			return newObject;
		}
		protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

		public string Id
		{
			get {return m_Id;}
			set {value = WhitespaceUtils.Collapse(value); m_Id = value;}
		}

		public string Index
		{
			get {if (!m_IsValidIndex) throw new LtInvalidStateException("The Property Index is not valid. Set IndexValid = true"); return m_Index;}
			set {value = WhitespaceUtils.Collapse(value); 
				this.m_IsValidIndex = true;
				this.m_Index = value;}
		}

		public bool IsValidIndex
		{
			get {return this.m_IsValidIndex;}
			// This acts only when the flag changes. Assigning "" through Index raises the flag,
			// and then the requested value is stored. So false clears Index, and true leaves it as
			// an empty string.
			set {if (value != this.m_IsValidIndex) {this.Index = ""; m_IsValidIndex = value;}}
		}

		public FormalParameter_Mode Mode
		{
			get {if (!m_IsValidMode) throw new LtInvalidStateException("The Property Mode is not valid. Set ModeValid = true"); return m_Mode;}
			set {this.m_Mode = value; this.m_IsValidMode = true;}
		}

		public bool IsValidMode
		{
			get {return this.m_IsValidMode;}
			// This follows the IsValidIndex pattern: on any change Mode is first reset to in_.
			// Turning the flag off and then on again therefore returns in_, not the earlier mode.
			set {if (value != this.m_IsValidMode) {this.Mode = FormalParameter_Mode.in_; m_IsValidMode = value;}}
		}

		/// <summary>Gets and sets the DataType element.</summary>
		/// <exception cref="LtInvalidStateException">Is thrown when attempting to set the property to null</exception>
		public DataType DataType
		{
			get {return this.m_DataType;}
			set 
			{
				// DataType is mandatory in the element metadata, so null is refused here.
				this.Throw_IfPropertyIsNull(value, "DataType");
				m_DataType = value;
			}
		}

		public string Description
		{
			get {if (!m_IsValidDescription) throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"); return m_Description;}
			set {value = WhitespaceUtils.Preserve(value); 
				this.m_IsValidDescription = true;
				this.m_Description = value;}
		}

		public bool IsValidDescription
		{
			get {return this.m_IsValidDescription;}
			set {if (value != this.m_IsValidDescription) {this.Description = ""; m_IsValidDescription = value;}}
		}

		public override string Namespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}
		public override XmlObjectBase GetBase() {return this;}
		protected override ParentElementInfo ClassInfo {get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo {get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo {get{return ms_attributeInfo;}}
	} 
}
