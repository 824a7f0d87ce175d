/*
 * Typed list of Activity objects that reads and writes a run of sibling elements sharing one name
 * and namespace. FromXml turns the matching siblings into new Activity instances and returns the
 * first element that does not match to the caller. ToXml checks the item count, then writes each
 * item in list order.
 */
using System.Xml;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class ActivityCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		/// <summary>
		/// Internal, so only code in this assembly creates these lists, and it supplies the element
		/// name, namespace and occurrence limits that Clone later copies.
		/// </summary>
		internal ActivityCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) : base()
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		
		public new Activity Add(Activity newCls)
		{
			base.Add(newCls);
			return newCls;
		}
		public new Activity Add()
		{
			Activity newCls = new Activity(_elementName);
			base.Add(newCls);
			return newCls;
		}
		/// <summary>
		/// Inserts straight into the underlying _coll instead of going through base.Add.
		/// </summary>
		public void Insert(int index, Activity obj)
		{
			_coll.Insert(index, obj);
		}
		public new Activity this[int index]
		{
			get
			{
				return ((Activity) (_coll[index]));
			}
		}
		public override object Clone()
		{
			ActivityCol newCls = new ActivityCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			var tempEnumerator = _coll.GetEnumerator();
			while (tempEnumerator.MoveNext())
			{
				Activity itm;
				itm = ((Activity) (tempEnumerator.Current));
				newCls.Add((Activity) ((XmlObjectBase)(itm)).Clone());
			}
			return newCls;
		}
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// ValidateCount runs before anything is written and uses the stored occurrence limits.
			ValidateCount(context);
			var tempEnumerator = _coll.GetEnumerator();
			while (tempEnumerator.MoveNext())
			{
				Activity ele;
				ele = ((Activity) (tempEnumerator.Current));
				base.ToXml((XmlObjectBase) ((ele)).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			while ((xmlChild != null))
			{
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					// The first element with a different name ends the run; it is returned so that
					// the parent can continue parsing from that element.
					if (!DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
						break;
					Activity ele;
					ele = new Activity(_elementName);
					// Parsing of the new Activity starts at the first element among its own child
					// nodes.
					XmlObjectBase.FromXml(((XmlObjectBase) (ele)).GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(ele);
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			// This is null when the siblings run out before a non-matching element is found.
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
			get
			{
				return _targetNamespace;
			}
		}
	}
}
