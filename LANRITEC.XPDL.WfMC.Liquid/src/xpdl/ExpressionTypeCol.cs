/*
 * Holds a list of ExpressionType items that share one element name and namespace, and reads or
 * writes them as consecutive sibling elements. Items enter through Add, Insert or FromXml, and
 * Clone builds an equal list of deep copies.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using System.Collections; 

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
	public class ExpressionTypeCol : XmlCollectionCommonBase { 
		protected string _targetNamespace;

		internal ExpressionTypeCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		public ExpressionType Add(ExpressionType newCls) {
			// Renames the item to the collection's element name so it serializes under the same
			// tag as its siblings.
			SetElementName(newCls.GetBase(), _elementName);
			base.Add(newCls);
			return newCls;			 
		}

		public ExpressionType Add() {
			ExpressionType c = new ExpressionType(_elementName);
			base.Add(c);
			return c;			 
		}

		// IList support...
		public void Insert(int index, ExpressionType obj) {
			// Writes straight to the inner list, without the SetElementName call that
			// Add(ExpressionType) makes.
			_coll.Insert(index, obj);
		}
	    public ExpressionType this[int index]
		{
			get { return (ExpressionType) _coll[index]; }
		}

		// Clone Object
		public override object Clone() {
			ExpressionTypeCol c = new ExpressionTypeCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (ExpressionType o in _coll) {
				c.Add((ExpressionType)o.Clone());
			}
			
			return c;
		}

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
			// The count check runs before any item is written.
			ValidateCount(context);
			foreach (ExpressionType cls in _coll) {
				base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
			// Consumes matching siblings in order, skipping non-element nodes. It returns the
			// first element that does not match, or null once every sibling is consumed. For
			// example, with children A, A, B and element name A, two items are added and B is
			// returned.
			while (xmlChild != null) {
				if (xmlChild.NodeType == XmlNodeType.Element) {
					if (false == XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) {
						break;
					}
					ExpressionType cls = new ExpressionType(_elementName); 
					// Each item is filled from its own children, starting at the first child
					// element.
					XmlObjectBase.FromXml(cls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(cls);
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}

		protected override string TargetNamespace {
			get {return _targetNamespace;}
		}

		public override String Namespace {
			get {return _targetNamespace;}
		}
	}
}
