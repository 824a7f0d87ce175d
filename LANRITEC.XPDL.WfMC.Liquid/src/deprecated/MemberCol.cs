using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This class implements the MemberCol collection
	/// </summary>
	public class MemberCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		//--Construtor for MemberCol --

		internal MemberCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			// minOccurs and maxOccurs are the limits ValidateCount checks on write. Clone passes
			// all four values on so the copy keeps them.
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		
		/// <summary>
		/// Adds the xpdl:Member element to the MemberCol collection
		/// </summary>
		/// <param name="newCls">The xpdl:Member element to add</param>
		/// <returns>The newly added xpdl:Member object</returns>
		public Member Add(Member newCls)
		{
			Add((object)newCls);
			return newCls;
		}

		/// <summary>
		/// Create and adds a new xpdl:Member element to the MemberCol collection
		/// </summary>
		/// <returns>The newly added xpdl:Member object</returns>
		public Member Add()
		{
			Member newCls = new Member(_elementName);
			Add((object)newCls);
			return newCls;
		}

		/// <summary>
		/// Inserts a xpdl:Member element into the MemberCol collection
		/// </summary>
		/// <param name="index">index to insert the xpdl:Member element</param>
		/// <param name="obj">The xpdl:Member item to add</param>
		public void Insert(int index, Member obj)
		{
			_coll.Insert(index, obj);
		}

		/// <summary>
		/// Gets the xpdl:Member element at the specified index in the collection
		/// </summary>
		/// <param name="index">The index of the item</param>
		public new Member this[int index]
		{
			get { return (Member)_coll[index]; }
		}

		/// <summary>
		/// Creates a new MemberCol that is a copy of the current instance.
		/// </summary>
		/// <returns>
		/// A new MemberCol that is a copy of this instance.
		/// </returns>
		/// <remarks>
		/// Creates a new MemberCol that is a copy of the current instance. 
		/// </remarks>
		public override object Clone()
		{
			MemberCol c = new MemberCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			// Each Member is cloned, so the copy shares no item with this collection.
			foreach (Member v in _coll)
				c.Add(v.Clone());
			return c;
		}

		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The item count is checked against the occurrence limits before any Member is
			// written.
			ValidateCount(context);
			foreach (Member cls in _coll)
				base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{

			// Reads consecutive siblings named _elementName in _targetNamespace into new Members.
			// Non-element nodes are skipped. The first element with another name ends the loop and
			// is returned, so the caller can continue from it. Returns null when the siblings run
			// out.
			while (xmlChild != null)
			{
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					if (!DoesElementNameMatch(context, (XmlElement)xmlChild, _elementName, _targetNamespace))
						break;
					else
					{
						Member newCls = new Member(_elementName);
						// The new Member's own contents are read starting from its first child
						// element.
						FromXml(newCls.GetBase(), (XmlElement)xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
						base.Add(newCls);
					}
				}
				xmlChild = MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}

		protected override string TargetNamespace
		{
			get { return _targetNamespace; }
		}

		public override string Namespace
		{
			get { return _targetNamespace; }
		}
	}
}
