namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using System.Xml;
using System.Collections;
                   using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;

	/// <summary>
	/// A list of VendorExtension elements that share one element name and namespace. minOccurs and
	/// maxOccurs are checked when the list is written.
	/// </summary>
	public class VendorExtensionCol: XmlCollectionCommonBase
	{

		protected string _targetNamespace;

		/// <summary>
		/// Initializes a new instance of the VendorExtensionCol Collection
		/// </summary>
		internal VendorExtensionCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
			this._targetNamespace = targetNamespace;
			this._elementName = elementName;
			this._minOccurs = minOccurs;
			this._maxOccurs = maxOccurs;
        }

        /// <summary>
        /// Adds an instance of the VendorExtension to the end of the collection
        /// </summary>
        public VendorExtension Add( VendorExtension newCls)
        {
            base.Add( newCls );
            return newCls;
        }

        /// <summary>
        /// Adds a new VendorExtension to the end of the collection
        /// </summary>
        public VendorExtension Add()
        {
            // A new item takes the collection's element name, so it serializes under the same name
            // as its siblings.
            VendorExtension cls = new VendorExtension(this._elementName);
            
            base.Add( cls );
            return cls;
        }

        /// <summary>
        /// Inserts an instance of the VendorExtension in the collection
        /// </summary>
        public void Insert(int index, VendorExtension obj)
        {
            // Insert goes straight to the underlying list, so an index out of range throws from
            // that list.
            _coll.Insert(index, obj);
        }

        /// <summary>
        /// Gets the value at position index from the VendorExtensionCol
        /// </summary>
        public VendorExtension this[int index] { get { return (VendorExtension)_coll[index]; } }

		/// <summary>
		/// Copies the CollectionBase
		/// </summary>
		/// <returns>A copy of the CollectionBase</returns>		
		public override object Clone()
		{
			VendorExtensionCol cp = new VendorExtensionCol(this._elementName, this._targetNamespace, this._minOccurs, this._maxOccurs);
			foreach (VendorExtension item in _coll)
			{
				// Each item is cloned in order, so the copy keeps the original sequence and shares
				// no items with it.
				cp.Add(item.Clone());
			}
			return cp;
		}

     

		/// <summary>
		/// Writes the VendorExtensionCol element and all of its child elements to XmlOut
		/// </summary>
		/// <param name="xmlOut">A pre-initialised instance of the XmlWriter class</param>
		/// <param name="context">Serialization context</param>
		/// <param name="bRegisterNamespaces">This parameter is ignored</param>
		/// <param name="namespaceUri">This parameter is ignored</param>
		/// <param name="isOptionalChoice">This parameter is ignored</param>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The occurrence bounds are checked before anything is written. A collection that
			// fails the check produces no output.
			ValidateCount(context);
			foreach (VendorExtension item in _coll)
			{
				base.ToXml(item.GetBase(), xmlOut, false, this._targetNamespace, context, isOptionalChoice);
			}
		}

		/// <summary>
		/// Reads the collection from the specified XML
		/// </summary>
		/// <param name="xmlParent">The XML representing the parent element</param>
		/// <param name="xmlChild">The XML representing the first child element in the collection</param>
		/// <param name="context">The serialization context</param>
		/// <param name="isOptionalChoice">This parameter is ignored</param>
		/// <returns>The next sibling element containing XML that is not part of the collection</returns>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Reading consumes consecutive matching siblings. Non-element nodes are skipped, and
			// the first element with a different name or namespace ends the loop.
			while (xmlChild != null)
			{
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					if (!DoesElementNameMatch(context, xmlChild, this._elementName, this._targetNamespace))
					{
						break;
					}
					else
					{
						VendorExtension tmp = new VendorExtension(this._elementName);
						// The child content is parsed starting from the first element under
						// xmlChild.
						FromXml(tmp.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
						this.Add(tmp);
					}
				}
				xmlChild = MoveNextSiblingElement(xmlChild);
			}
			// The first element that does not belong to this collection is returned, or null at
			// the end, so the caller can continue from there.
			return xmlChild;
		}
		protected override string TargetNamespace
		{
			get {return this._targetNamespace;}
		}

		public override string Namespace
		{
			get { return this._targetNamespace; }
		}

    }
}
