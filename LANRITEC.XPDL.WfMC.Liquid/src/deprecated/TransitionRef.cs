using System;
using System.Xml;
using System.Reflection;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// This class represents the element with XPath '/Package/WorkflowProcesses/WorkflowProcess/TransitionRefs/TransitionRef'
	/// </summary>
	public class TransitionRef: XmlCommonBase
	{
		protected string m_Id;
	
		private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "TransitionRef", "http://www.wfmc.org/2002/XPDL1.0", null/* All Mixed Items should be added to propertyInfo of element(s) of type string*/, true, false);
		/// <summary>
		/// The element has no child elements, only the Id attribute.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] {
		};
		private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {
			new AttributeInfoPrimitive("Id", "", typeof(TransitionRef).GetProperty("Id"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)
		};

		public TransitionRef() { Init ();}
		public TransitionRef(string elementName) { Init (); _elementName = elementName;}
		/// <summary>
		/// Restores the defaults, including the element name "TransitionRef". The named constructor
		/// sets its own name only after this call.
		/// </summary>
		protected override void Init ()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			this.m_Id = "";
			_elementName = "TransitionRef";
		}
		/// <summary>
		/// Only Id is copied, since it is the only state this element holds.
		/// </summary>
		public override Object Clone()
		{
			TransitionRef c = new TransitionRef(_elementName);
			c.m_Id = m_Id;
			return c;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0"; }
		}
		/// <summary>
        /// Property for mapping onto the Id attribute
		/// </summary>
		public string Id
		{
			get { return m_Id; }
			set
			{
				// Collapse is applied on every assignment, following the attribute rule. For
				// example, "  t1 \n" is stored as "t1".
				value = WhitespaceUtils.Collapse(value); 
				m_Id = value;
			}
		}
        /// <summary>
        /// The Target Namespace for the XML associated with this object
        /// </summary>
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0"; }
		}
		public override XmlObjectBase GetBase(){return this;}
		protected override ParentElementInfo ClassInfo {	get { return ms_parentElementInfo;	}	}
		protected override ElementInfo[] ClassElementInfo {	get { return ms_elementInfo;	}	}
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo;	}	}
	}// End of class TransitionRef

	/// <summary>
	/// A collection class for TransitionRef. Use Add and Remove to modify the contents of the collection
	/// Use indexing [] to access the items
	/// </summary>
	public class TransitionRefCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		/// <summary>
		/// Internal constructor. Used by member classes to create list of children of their parent
		/// </summary>
        internal TransitionRefCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		/// <summary>
		/// Add a new child to the collection
		/// </summary>
		///<param name="newCls"> The new <see cref="TransitionRef"/> to add</param>
		public TransitionRef Add(TransitionRef newCls) 
		{
			base.Add(newCls); 
			return newCls; 
		}
		/// <summary>
		/// The new item takes the collection's element name rather than the "TransitionRef"
		/// default.
		/// </summary>
		public TransitionRef Add() 
		{
			TransitionRef newCls= new TransitionRef(_elementName);
			base.Add(newCls); 
			return newCls; 
		}
		/// <summary>
		/// Goes straight to the underlying list, bypassing base.Add.
		/// </summary>
		public void Insert(Int32 index, TransitionRef obj) { _coll.Insert(index, obj); }
		/// <summary>
		/// Array accessor for items in this collection. Use this to iterate through the collection of <see cref="TransitionRef"/>'s
		/// </summary>
	    public TransitionRef this[Int32 index]  
		{
			get { return (TransitionRef)_coll[index]; }
		}
		/// <summary>
		/// Deep copy: every reference is cloned, and the copy keeps the same name, namespace and
		/// bounds.
		/// </summary>
		public override Object Clone()
		{
			TransitionRefCol tmpColObj = new TransitionRefCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(TransitionRef obj in _coll)
				tmpColObj.Add((TransitionRef)obj.Clone());
			return tmpColObj;
		}
		/// <summary>
		/// Writes this element, and sub-children out
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The occurrence count is checked against min and max before any child is emitted.
			// Each child is then written in the collection's namespace.
			ValidateCount(context);
			foreach(TransitionRef childCls in _coll)
				base.ToXml(childCls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}
		
		/// <summary>
		/// Collects consecutive matching TransitionRef siblings and skips non-element nodes. It
		/// stops at the first foreign element and returns it, or returns null when the siblings are
		/// exhausted, so the caller continues from that point.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{	
			while(xmlChild != null)
			{
				if(xmlChild.NodeType == XmlNodeType.Element)
				{
					if(!DoesElementNameMatch(context, (XmlElement)xmlChild, _elementName, _targetNamespace))
						break;
					TransitionRef newCls = new TransitionRef(_elementName);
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
	}// End of TransitionRefCol Collection
} // End of Namespace
