namespace LANRITEC.XPDL.WfMC.Liquid.xpdl{
	using System.Xml;
	using LiquidTechnologies.LtXmlLib5;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

	/// <summary>
	///   Defines a collection of DataMapping Elements
	/// </summary>
	public class DataMappingCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;

		/// <summary>
		/// Internal, so collections are only built by their owning class; a maxOccurs of -1 means
		/// no upper bound.
		/// </summary>
		internal DataMappingCol( string elementName, string targetNamespace, int minOccurs, int maxOccurs )
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		/// <summary>
		/// Adds an instance of the classs DataMapping to the collection
		/// </summary>
		/// <param name="newCls">The class instance to add to the collection</param>
		public DataMapping Add( DataMapping newCls )
		{
			base.Add(newCls);
			return newCls;
		}

		/// <summary>
		/// Creates a new instance of the class DataMapping and adds it to the collection
		/// </summary>
		public DataMapping Add()
		{
			// New items take the collection's element name, so they serialise under the same tag
			// as the rest of the collection.
			DataMapping cls = new DataMapping( _elementName );
			base.Add(cls);
			return cls;
		}
		
		
		/// <summary>
		/// Inserts an element at the giveb index
		/// </summary>
		/// <param name="index"></param>
		/// <param name="obj"></param>
		public void Insert(int index, DataMapping obj)
		{
			// Writes straight to the inner list and skips the checks that Add goes through in the
			// base class.
			_coll.Insert(index, obj);
		}
		
		/// <summary>
		/// Returns class DataMapping at the give index
		/// </summary>
		public new DataMapping this[int index]
		{
			get
			{
				return (DataMapping)_coll[index];
			}
		}

		public override object Clone()
		{
			DataMappingCol clone = new DataMappingCol( _elementName, _targetNamespace, _minOccurs, _maxOccurs );
			// Clones each mapping, so the copy shares no items with the original.
			foreach( DataMapping it in _coll ) clone.Add( it.Clone() );
			return clone;
		
		}

		protected override void ToXml( LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice )
		{
			// Throws through the context if the item count is outside minOccurs..maxOccurs before
			// anything is written.
			ValidateCount( context );
			foreach ( DataMapping obj in _coll )
				ToXml( obj.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice );
		}


		protected override XmlElement FromXml( XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice )
		{

			// Reads consecutive sibling elements and stops at the first one whose name or
			// namespace does not match; that node is returned so the parent can go on parsing from
			// it.
			for ( ; xmlChild != null; xmlChild = MoveNextSiblingElement(xmlChild))
			{
				// Skips non-element nodes such as text and comments between the items.
				if ( xmlChild.NodeType == XmlNodeType.Element )
				{
					if ( !DoesElementNameMatch( context, xmlChild, _elementName, _targetNamespace ) ) break;
					DataMapping newCls = new DataMapping(_elementName);
					XmlObjectBase.FromXml( newCls.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context );
					Add(newCls);
				}
			}

			// Null when every remaining sibling was consumed.
			return xmlChild;
		}

		protected override string TargetNamespace

		{
			get
			{
				return _targetNamespace;
			}
		}

		public override string Namespace
		{
			get { return _targetNamespace; }
		}
	}

}
