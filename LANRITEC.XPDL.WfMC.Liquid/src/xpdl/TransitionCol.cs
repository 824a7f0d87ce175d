/*
 * Holds an ordered list of Transition objects for one repeating XML element and moves it to and
 * from XML. Reading walks sibling elements and turns each one whose name and namespace match into
 * a Transition, stopping at the first element that does not match. Writing checks the item count
 * against the stored minimum and maximum, then emits each item under the stored namespace. Clone
 * rebuilds the collection with the same settings and deep copies of the items.
 */
using System;

using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using Registration = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration;
// Liquid XML Studio generated DataBinder
// Do not modify this code.
// Namespace	: http://www.wfmc.org/2004/XPDL2.0alpha

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl 
{
    public class TransitionCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
	{
		protected String _targetNamespace;

		/// <summary>
		/// Only code in this assembly can construct it. The element name, namespace and occurrence
		/// limits set here are reused by Add, Clone, reading and writing.
		/// </summary>
		internal TransitionCol(String elementName,String targetNamespace,int minOccurs,int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		public Transition Add(Transition newCls)
		{
			base.Add(newCls);
			return newCls;
		} 

		/// <summary>
		/// Gives the new item the collection's element name, so it serializes under the same tag as
		/// items read from XML.
		/// </summary>
		public Transition Add()
		{
			Transition newCls = new Transition(_elementName);
			base.Add(newCls);
			return newCls;
		} 

		/// <summary>
		/// Puts the item straight into the inner list rather than going through base.Add.
		/// </summary>
		public void Insert(int index, Transition obj)
		{			
			this._coll.Insert(index, obj);
		}

		public new Transition this[int index] { 
			get {
				return((Transition) this._coll[index]);
			}
		}

		/// <summary>
		/// Each item is cloned separately, so editing the copy leaves the original's transitions
		/// untouched.
		/// </summary>
		public override Object Clone()
		{
			TransitionCol newCol = new TransitionCol(_elementName,_targetNamespace, _minOccurs, _maxOccurs);

			foreach(Transition Item in this._coll)
				newCol.Add((Transition) Item.Clone());
			return newCol;
		}

		protected override void ToXml(XmlWriter xmlOut, bool bRegisterNamespaces, String namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The count check runs before anything is written.
			ValidateCount(context);
			foreach(Transition Item in this._coll)
					base.ToXml(Item.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
		
			// The loop ends with xmlChild on the first sibling that does not belong here, or null
			// at the end. That node is returned so the caller can go on parsing the parent's
			// remaining children from it.
			while(xmlChild != null)
			{
					if(xmlChild.NodeType!= System.Xml.XmlNodeType.Element)
					{
						xmlChild = MoveNextSiblingElement(xmlChild);
						continue;
					}


					// Only an unbroken run of matching elements is collected; any element with
					// another name or namespace ends the run.
					if(!XmlObjectBase.DoesElementNameMatch(context, xmlChild,_elementName, _targetNamespace))
						break;

					Transition newClass = new Transition(_elementName);
					// The new item's own content is parsed starting from the first element among
					// its child nodes.
					XmlObjectBase.FromXml(newClass.GetBase(),xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(newClass);
					xmlChild = MoveNextSiblingElement(xmlChild);
			}
				
			return xmlChild;
		}

		protected override String TargetNamespace
		{
			get {return _targetNamespace;}
		}

		public override string Namespace
		{
			get { return _targetNamespace; }
		}
	}
}
