/*
 * A typed list of PartnerLink items that share one element name, namespace and pair of occurrence
 * bounds. ToXml checks the count and then writes every item in order. FromXml reads consecutive
 * matching sibling elements into new items and hands the first non-matching element back to its
 * caller.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	using System;
	using System.Xml;
	using System.Collections;
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
#pragma warning disable 1591

	public class PartnerLinkCol : XmlCollectionCommonBase
	{
		protected String _targetNamespace;

		/// <summary>
		/// Created by an owning class; PartnerLinks, for example, passes "PartnerLink", its
		/// namespace, 1 and -1.
		/// </summary>
		internal PartnerLinkCol(String elementName, String targetNamespace, int minOccurs, int maxOccurs) 
		{
			_targetNamespace = targetNamespace; 
			_elementName = elementName; 
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		//=============================
		// The type-safe Add() methods
		//=============================
		public PartnerLink Add(PartnerLink newCls) 
		{
			// Returns its argument so the call can be chained.
			base.Add(newCls);
			return newCls;
		}

		public PartnerLink Add() 
		{
			// Each new item takes the collection's element name.
			PartnerLink newCls = new PartnerLink(_elementName);
			base.Add(newCls);
			return newCls;
		}
 
		// Override IList method
		public void Insert(int index, PartnerLink obj){_coll.Insert(index, obj);}

		// This public indexer is needed to create a type safe collection wrapper
		public new PartnerLink this[int index]
		{
			get { return (PartnerLink) _coll[index]; }
		}

		public override Object Clone() 
		{
			// The copy keeps the name, namespace and bounds, and each item is cloned rather than
			// shared.
			PartnerLinkCol cls= new PartnerLinkCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(Object e in _coll) {
				cls.Add((PartnerLink) ((LiquidTechnologies.LtXmlLib5.XmlObjectBase) e).Clone()); 
			}
			return cls;
		}

		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri,
			LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
		{
			// The item count is checked against the bounds given at construction before anything
			// is written.
			ValidateCount(context);
			foreach (PartnerLink c in _coll)
			{
				base.ToXml(((LiquidTechnologies.LtXmlLib5.XmlObjectBase) c).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild,
			LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
		{
			// Process all items which match one of the choices exhaustively
			for(;xmlChild!= null;xmlChild = LiquidTechnologies.LtXmlLib5.XmlObjectBase. MoveNextSiblingElement(xmlChild))
			{
				if (xmlChild.NodeType != XmlNodeType.Element) continue;

				// Stops at the first element whose name or namespace does not match.
				if (!LiquidTechnologies.LtXmlLib5.XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
					break;

				// Create a new PartnerLink
				PartnerLink c = new PartnerLink(_elementName);
				
				// Serialize into the created class
				LiquidTechnologies.LtXmlLib5.XmlObjectBase.FromXml(((LiquidTechnologies.LtXmlLib5.XmlObjectBase) c).GetBase(), xmlChild, LiquidTechnologies.LtXmlLib5.XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);

				// Add to list
				base.Add(c);

			}

			// Returns null when every sibling was consumed, or otherwise the first unmatched
			// element, where the caller resumes parsing.
			return xmlChild;
		}

		protected override String TargetNamespace {
			get { return _targetNamespace; }
		}

		public override String Namespace {
			get {
				return _targetNamespace; }
		}
	}
#pragma warning restore 1591
}
