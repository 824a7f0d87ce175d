/*
 * Typed list of Participant items that all share one element name and namespace, fixed at
 * construction along with occurrence bounds. Writing first checks the count with ValidateCount and
 * then writes each item under the collection's namespace. Reading consumes consecutive sibling
 * elements whose name matches, builds a Participant for each, and returns the first node it did
 * not consume. The caller can then carry on with the rest of the sequence.
 */
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class ParticipantCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		internal ParticipantCol( string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		public Participant Add(Participant newCls)
		{
			base.Add(newCls);
			return newCls;
		}
		public Participant Add()
		{
			// Uses this collection's element name, so the new item is written under the same tag
			// as the others.
			var newCls = new Participant(_elementName);
			base.Add(newCls);
			return newCls;
		}
		public void Insert(int index, Participant obj)
		{
			// Goes straight to the inner list rather than through base.Add.
			_coll.Insert(index, obj);
		}
		public new Participant this[int index]
		{
			get
			{
				return ((Participant) (_coll[index]));
			}
		}
		public override object Clone()
		{
			var newCol = new ParticipantCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			// Each item's Clone result goes into a new collection with the same name, namespace
			// and bounds.
			foreach (Participant oVal in _coll)
				newCol.Add(oVal.Clone());
			return newCol;
		}

		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount(context);
			foreach (Participant cls in _coll)
			{
				ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}

		}

		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement  xmlParent, System.Xml.XmlElement  xmlChild, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
		{
			for ( ; xmlChild != null; xmlChild = MoveNextSiblingElement(xmlChild))
			{
				if (xmlChild.NodeType == System.Xml.XmlNodeType.Element)
				{
					// The first element with a different name ends the run. It is not consumed,
					// and it is returned to the caller.
					if (!DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
					{
						break;
					}
					var cls = new Participant(_elementName);
					FromXml(cls.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(cls);
				}
			}

			// This is null once every sibling has been consumed, or else the first element that
			// did not match.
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
