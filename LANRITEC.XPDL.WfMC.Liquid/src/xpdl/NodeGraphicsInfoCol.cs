using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Collection class containing NodeGraphicsInfo instances
	/// </summary>	
	public class NodeGraphicsInfoCol: LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
        /// <summary>
        /// Raw target namespace of this collection
        /// </summary>
        protected string _targetNamespace;
        /// <summary>
        /// This constructor is internal, so only this assembly creates these collections. It
        /// receives the item element name, namespace and occurrence limits used by ToXml and
        /// FromXml.
        /// </summary>
        internal NodeGraphicsInfoCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }

		/// <summary>
		/// Adds the item and returns it
		/// </summary>		
		/// <param name="newCls">Item to Add</param>	
		/// <returns>The newly added item</returns>
		public NodeGraphicsInfo Add(NodeGraphicsInfo newCls)
        {			
			// The given instance is stored as is, not cloned. Later changes to it show up in the
			// collection.
			base.Add(newCls);
            return newCls;
        }
		/// <summary>
		/// Adds a new item and returns the new item
		/// </summary>		
        public NodeGraphicsInfo Add()
        {
            // New items take the collection's element name, so they are written under that name.
            NodeGraphicsInfo newCls = new NodeGraphicsInfo(_elementName); 
            base.Add(newCls);
            return newCls;
        }

        /// <summary>
        /// Inserts at the specified index 
        /// </summary>
        /// <param name="index">The insertion index</param>
        /// <param name="obj">The item to insert</param>
        public void Insert(int index, NodeGraphicsInfo obj)
        {
            // This writes straight to the inner list, so it bypasses base.Add and any checks that
            // base.Add may apply. An out-of-range index throws from the list.
            _coll.Insert(index, obj);
        }
        /// <summary>
        /// Returns the item at the specified index 
        /// </summary>
        public NodeGraphicsInfo this[int index]
        {
            get { return (NodeGraphicsInfo) _coll[index]; }
        }
        #region XmlCollectionBase method overides
        /// <summary>
        /// Creates and returns a deep copy of this collection
        /// </summary>
        /// <returns>The deep copy</returns>
        public override object Clone()
        {
            // The copy keeps the same name, namespace and limits, and every item is cloned so no
            // item is shared.
            NodeGraphicsInfoCol c = new NodeGraphicsInfoCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (NodeGraphicsInfo value in _coll)
                c.Add((NodeGraphicsInfo) value.Clone());
            return c;
        }
        /// <summary>
        /// Writes the collection and all its items to the xml stream
        /// </summary>
        protected override void ToXml(XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            // The item count is checked against the occurrence limits before anything is written,
            // so a bad count stops the write before any item is output.
            ValidateCount(context);
			// Each item is written in the collection's namespace in list order, without
			// registering namespaces again.
			foreach (NodeGraphicsInfo child in _coll)
                base.ToXml(child.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice); 
        }
		/// <summary>
		/// Reads from the xml stream the items of the collection
		/// </summary>
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            // This reads consecutive matching sibling elements. Nodes that are not elements are
            // stepped over.
            while (xmlChild != null)
            {
                if (xmlChild.NodeType == System.Xml.XmlNodeType.Element)
                {		
                    // The first element that does not match ends the run. It is returned so the
                    // caller can read the next part of the sequence from there.
                    if (DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    {
                        NodeGraphicsInfo o = new NodeGraphicsInfo(_elementName); 
                        XmlObjectBase.FromXml(o.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
                        base.Add(o);
                    }
                    else
                        break;
                }
                // This goes to the next sibling element. When the last one has been read, xmlChild
                // becomes null.
                xmlChild = MoveNextSiblingElement(xmlChild);
            }
            // Returns null when every remaining sibling was consumed, otherwise the first element
            // that did not match.
            return xmlChild;
        }		
        /// <summary>
        /// Returns the target namespace for this collection
        /// </summary>
        protected override string TargetNamespace
        {
            get { return _targetNamespace; }
        }
        /// <summary>
        /// Gets the namespace to use for the XML element for the items in the collection
        /// </summary>
        public override string Namespace
        {
            get { return _targetNamespace; }
        }
        #endregion
	}
}
