using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// NodeGraphicsInfos readwrite class
    /// </summary>
    public class NodeGraphicsInfos : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// NodeGraphicsInfo element
        /// </summary>
        protected NodeGraphicsInfoCol m_NodeGraphicsInfo;
        /// <summary>
        /// Extension elements from other namespaces come after the NodeGraphicsInfo items.
        /// </summary>
        protected ElementCol m_AnyElement;
        /// <summary>
        /// Attributes from other namespaces
        /// </summary>
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        ///<summary>
        /// Initializes an NodeGraphicsInfos
        ///</summary>
        public NodeGraphicsInfos()
        {
            Init();
        }
        ///<summary>
        /// Initializes an NodeGraphicsInfos
        ///</summary>
        ///<param name="elementName">Element this class represents (for writing)</param>
        public NodeGraphicsInfos(string elementName) 
        {
            // Init sets _elementName to "NodeGraphicsInfos", so the caller's name has to be
            // assigned after it.
            Init();
            _elementName  = elementName;
        }
        /// <summary>
        /// Sets the object to an uninitialized state
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // The item collection expects child elements named "NodeGraphicsInfo" in the XPDL
            // namespace, and allows zero of them. Init replaces any existing collection.
            m_NodeGraphicsInfo = new NodeGraphicsInfoCol("NodeGraphicsInfo", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "NodeGraphicsInfos";
            
        }
        /// <summary>
        /// Makes a deep copy of this object and its descendents
        /// </summary>
        public override object Clone()
        {
            // Through Init, the copy starts with its own empty collections, and the loops below
            // fill them with clones of each item and element.
            NodeGraphicsInfos c = new NodeGraphicsInfos(_elementName);
            foreach (NodeGraphicsInfo o in m_NodeGraphicsInfo)
                c.m_NodeGraphicsInfo.Add((NodeGraphicsInfo) o.Clone());
            foreach (Element o in m_AnyElement)
                c.m_AnyElement.Add((Element) o.Clone());
            c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
            return c;
        }
        #region Class properties     

        /// <summary>
        /// Gets the target namespace
        /// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }
        /// <summary>
        /// NodeGraphicsInfo element.W3C XML Schema type is element NodeGraphicsInfo.
        /// </summary>
        public NodeGraphicsInfoCol NodeGraphicsInfo
        {
            // This is read-only and returns the live collection. Items are added or removed
            // through it.
            get { return m_NodeGraphicsInfo; }
        }
        /// <summary>
        /// Gets the elements in the AnyElement members
        /// </summary>
        public ElementCol AnyElement
        {
            get { return m_AnyElement; }
        }
        /// <summary>
        /// Gets the attributes in the AnyAttributes members
        /// </summary>
        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }
    
        /// <summary>
        /// Gets the namespace to use for the XML element for this instance of the class
        /// </summary>
        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }
        #endregion


        /// <summary>
        /// Gets this instance as a non inherited class
        /// </summary>
        /// <returns>This instance</returns>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        #region ILiXmlCls Members
        /// <summary>
        /// Gets info about this class
        /// </summary>
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }
        /// <summary>
        /// Gets info about the elements of the class
        /// </summary>
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }
        /// <summary>
        /// Gets info about the attributes of the class
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
        static NodeGraphicsInfos()
        {
            // This is a sequence, so all NodeGraphicsInfo items must come before any extension
            // elements, both when reading and when writing.
            ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, XmlElementType.Element ,"NodeGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new ElementInfo[2];
            // The property name given here must match the NodeGraphicsInfo property, because the
            // serializer finds it by reflection.
            ms_elementInfo[0] = new ElementInfoSeqClsCol("NodeGraphicsInfo", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(NodeGraphicsInfos).GetProperty("NodeGraphicsInfo"), XmlElementType.Element);
            ms_elementInfo[1] = new ElementInfoSeqUntpdCol("AnyElement", "", typeof(NodeGraphicsInfos).GetProperty("AnyElement"));
            ms_attributeInfo = new AttributeInfo[1];
            // The only attribute entry collects attributes from other namespaces into
            // AnyAttributes.
            ms_attributeInfo[0] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(NodeGraphicsInfos).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
           }
        #endregion
    }
}
