using System;
using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// A collection class for Transition. Use Add and Remove to modify the contents of the collection
	/// Use indexing [] to access the items
	/// </summary>
	public class TransitionCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		/// <summary>
		/// Internal constructor. Used by member classes to create list of children of their parent
		/// </summary>
        internal TransitionCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		/// <summary>
		/// Add a new child to the collection
		/// </summary>
		///<param name="newCls"> The new <see cref="Transition"/> to add</param>
		public Transition Add(Transition newCls) 
		{
			base.Add(newCls); 
			return newCls; 
		}
		/// <summary>
		/// The new Transition is built with the collection's element name, so it serialises under
		/// the name the parent declared.
		/// </summary>
		public Transition Add() 
		{
			Transition newCls= new Transition(_elementName);
			base.Add(newCls); 
			return newCls; 
		}
		/// <summary>
		/// Goes straight to the underlying list, bypassing base.Add.
		/// </summary>
		public void Insert(Int32 index, Transition obj) { _coll.Insert(index, obj); }
		/// <summary>
		/// Array accessor for items in this collection. Use this to iterate through the collection of <see cref="Transition"/>'s
		/// </summary>
	    public Transition this[Int32 index]  
		{
			get { return (Transition)_coll[index]; }
		}
		/// <summary>
		/// Deep copy. Each Transition is cloned, and the copy keeps the same element name,
		/// namespace and occurrence bounds.
		/// </summary>
		public override Object Clone()
		{
			TransitionCol tmpColObj = new TransitionCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(Transition obj in _coll)
				tmpColObj.Add((Transition)obj.Clone());
			return tmpColObj;
		}
		/// <summary>
		/// Writes this element, and sub-children out
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// ValidateCount runs before anything is written, so out-of-range counts are reported
			// first.
			ValidateCount(context);
			foreach(Transition childCls in _coll)
				base.ToXml(childCls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}
		
		/// <summary>
		/// Reads matching sibling elements until the first element with another name or namespace
		/// and returns that element, or null at the end, so the parent resumes parsing there.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{	
			while(xmlChild != null)
			{
				if(xmlChild.NodeType == XmlNodeType.Element)
				{
					if(!DoesElementNameMatch(context, (XmlElement)xmlChild, _elementName, _targetNamespace))
						break;
					Transition newCls = new Transition(_elementName);
					XmlObjectBase.FromXml(newCls.GetBase(), (XmlElement)xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(newCls);
				}
				xmlChild = MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}
		protected override string TargetNamespace { get { return _targetNamespace; } }
        /// <summary>
        /// The Namespace for the XML associated with this object
        /// </summary>
		public override string Namespace { get { return _targetNamespace; } }
	}// End of TransitionCol Collection
} // End of Namespace
