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
	/// Categories defines the category list of the called Application
	/// </summary>
	public class Categories : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		/// <summary>
		/// Holds one or more Category elements (minOccurs 1); an empty list breaks the schema's
		/// lower bound.
		/// </summary>
		protected CategoryCol m_Category;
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
		public Categories()
		{
			Init();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="elementName">The name of this element.</param>
		public Categories(string elementName)
		{
			// The caller's name is set after Init because Init resets it to "Categories".
			Init();
			_elementName = elementName;
		}
		/// <summary>
		/// Initializes the Element Object
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// The Category collection requires at least 1 entry and has no upper limit (-1); its
			// ToXml checks the count before writing.
			m_Category = new CategoryCol("Category", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
			// Extension elements from namespaces other than the XPDL one, zero or more, kept for
			// round tripping.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other","##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = @"Categories";
		}

		/// <summary>
		/// Deep Clone an element
		/// </summary>
		/// <returns>The cloned object</returns>
		public override object Clone()
		{
			LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories clone = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories(this._elementName);

			// Each Category is deep cloned into the clone's own collection, so edits to the copy
			// never reach the original.
			foreach (Category element in m_Category)
			{
				clone.m_Category.Add((Category)element.Clone());
			}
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

		public  CategoryCol Category
		{
			get {return m_Category;}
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

		static Categories()
		{
			ms_parentElementInfo = new ParentElementInfo(
				XmlElementGroupType.Sequence,
				XmlElementType.Element,
				"Categories",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null,
				true,
				false);

			 // The schema sequence is the Category list followed by foreign elements; keep this
			 // order in step with the schema.
			 ms_elementInfo = new ElementInfo[]{
				new ElementInfoSeqClsCol("Category", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories).GetProperty("Category"), XmlElementType.Element),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories).GetProperty("AnyElement"))};

			ms_attributeInfo = new AttributeInfo[]{
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null) };

		}
	} // End LANRITEC.XPDL.WfMC.Liquid.xpdl.Categories Class

} // End namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
