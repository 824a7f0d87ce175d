using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	///
	/// A category used for grouping Applications
	/// </summary>
	///
	/// <remarks>
	/// DataField for Attribute Id.
	/// Required DataField for Attribute Name.
	/// Optional Child Element 'AnyElement'.
	/// Attribute 'AnyAttributes' is only used in Xml Parsing and is not intended for
	/// End-User Use
	/// </remarks>
	public class Category : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_Id;
		/// <summary>
		/// Tracks whether Name has been set; the Name getter throws while this is false, so it
		/// marks the difference between an absent attribute and an empty one.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;

		#region Class Internal Schema Infomation Declarations

		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo ;
		private static AttributeInfo[] ms_attributeInfo ;

		#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public Category()
		{
			Init();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="elementName">The name of this element.</param>
		public Category(string elementName)
		{
			// Init resets the element name to "Category", so the given name has to follow it.
			Init();
			_elementName = elementName;
		}
		/// <summary>
		/// Initializes the Element Object
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// Id starts as the empty string; Name also starts empty but is marked not set.
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = @"Category";
		}

		/// <summary>
		/// Deep Clone an element
		/// </summary>
		/// <returns>The cloned object</returns>
		public override object Clone()
		{
			LANRITEC.XPDL.WfMC.Liquid.xpdl.Category clone = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Category(this._elementName);

			// Strings are immutable, so copying the references is enough; the valid flag is copied
			// too, so an unset Name stays unset in the copy.
			clone.m_Id = this.m_Id;
			clone.m_Name = this.m_Name;
			clone.m_IsValidName = this.m_IsValidName;

			foreach (Element any in m_AnyElement)
			{
				clone.m_AnyElement.Add((Element)any.Clone());
			}

			clone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return clone;
		}

		/// <summary>
		/// The Targetnamespace for this class - used for PropertyChanged Events
		/// </summary>
		protected override string TargetNamespace
		{
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public  string Id
		{
			// Whitespace is collapsed on set, matching the CollapseWhitespace rule used to parse
			// the Id attribute; for example "  a   b " becomes "a b".
			set	{value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value); m_Id = value;}
			get	{return m_Id;}
		}
		public  string Name
		{
			// Any assignment, even an empty string, marks Name as present. Whitespace is preserved
			// to match the attribute's parse rule.
			set	{value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value;}
			// Reading an unset Name throws LtInvalidStateException instead of returning the empty
			// placeholder.
			get	{ if (IsValidName == false) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }
		}
		/// <summary>
		/// If True, indicates the 'Name' contains a valid value. Setting it to false will cause the 'Name' to be uninitialized.
		/// </summary>
		public  bool IsValidName
		{
			// Going through the Name setter clears the text to "" and briefly sets the flag to
			// true; the flag is then given the requested value. Setting it to false therefore
			// leaves Name empty and unset, and setting it to true leaves Name as the empty string.
			set	{ if (value != m_IsValidName) { Name = ""; m_IsValidName = value; } }
			get	{return m_IsValidName; }
		}
		public ElementCol AnyElement
		{
			get {return m_AnyElement;}
		}
		public AttributeCol AnyAttributes
		{
			get {return _anyAttributes; }
		}

		///<summary>Gets the Namespace of this element</summary>
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Gets the generic XmlObject underlying this typed wrapper
		/// </summary>
		/// <returns>An object encapsulating this element.</returns>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

		#region Virtual Methods

		#region Class Info Methods
		/// <summary>Gets the Type Information for this class</summary>
		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}
		/// <summary>Gets the Array of Child Element Infomation for this class</summary>
		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		/// <summary>Gets the Array of Child Attribute Infomation for this class</summary>
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}


		#endregion
		#endregion

		static Category()
		{
			ms_parentElementInfo = new ParentElementInfo(
				XmlElementGroupType.Sequence,
				XmlElementType.Element,
				"Category",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null,
				true,
				false);

			 ms_elementInfo = new ElementInfo[]{
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category).GetProperty("AnyElement"))};

			// Name is linked to IsValidName, so the attribute is written only when set and the
			// flag is raised when it is parsed; Id has no such flag and is always handled.
			ms_attributeInfo = new AttributeInfo[]{
				new AttributeInfoPrimitive("Id", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoPrimitive("Name", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category).GetProperty("Name"), typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };

		}
	} // End LANRITEC.XPDL.WfMC.Liquid.xpdl.Category Class

} // End namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
