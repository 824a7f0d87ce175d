using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Collection class representing Category elements.
	/// </summary>
	public class CategoryCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
		/// <summary>
		/// Namespace used both to match elements while parsing and to write them; it is fixed at
		/// construction.
		/// </summary>
		protected string _targetNamespace;
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="elementName">The name of the elements this collection holds.</param>
		/// <param name="targetNamespace">The target namespace of the elements this collection holds.</param>
		/// <param name="minOccurs">The minOccurs value for this element.</param>
		/// <param name="maxOccurs">The maxOccurs value for this element.</param>
		internal CategoryCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			// The occurrence bounds are checked by ValidateCount when writing; -1 for maxOccurs is
			// used by callers as an open upper bound.
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		/// <summary>
		/// Adds a Category element to the collection.
		/// </summary>
		/// <param name="newCls">The Category element to add.</param>
		/// <returns>The Category element added.</returns>
		public LANRITEC.XPDL.WfMC.Liquid.xpdl.Category Add(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category newCls)
		{
			base.Add(newCls);
			return newCls;
		}
		/// <summary>
		/// Creates and adds a new Category element to this collection.
		/// </summary>
		/// <returns>The newly created element object.</returns>
		public LANRITEC.XPDL.WfMC.Liquid.xpdl.Category Add()
		{
			// A new element takes the collection's element name, so it serializes under the same
			// tag as its siblings.
			LANRITEC.XPDL.WfMC.Liquid.xpdl.Category obj = new Category(_elementName);
			base.Add(obj);
			return obj;
		}
		/// <summary>
		/// Inserts an item to the List at the specified index.
		/// </summary>
		///<param name="index">The location in the List where you want to insert the item.</param>
		/// <param name="obj">The Category to insert</param>
		public void Insert(int index, LANRITEC.XPDL.WfMC.Liquid.xpdl.Category obj)
		{
			_coll.Insert(index, obj);
		}

		/// <summary>
		/// Indexer for the collection class
		/// </summary>
		public LANRITEC.XPDL.WfMC.Liquid.xpdl.Category this[int index]
		{
			get { return (LANRITEC.XPDL.WfMC.Liquid.xpdl.Category)_coll[index]; }
		}

		/// <summary>
		/// Creates a deep copy of this object, its attributes and child properties
		/// </summary>
		/// <returns>A copy of this object</returns>
		public override object Clone()
		{
			// The clone keeps the same name, namespace and bounds, and each element is deep
			// copied.
			LANRITEC.XPDL.WfMC.Liquid.xpdl.CategoryCol clone = new CategoryCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(LANRITEC.XPDL.WfMC.Liquid.xpdl.Category elem in _coll)
			    clone.Add((LANRITEC.XPDL.WfMC.Liquid.xpdl.Category)elem.Clone());
			return clone;
		}
		/// <summary>
		/// The method that serializes the collection out to XML. All members of the collection are saved as XML stream
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri,
			LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
		{
            // The count is checked against the min and max bounds before anything is written, so a
            // collection that breaks the bounds is rejected before any partial output.
            ValidateCount(context);
			foreach (LANRITEC.XPDL.WfMC.Liquid.xpdl.Category elment in _coll)
			    base.ToXml((elment).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}
		/// <summary>
		/// The method that parses the Xml and creates new object representations off all elements in the stream that have the same name as this collection
		/// </summary>
		/// <returns>The element in the position just after the last element parsed.</returns>
		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild,
				LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
		{
			// This walks the consecutive siblings starting at xmlChild and consumes every one that
			// matches this collection's name.
			for (; xmlChild != null;  xmlChild = (System.Xml.XmlElement)XmlObjectBase.MoveNextSiblingElement(xmlChild))
			{
				if (xmlChild.NodeType != System.Xml.XmlNodeType.Element) continue;
				// Stops at the first sibling with a different name or namespace; later matching
				// elements are not collected here.
				if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) break;
				LANRITEC.XPDL.WfMC.Liquid.xpdl.Category newCls = new LANRITEC.XPDL.WfMC.Liquid.xpdl.Category(_elementName);
				// Parsing of the element's own content starts from its first child element.
				XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
				base.Add(newCls);
			}
			// Returns the first sibling that was not consumed (or null at the end) so the parent's
			// parser continues from there.
			return xmlChild;
		}
		///<summary>Gets the Namespace of this element</summary>
		protected override string TargetNamespace
		{
			get { return _targetNamespace; }
		}
		public override string Namespace
		{
			get { return _targetNamespace; }
		}
	}
} // End LANRITEC.XPDL.WfMC.Liquid.xpdl namespace
