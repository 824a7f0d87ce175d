using System;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// NodeGraphicsInfo readwrite class
    /// </summary>
    public class NodeGraphicsInfo : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// Each value field has a matching m_IsValid flag. A getter throws unless the flag is set,
        /// and the flag decides whether the attribute is treated as present.
        /// </summary>
        protected bool m_IsValidToolId;
        protected string m_ToolId;
        protected bool m_IsValidIsVisible;
        protected bool m_IsVisible;
        protected bool m_IsValidPage;
        protected string m_Page;
        protected bool m_IsValidLaneId;
        protected string m_LaneId;
        protected bool m_IsValidHeight;
        protected double m_Height;
        protected bool m_IsValidWidth;
        protected double m_Width;
        protected bool m_IsValidBorderColor;
        protected string m_BorderColor;
        protected bool m_IsValidFillColor;
        protected string m_FillColor;
        protected bool m_IsValidShape;
        protected string m_Shape;
        /// <summary>
        /// Null means the Coordinates child element is absent. There is no separate validity flag
        /// for it.
        /// </summary>
        protected Coordinates m_Coordinates;
        /// <summary>
        /// Holds child elements from other namespaces. It is filled in Init, so it is never null
        /// after construction.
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
        /// Initializes an NodeGraphicsInfo
        ///</summary>
        public NodeGraphicsInfo()
        {
            // Init sets every field to its absent or default state before any property is used.
            Init();
        }
        ///<summary>
        /// Initializes an NodeGraphicsInfo
        ///</summary>
        ///<param name="elementName">Element this class represents (for writing)</param>
        public NodeGraphicsInfo(string elementName) 
        {
            // Init sets _elementName to "NodeGraphicsInfo", so the caller's name has to be
            // assigned after it, or it would be overwritten.
            Init();
            _elementName  = elementName;
        }
        /// <summary>
        /// Sets the object to an uninitialized state
        /// </summary>
        protected override void Init()
        {
            // This assignment happens on every construction and on every Init call.
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_ToolId = "";
            m_IsValidToolId = false;
            // IsVisible starts as true and valid. This matches the attribute default "true"
            // declared in the static constructor, so a fresh object already holds that default.
            m_IsVisible = LiquidTechnologies.LtXmlLib5.Conversions.booleanFromString("true", LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse);
            // IsVisible is the only attribute that starts valid. Every other attribute starts
            // absent, and its getter throws until it is set.
            m_IsValidIsVisible = true;
            m_Page = "";
            m_IsValidPage = false;
            m_LaneId = "";
            m_IsValidLaneId = false;
            m_Height = 0;
            m_IsValidHeight = false;
            m_Width = 0;
            m_IsValidWidth = false;
            m_BorderColor = "";
            m_IsValidBorderColor = false;
            m_FillColor = "";
            m_IsValidFillColor = false;
            m_Shape = "";
            m_IsValidShape = false;
            m_Coordinates = null;
            // These are new, empty collections, so re-running Init drops any extension content
            // held before.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "NodeGraphicsInfo";
            
        }
        /// <summary>
        /// Makes a deep copy of this object and its descendents
        /// </summary>
        public override object Clone()
        {
            // The constructor runs Init, which gives the copy its own empty AnyElement collection.
            // The loop below can then add to it without touching this instance.
            NodeGraphicsInfo c = new NodeGraphicsInfo(_elementName);
            c.m_ToolId = m_ToolId;  
            c.m_IsValidToolId = m_IsValidToolId;
            c.m_IsVisible = m_IsVisible;            
            c.m_IsValidIsVisible = m_IsValidIsVisible;          
            c.m_Page = m_Page;  
            c.m_IsValidPage = m_IsValidPage;
            c.m_LaneId = m_LaneId;  
            c.m_IsValidLaneId = m_IsValidLaneId;
            c.m_Height = m_Height;            
            c.m_IsValidHeight = m_IsValidHeight;          
            c.m_Width = m_Width;            
            c.m_IsValidWidth = m_IsValidWidth;          
            c.m_BorderColor = m_BorderColor;  
            c.m_IsValidBorderColor = m_IsValidBorderColor;
            c.m_FillColor = m_FillColor;  
            c.m_IsValidFillColor = m_IsValidFillColor;
            c.m_Shape = m_Shape;  
            c.m_IsValidShape = m_IsValidShape;
            // Coordinates is cloned only when present. A null stays null, so the copy never shares
            // a Coordinates instance with the source.
            c.m_Coordinates = null;
            if (m_Coordinates != null) 
                c.m_Coordinates = (Coordinates) m_Coordinates.Clone();
            // Each extension element is cloned one by one, so changing the copy's elements does
            // not affect this object's elements.
            foreach (Element o in m_AnyElement)
                c.m_AnyElement.Add((Element) o.Clone());
            c._anyAttributes = (AttributeCol) _anyAttributes.Clone();
            return c;
        }
        #region Class properties     
        /// <summary>
        /// Gets/Sets ToolId. C# Type is string. W3C XML Schema type is string.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and ToolIdValid = false</exception> 
        public string ToolId
        {
            get 
            { 
                // Reading an unset attribute throws rather than returning the empty placeholder.
                // Check IsValidToolId first when the attribute may be absent.
                if(!m_IsValidToolId) throw new LtInvalidStateException("The Property ToolId is not valid. Set ToolIdValid = true");
                return m_ToolId; 
            }
            set
            {
                // The Preserve rule keeps the value as given. This matches the Preserve rule
                // registered for ToolId in the static constructor.
                value = WhitespaceUtils.Preserve(value);
                m_IsValidToolId = true;  m_ToolId = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of ToolId. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidToolId
        {
            get { return m_IsValidToolId; }
            set
            {
                // Nothing happens when the flag already has the requested value. Setting true on
                // an absent attribute creates it with an empty value.
                if(value != m_IsValidToolId) 
                {
                    // This goes through the property setter, which sets the flag to true. The next
                    // line then stores the requested state, so false ends with "" and no
                    // attribute.
                    ToolId = ""; 
                    m_IsValidToolId = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets IsVisible. C# Type is bool. W3C XML Schema type is boolean.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and IsVisibleValid = false</exception> 
        public bool IsVisible
        {
            get 
            { 
                // In practice this never throws, because the flag starts true and can't be
                // cleared.
                if(!m_IsValidIsVisible) throw new LtInvalidStateException("The Property IsVisible is not valid. Set IsVisibleValid = true");
                return m_IsVisible; 
            }
            set
            {
                m_IsValidIsVisible = true;  m_IsVisible = value;  
            }
        }
        /// <summary>
        /// Sets/Gets whether IsVisible is sent to the xml
        /// </summary>
        /// <remarks>This property has default value and cannot be made not valid because it is required</remarks>
        public bool IsValidIsVisible
        {
            get { return m_IsValidIsVisible; }
            set
            {
                // Only false is rejected. Setting true is accepted and changes nothing, because
                // the flag is already true.
                if(value != true) throw new LtInvalidStateException("The Property IsVisible has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }
        }

        /// <summary>
        /// Gets/Sets Page. C# Type is string. W3C XML Schema type is string.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and PageValid = false</exception> 
        public string Page
        {
            get 
            { 
                if(!m_IsValidPage) throw new LtInvalidStateException("The Property Page is not valid. Set PageValid = true");
                return m_Page; 
            }
            set
            {
                // Page and LaneId are collapsed on set, matching their Collapse rule below. For
                // example, "  a   b " is stored as "a b".
                value = WhitespaceUtils.Collapse(value);
                m_IsValidPage = true;  m_Page = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of Page. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidPage
        {
            get { return m_IsValidPage; }
            set
            {
                if(value != m_IsValidPage) 
                {
                    // Same ordering as IsValidToolId: the setter marks the attribute valid, then
                    // the flag is overwritten with the requested state.
                    Page = ""; 
                    m_IsValidPage = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets LaneId. C# Type is string. W3C XML Schema type is string.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and LaneIdValid = false</exception> 
        public string LaneId
        {
            get 
            { 
                if(!m_IsValidLaneId) throw new LtInvalidStateException("The Property LaneId is not valid. Set LaneIdValid = true");
                return m_LaneId; 
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_IsValidLaneId = true;  m_LaneId = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of LaneId. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidLaneId
        {
            get { return m_IsValidLaneId; }
            set
            {
                if(value != m_IsValidLaneId) 
                {
                    // Same ordering as IsValidToolId: the setter marks the attribute valid, then
                    // the flag is overwritten with the requested state.
                    LaneId = ""; 
                    m_IsValidLaneId = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets Height. C# Type is double. W3C XML Schema type is double.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and HeightValid = false</exception> 
        public double Height
        {
            get 
            { 
                if(!m_IsValidHeight) throw new LtInvalidStateException("The Property Height is not valid. Set HeightValid = true");
                return m_Height; 
            }
            set
            {
                // No range check is made, so zero, negative, NaN or infinite values are all stored
                // and marked valid.
                m_IsValidHeight = true;  m_Height = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of Height. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidHeight
        {
            get { return m_IsValidHeight; }
            set
            {
                if(value != m_IsValidHeight) 
                {
                    // The reset value 0 is indistinguishable from a real height of 0. Only the
                    // flag tells them apart.
                    Height = 0; 
                    m_IsValidHeight = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets Width. C# Type is double. W3C XML Schema type is double.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and WidthValid = false</exception> 
        public double Width
        {
            get 
            { 
                if(!m_IsValidWidth) throw new LtInvalidStateException("The Property Width is not valid. Set WidthValid = true");
                return m_Width; 
            }
            set
            {
                // No range check is made, so zero, negative, NaN or infinite values are all stored
                // and marked valid.
                m_IsValidWidth = true;  m_Width = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of Width. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidWidth
        {
            get { return m_IsValidWidth; }
            set
            {
                if(value != m_IsValidWidth) 
                {
                    // The reset value 0 is indistinguishable from a real width of 0. Only the flag
                    // tells them apart.
                    Width = 0; 
                    m_IsValidWidth = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets BorderColor. C# Type is string. W3C XML Schema type is string.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and BorderColorValid = false</exception> 
        public string BorderColor
        {
            get 
            { 
                if(!m_IsValidBorderColor) throw new LtInvalidStateException("The Property BorderColor is not valid. Set BorderColorValid = true");
                return m_BorderColor; 
            }
            set
            {
                // The colour strings are stored as given, with no format check, under the Preserve
                // rule.
                value = WhitespaceUtils.Preserve(value);
                m_IsValidBorderColor = true;  m_BorderColor = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of BorderColor. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidBorderColor
        {
            get { return m_IsValidBorderColor; }
            set
            {
                if(value != m_IsValidBorderColor) 
                {
                    // Same ordering as IsValidToolId: the setter marks the attribute valid, then
                    // the flag is overwritten with the requested state.
                    BorderColor = ""; 
                    m_IsValidBorderColor = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets FillColor. C# Type is string. W3C XML Schema type is string.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and FillColorValid = false</exception> 
        public string FillColor
        {
            get 
            { 
                if(!m_IsValidFillColor) throw new LtInvalidStateException("The Property FillColor is not valid. Set FillColorValid = true");
                return m_FillColor; 
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidFillColor = true;  m_FillColor = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of FillColor. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidFillColor
        {
            get { return m_IsValidFillColor; }
            set
            {
                if(value != m_IsValidFillColor) 
                {
                    // Same ordering as IsValidToolId: the setter marks the attribute valid, then
                    // the flag is overwritten with the requested state.
                    FillColor = ""; 
                    m_IsValidFillColor = value; 
                }
            }
        }
        /// <summary>
        /// Gets/Sets Shape. C# Type is string. W3C XML Schema type is string.
        /// </summary>
        /// <exception cref="LiquidTechnologies.LtXmlLib5.LtInvalidStateException">Thrown when the get or set is called and ShapeValid = false</exception> 
        public string Shape
        {
            get 
            { 
                if(!m_IsValidShape) throw new LtInvalidStateException("The Property Shape is not valid. Set ShapeValid = true");
                return m_Shape; 
            }
            set
            {
                // Shape keeps its whitespace as given, matching the Preserve rule registered for
                // it.
                value = WhitespaceUtils.Preserve(value);
                m_IsValidShape = true;  m_Shape = value;  
            }
        }
        /// <summary>
        /// Sets/Gets state of Shape. Set true to enable. Set false to disable
        /// </summary>
        /// <remarks>If you set the property false, the value will be reset to any empty/default value</remarks>
        public bool IsValidShape
        {
            get { return m_IsValidShape; }
            set
            {
                if(value != m_IsValidShape) 
                {
                    // Same ordering as IsValidToolId: the setter marks the attribute valid, then
                    // the flag is overwritten with the requested state.
                    Shape = ""; 
                    m_IsValidShape = value; 
                }
            }
        }
        /// <summary> 
        /// Gets/Sets Coordinates. C# Type is Coordinates. W3C XML Schema type is element Coordinates.
        /// </summary>
        /// <remarks>Can be null</remarks>
        public Coordinates Coordinates
        {
            get { return m_Coordinates; }
            set
            {
                // Both branches assign the value, so null simply removes the element. The instance
                // is stored, not copied.
                if(value == null) m_Coordinates = null;
                else m_Coordinates = value;
            }
        }
        /// <summary>
        /// Gets the elements in the AnyElement members
        /// </summary>
        public ElementCol AnyElement
        {
            // There is no setter. Callers add to or remove from this same collection, and Init
            // replaces it.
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
        /// Gets the target namespace
        /// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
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
        /// <summary>
        /// These tables are built once per type and shared by all instances. The serializer reads
        /// them to map XML to the properties named here, so each name string must match a real
        /// property.
        /// </summary>
        static NodeGraphicsInfo()
        {
            // The children form a sequence, so their order when read and written follows the
            // element table below.
            ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, XmlElementType.Element ,"NodeGraphicsInfo", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ms_elementInfo = new ElementInfo[2];
            // Coordinates comes first and is optional, followed by any number of extension
            // elements. Swapping these entries changes the expected child order.
            ms_elementInfo[0] = new ElementInfoSeqClsOpt("Coordinates", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(NodeGraphicsInfo).GetProperty("Coordinates"), XmlElementType.Element, typeof(Coordinates));
            ms_elementInfo[1] = new ElementInfoSeqUntpdCol("AnyElement", "", typeof(NodeGraphicsInfo).GetProperty("AnyElement"));
            ms_attributeInfo = new AttributeInfo[10];
            ms_attributeInfo[0] = new AttributeInfoPrimitive("ToolId", "", typeof(NodeGraphicsInfo).GetProperty("ToolId"), typeof(NodeGraphicsInfo).GetProperty("IsValidToolId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            // The default "true" is passed through the Collapse rule, the same rule Init uses when
            // it parses the initial value.
            ms_attributeInfo[1] = new AttributeInfoPrimitive("IsVisible", "", typeof(NodeGraphicsInfo).GetProperty("IsVisible"), typeof(NodeGraphicsInfo).GetProperty("IsValidIsVisible"), Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "true"));
            ms_attributeInfo[2] = new AttributeInfoPrimitive("Page", "", typeof(NodeGraphicsInfo).GetProperty("Page"), typeof(NodeGraphicsInfo).GetProperty("IsValidPage"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            ms_attributeInfo[3] = new AttributeInfoPrimitive("LaneId", "", typeof(NodeGraphicsInfo).GetProperty("LaneId"), typeof(NodeGraphicsInfo).GetProperty("IsValidLaneId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            ms_attributeInfo[4] = new AttributeInfoPrimitive("Height", "", typeof(NodeGraphicsInfo).GetProperty("Height"), typeof(NodeGraphicsInfo).GetProperty("IsValidHeight"), Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            ms_attributeInfo[5] = new AttributeInfoPrimitive("Width", "", typeof(NodeGraphicsInfo).GetProperty("Width"), typeof(NodeGraphicsInfo).GetProperty("IsValidWidth"), Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            ms_attributeInfo[6] = new AttributeInfoPrimitive("BorderColor", "", typeof(NodeGraphicsInfo).GetProperty("BorderColor"), typeof(NodeGraphicsInfo).GetProperty("IsValidBorderColor"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            ms_attributeInfo[7] = new AttributeInfoPrimitive("FillColor", "", typeof(NodeGraphicsInfo).GetProperty("FillColor"), typeof(NodeGraphicsInfo).GetProperty("IsValidFillColor"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            ms_attributeInfo[8] = new AttributeInfoPrimitive("Shape", "", typeof(NodeGraphicsInfo).GetProperty("Shape"), typeof(NodeGraphicsInfo).GetProperty("IsValidShape"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            // This last entry gathers attributes from other namespaces into AnyAttributes. If more
            // attributes are added, the array size in the line above has to grow to match.
            ms_attributeInfo[9] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(NodeGraphicsInfo).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
           }
        #endregion
    }
}
