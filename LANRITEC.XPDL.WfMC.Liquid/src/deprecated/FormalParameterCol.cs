using System.Xml;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// Typed collection of FormalParameter children, bounded by the min and max counts given at
	/// construction; -1 as max is passed by the owner for an unbounded list.
	/// </summary>
	public class FormalParameterCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
		protected string _targetNamespace;

		internal FormalParameterCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			this._targetNamespace = targetNamespace;
			this._elementName = elementName;
			this._minOccurs = minOccurs;
			this._maxOccurs = maxOccurs;
		}

		/// <summary>Adds the specified instance of FormalParameter to the list</summary>
		public FormalParameter Add(FormalParameter newCls)
		{
			// Add the element
			this.Add((object) newCls);
			return newCls;
		}
		/// <summary> Creates a new instance of FormalParameter and adds it to the list</summary>
		public FormalParameter Add()
		{
			// The new item takes the collection's element name so it is written under the same tag
			// as items read in.
			FormalParameter newCls = new FormalParameter(this._elementName); 
			// Add it to the list
			this.Add((object) newCls);
			return newCls;
		}
		/// <summary> Inserts the item at the specified index</summary>
		public void Insert(int index, FormalParameter obj)
		{_coll.Insert(index, obj);}
		/// <summary> Gets a reference to the item at the specified index</summary>
		public FormalParameter this[int index]
		{
			get {return (FormalParameter)this._coll[index];}
		}

		/// <summary>Returns of deep copy of this object.</summary>
		public override object Clone()
		{
			// Create a new object to hold our copy
			FormalParameterCol newColl = new FormalParameterCol(this._elementName, this._targetNamespace, this._minOccurs, this._maxOccurs);

			// Copy each instance in the col
			foreach (FormalParameter o in _coll )
				newColl.Add(o.Clone());
			return newColl;
		}

		/// <summary>
		/// Counts are checked before writing so an out-of-range list fails before partial output.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			this.ValidateCount(context);

			// Write out each instance in the col
			foreach (FormalParameter o in _coll)
				base.ToXml(o.GetBase(), xmlOut, false, this._targetNamespace, context, isOptionalChoice);
		}

		/// <summary>
		/// Reads consecutive matching siblings and returns the first that does not match, or null,
		/// so the caller continues with its next field.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Read each instance in the col
			while (xmlChild != null)
			{
				// Non-element nodes are skipped rather than ending the loop.
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					// See if we are looking at the correct element
					if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, this._elementName, this._targetNamespace))
						break;
					
					// Create a new object and read in this instance
					FormalParameter newCls = new FormalParameter(this._elementName);
					// Each new parameter reads its content from the first child element of the
					// matched element.
					XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					this.Add(newCls);
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}
		protected override string TargetNamespace {get {return this._targetNamespace;}}
		public override string Namespace {get {return this._targetNamespace;}}
	}
}
