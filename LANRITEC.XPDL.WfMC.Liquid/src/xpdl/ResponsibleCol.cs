/*
 * Holds a list of Responsible items that share one element name, namespace and pair of occurrence
 * bounds. Items enter through Add or Insert, or through FromXml, which reads consecutive matching
 * sibling elements. ToXml calls ValidateCount before writing each item under the collection's
 * namespace.
 */
using System.Xml;
using LiquidTechnologies.LtXmlLib5;

using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    public class ResponsibleCol : XmlCollectionCommonBase
    {
        protected string _targetNamespace;

        #region "Constructors"
        internal ResponsibleCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        /// <summary>
        /// Returns the same instance it was given, so the caller can keep configuring it.
        /// </summary>
        public Responsible Add(Responsible newCls)
        {
            Add((object)newCls);
            return newCls;
        }
        public Responsible Add()
        {
            // The new item is created under the collection's element name, so it carries the same
            // name as its siblings.
            Responsible newClass = new Responsible(_elementName);
            Add((object)newClass);
            return newClass;
        }
        /// <summary>
        /// Writes straight to the underlying list, unlike the Add overloads, which go through the
        /// base Add(object).
        /// </summary>
        public void Insert(int index, Responsible obj) => _coll.Insert(index, obj);

    public Responsible this[int index] => (Responsible)_coll[index];
    #endregion
        #region "Copying"
        public override object Clone()
        {
            // The copy keeps the name, namespace and bounds, and each item is cloned, so the new
            // collection shares no Responsible instances.
            ResponsibleCol i_Responsible = new ResponsibleCol( _elementName,_targetNamespace,_minOccurs,_maxOccurs);
            foreach (Responsible cls in _coll) i_Responsible.Add(cls.Clone());
            return i_Responsible;
        }
        #endregion
        #region "Serialization"
        #region "ToXml"
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            ValidateCount(context);
            foreach (Responsible cls in _coll) ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }
        #endregion
        #region "FromXml"
        protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
			// Consumes matching sibling elements one after another and skips non-element nodes.
			// The loop breaks before advancing, so the first element with another name is returned
			// for the caller to handle. If the siblings run out, null is returned. For example,
			// Responsible, Responsible, Other adds two items and returns the Other element.
			while (xmlChild != null)
			{
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					if (DoesElementNameMatch(context,xmlChild,_elementName,_targetNamespace)==false) break;
				Responsible cls = new Responsible(_elementName);
                    // The item's own content is parsed starting from the first element among its
                    // children.
                    FromXml(cls.GetBase(),xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
	                    Add(cls);
				}
	            xmlChild = MoveNextSiblingElement(xmlChild);
			}

            return xmlChild;
        }
        #endregion
        #endregion

        #region "Overridden Methods"
        protected override string TargetNamespace { get {return _targetNamespace;} }

        public override string Namespace { get {return _targetNamespace;} }

        #endregion
    }
}
