/*
 * Models an XPDL 1.0 ExternalReference element that carries only three attributes: xref, location
 * and namespace. Xref and namespace each pair a stored string with a validity flag; their getters
 * throw while the flag is false, and their setters collapse whitespace and raise the flag.
 * Location has no flag, so it always has a readable value. The attribute metadata binds each XML
 * attribute to these properties by name through reflection.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class ExternalReference : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected bool m_IsValidXref;
		protected string m_Xref;
		protected string m_Location;
		protected bool m_IsValidNamespace;
		protected string m_Namespace;
		private static readonly ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
		private static readonly ElementInfo [] ms_elementInfo = {};
		/// <summary>
		/// The location entry passes no validity property, unlike the other two, which matches
		/// Location having no flag. The namespace attribute is bound to namespace_, which is
		/// separate from the Namespace override that returns the schema namespace.
		/// </summary>
		private static readonly AttributeInfo [] ms_attributeInfo = {
			new AttributeInfoPrimitive("xref", "", typeof(ExternalReference).GetProperty("Xref"), typeof(ExternalReference).GetProperty("IsValidXref"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "",-1, -1, "", "", "", "", -1), null),
			new AttributeInfoPrimitive("location", "", typeof(ExternalReference).GetProperty("Location"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "",-1, -1, "", "", "", "", -1), null),
			new AttributeInfoPrimitive("namespace", "", typeof(ExternalReference).GetProperty("namespace_"), typeof(ExternalReference).GetProperty("IsValidNamespace"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "",-1, -1, "", "", "", "", -1), null)
		 };

		public ExternalReference()
		{
			this.Init();
		}
		public ExternalReference(string elementName)
		{
			this.Init();
			this._elementName = elementName;
		}
		protected override void Init()
		{LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			this.m_Xref = "";
			this.m_IsValidXref = false;
			this.m_Location = "";
			this.m_Namespace = "";
			this.m_IsValidNamespace = false;
			this._elementName = "ExternalReference";
		}

		public override object Clone()
		{
			// Init already ran in this constructor, so every field is overwritten with this
			// object's values, flags included; an unset xref therefore stays unset in the copy.
			ExternalReference newObject = new ExternalReference(this._elementName);
			newObject.m_Xref = this.m_Xref;
			newObject.m_IsValidXref = this.m_IsValidXref;
			newObject.m_Location = this.m_Location;
			newObject.m_Namespace = this.m_Namespace;
			newObject.m_IsValidNamespace = this.m_IsValidNamespace;
			return newObject;
		}
		protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}

		public string Xref
		{
			get {if (!m_IsValidXref) throw new LtInvalidStateException("The Property xref is not valid. Set xrefValid = true"); return m_Xref;}
			set {value = WhitespaceUtils.Collapse(value); 
				this.m_IsValidXref = true;
				this.m_Xref = value;}
		}

		public bool IsValidXref
		{
			get {return this.m_IsValidXref;}
			// Nothing happens unless the flag actually changes. The empty-string assignment goes
			// through Xref, which raises the flag, and then the flag is set to the requested
			// value. So setting it true gives an empty but readable xref, and setting it false
			// clears the stored value.
			set {if (value != this.m_IsValidXref) {this.Xref = ""; m_IsValidXref = value;}}
		}

		public string Location
		{
			get {return m_Location;}
			set {value = WhitespaceUtils.Collapse(value); m_Location = value;}
		}

		public string namespace_
		{
			get {if (!m_IsValidNamespace) throw new LtInvalidStateException("The Property namespace_ is not valid. Set namespace_Valid = true"); return m_Namespace;}
			set {value = WhitespaceUtils.Collapse(value); 
				this.m_IsValidNamespace = true;
				this.m_Namespace = value;}
		}

		public bool IsValidNamespace
		{
			get {return this.m_IsValidNamespace;}
			set {if (value != this.m_IsValidNamespace) {this.namespace_ = ""; m_IsValidNamespace = value;}}
		}

		public override string Namespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}
		public override XmlObjectBase GetBase() {return this;}
		protected override ParentElementInfo ClassInfo {get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo {get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo {get{return ms_attributeInfo;}}
	} 
}
