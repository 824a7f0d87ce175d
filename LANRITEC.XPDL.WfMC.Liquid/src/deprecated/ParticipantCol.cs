/*
 * A typed list of Participant elements that shares one element name and one target namespace. It
 * also keeps occurrence bounds, which it checks before writing. Reading consumes consecutive
 * matching sibling elements, and writing emits each member in list order.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    using System.Xml;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    public class ParticipantCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase {
        protected string _targetNamespace;
        /// <summary>
        /// The constructor is internal, so the list is created by its owner, as Participants does
        /// in Init.
        /// </summary>
        internal ParticipantCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
            this._targetNamespace = targetNamespace;
            this._elementName = elementName;
            this._minOccurs = minOccurs;
            this._maxOccurs = maxOccurs;
        }
        public Participant Add(Participant newCls) {
            base.Add(newCls);
            return newCls;
        }
        /// <summary>
        /// Creates a member named after this list's element name, so that each member serialises
        /// under that name.
        /// </summary>
        public Participant Add() {
            Participant newCls = new Participant(this._elementName);
            base.Add(newCls);
            return newCls;
        }
        /// <summary>
        /// Places the item directly into the underlying _coll at the given index. The index range
        /// rules are those of _coll.
        /// </summary>
        public void Insert(int index, Participant obj) {
            this._coll.Insert(index, obj);
        }
        public Participant this[int index] {
            get {
                return ((Participant)(this._coll[index]));
            }
        }
        /// <summary>
        /// Makes a deep copy: each Participant is cloned and added to a new list with the same
        /// name, namespace and bounds.
        /// </summary>
        public override object Clone() {
            ParticipantCol clone = new ParticipantCol(this._elementName, this._targetNamespace, this._minOccurs, this._maxOccurs);
            foreach (Participant iter in this._coll) {
                clone.Add(((Participant)(iter.Clone())));
            }
            return clone;
        }
        /// <summary>
        /// ValidateCount runs before any member is written. Each member is then written in the
        /// list's own target namespace with namespace registration off.
        /// </summary>
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
            this.ValidateCount(context);
            foreach (Participant value in this._coll) {
                base.ToXml(value.GetBase(), xmlOut, false, this._targetNamespace, context, isOptionalChoice);
            }
        }
        /// <summary>
        /// Walks the siblings from xmlChild onward, skips non-element nodes, and reads each
        /// matching element into a new Participant. For example, with Participant, Participant and
        /// Application as siblings, two members are added.
        /// </summary>
        protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
            while ((xmlChild != null)) {
                if ((xmlChild.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((XmlObjectBase.DoesElementNameMatch(context, xmlChild, this._elementName, this._targetNamespace) == false)) {
                        break;
                    }
                    Participant member = new Participant(this._elementName);
                    XmlObjectBase.FromXml(member.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                    this.Add(member);
                }
                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
            }
            // Returns the first element that does not match, so the caller can continue from it,
            // or null when every sibling was consumed.
            return xmlChild;
        }
        protected override string TargetNamespace {
            get {
                return this._targetNamespace;
            }
        }
        public override string Namespace {
            get {
                return this._targetNamespace;
            }
        }
    }
}
