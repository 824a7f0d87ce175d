/*
 * Models a choice group inside ExpressionType whose only option is AnyElement, a list of arbitrary
 * elements, together with the collection that holds such groups. The group tracks the selected
 * option in _validElement. A change event on the AnyElement list updates that field through
 * ClearChoice, and ChoiceSelectedElement exposes it. The collection reads groups one after another
 * from a parent's children until a group consumes nothing.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using System.Reflection;
using System.Collections; 

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {

	public class ExpressionType_Group : XmlCommonBase {
		// SubElements		
		protected ElementCol m_AnyElement; // ChoiceClass		
		/// <summary>
		/// Holds "AnyElement" once that option is chosen, or "" while nothing is chosen.
		/// </summary>
		protected string _validElement; // Indicates which ChoiceClassSelection is valid
	

		// Static class info
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public ExpressionType_Group()  {
			Init();
		}

		public ExpressionType_Group( string elementName ) { 
			Init();
			_elementName = elementName;
		}

		// Init Class Members
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_AnyElement = new ElementCol("http://www.wfmc.org/2004/XPDL2.0alpha", "##any", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			// The handler is attached in Init so that every change to the list can update the
			// selection, including changes made while cloning or reading XML.
			m_AnyElement.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(AnyElement_OnChange);
			_elementName = "ExpressionType_Group";
			_validElement = "";
		}

		// Choice Class Support		
		protected void ClearChoice(string selectedElement) {
			// Selecting anything other than AnyElement empties the list, so at most one option
			// stays populated.
			if (m_AnyElement != null) {
				if ("AnyElement" != selectedElement) {
					m_AnyElement.Clear();
				}
			}			
			_validElement = selectedElement;
		}

		// Clone Class Method 
		public override object Clone() {
			ExpressionType_Group c = new ExpressionType_Group(_elementName);
			// Adding to the clone's list fires its change handler, which sets the clone's
			// selection; the assignment after the loop then overwrites it with the source's value.
			foreach (Element o in m_AnyElement) {
				c.m_AnyElement.Add((Element)o.Clone());
			}
			
			c._validElement = _validElement;

			return c;
		}

		protected override string TargetNamespace {
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public ElementCol AnyElement {
			get {return m_AnyElement;}
		}

		private void AnyElement_OnChange(object o, EventArgs args) {
			// Acts only while AnyElement is not already selected. On an empty group, adding one
			// element gives Count 1, so ClearChoice("AnyElement") keeps the list and records the
			// selection. Later removals do not reach ClearChoice, because the selection is already
			// "AnyElement".
			if (_validElement != "AnyElement") {
				ClearChoice(m_AnyElement.Count > 0 ? "AnyElement" : "");
			}
		}

		public String ChoiceSelectedElement {
			get {return _validElement;}
		}

	
		public override String Namespace {
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public override XmlObjectBase GetBase() {
			return this;
		}

		protected override ParentElementInfo ClassInfo {
			get {return ms_parentElementInfo;} 
		}

		protected override ElementInfo[] ClassElementInfo {
			get {return ms_elementInfo;}
		}

		protected override AttributeInfo[] ClassAttributeInfo {
			get {return ms_attributeInfo;}
		}

		static ExpressionType_Group() {
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice,XmlObjectBase.XmlElementType.Group, "ExpressionType_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);


			// The choice holds one entry, mapped by property name to AnyElement.
			ms_elementInfo = new ElementInfo[] {new ElementInfoChoiceUntpdCol("AnyElement", "", typeof(ExpressionType_Group).GetProperty("AnyElement"))};
			ms_attributeInfo = new AttributeInfo[0] {};
		}
	}
	public class ExpressionType_GroupCol : XmlCollectionCommonBase { 
		protected string _targetNamespace;

		internal ExpressionType_GroupCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}
		public ExpressionType_Group Add(ExpressionType_Group newCls) {
			// Adds the group as given, without a SetElementName call.
			base.Add(newCls);
			return newCls;			 
		}

		public ExpressionType_Group Add() {
			ExpressionType_Group c = new ExpressionType_Group(_elementName);
			base.Add(c);
			return c;			 
		}

		// IList support...
		public void Insert(int index, ExpressionType_Group obj) {
			_coll.Insert(index, obj);
		}
	    public ExpressionType_Group this[int index]
		{
			get { return (ExpressionType_Group) _coll[index]; }
		}

		// Clone Object
		public override object Clone() {
			ExpressionType_GroupCol c = new ExpressionType_GroupCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (ExpressionType_Group o in _coll) {
				c.Add((ExpressionType_Group)o.Clone());
			}
			
			return c;
		}

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
			ValidateCount(context);
			foreach (ExpressionType_Group cls in _coll) {
				base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
			// Each pass lets a new group read from the current position, and the returned element
			// is where the next group starts.
			while (xmlChild != null) {
				ExpressionType_Group cls = new ExpressionType_Group(_elementName); 
				XmlElement child = XmlObjectBase.FromXml(cls.GetBase(), xmlParent, xmlChild, context);
				// If the group consumed nothing, it is discarded and the loop stops, which also
				// keeps the loop from repeating on the same element.
				if (child == xmlChild) {
					break;
				}
				Add(cls);
				xmlChild = child;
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
