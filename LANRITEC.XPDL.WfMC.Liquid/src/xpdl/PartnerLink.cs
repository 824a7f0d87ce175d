using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// A generated C# class which represents the PartnerLink element in the XPDL2 schema.
    /// </summary>
    public class PartnerLink : XmlCommonBase
    {
        /// <summary>
        /// Initialises an instance of the PartnerLink class.
        /// </summary>
        public PartnerLink() { Init(); }

        /// <summary>
        /// Initialises an instance of the PartnerLink class.
        /// </summary>
        /// <param name="elementName">The name the element will have when serialized.</param>
        public PartnerLink(string elementName) { Init(); this._elementName = elementName; }

        /// <summary>
        /// The namespace this xml element belongs to as a string.
        /// </summary>
        protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

        /// <summary>
        /// Perform initialization required by all constructors.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Name = "";
            m_Id = "";
            m_PartnerLinkTypeId = "";
            m_MyRole = null;
            m_PartnerRole = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "PartnerLink";
        }

        /// <summary>
        /// Makes a deep copy of the object.
        /// </summary>
        /// <returns>The copy of the object.</returns>
        public override object Clone()
        {
            PartnerLink tClone = new PartnerLink(this._elementName);

            tClone.m_Name = this.m_Name;
            tClone.m_Id = this.m_Id;
            tClone.m_PartnerLinkTypeId = this.m_PartnerLinkTypeId;

            tClone.m_MyRole = null;
            if (m_MyRole != null)
                tClone.m_MyRole = (MyRole)this.m_MyRole.Clone();

            tClone.m_PartnerRole = null;
            if (m_PartnerRole != null)
                tClone.m_PartnerRole = (PartnerRole)this.m_PartnerRole.Clone();

            foreach (Element tm_AnyElement in this.m_AnyElement)
                tClone.m_AnyElement.Add((Element)tm_AnyElement.Clone());

            tClone._anyAttributes = (AttributeCol)this._anyAttributes.Clone();

            return tClone;
        }

        #region Attributes
        protected string m_Name;

        /// <summary>
        /// Gets and sets the name attribute.
        /// You can assign a string to this property, and the string will
        /// automatically be converted to a valid value for this attribute.
        /// try { m_PartnerLink.Name = "Hi"; } catch (System.Exception e) { Console.WriteLine(e.Message); }
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                value = WhitespaceUtils.Preserve(value); m_Name = value;
            }
        }

        protected string m_Id;

        /// <summary>
        /// Gets and sets the Id attribute.
        /// You can assign a string to this property, and the string will
        /// automatically be converted to a valid value for this attribute.
        /// try { m_PartnerLink.Id = "Hi"; } catch (System.Exception e) { Console.WriteLine(e.Message); }
        /// </summary>
        public string Id
        {
            get { return m_Id; }
            set
            {
                value = WhitespaceUtils.Collapse(value); m_Id = value;
            }
        }

        protected string m_PartnerLinkTypeId;

        /// <summary>
        /// Gets and sets the PartnerLinkTypeId attribute.
        /// You can assign a string to this property, and the string will
        /// automatically be converted to a valid value for this attribute.
        /// try { m_PartnerLink.PartnerLinkTypeId = "Hi"; } catch (System.Exception e) { Console.WriteLine(e.Message); }
        /// </summary>
        public string PartnerLinkTypeId
        {
            get { return m_PartnerLinkTypeId; }
            set
            {
                value = WhitespaceUtils.Collapse(value); m_PartnerLinkTypeId = value;
            }
        }

        protected AttributeCol _anyAttributes;

        /// <summary>
        /// Gets an attribute collection which will contain the set of 'any attributes'
        /// that exist in this instance of the PartnerLink object.
        /// See also the XPDL2.AttributeInfo and XPDL2.AttributeCol classes.
        /// </summary>
        public AttributeCol AnyAttributes
        {
            get { return this._anyAttributes; }
        }

        #endregion //Attributes

        #region Elements
        protected MyRole m_MyRole;

        /// <summary>
        /// Gets and sets the MyRole element.
        /// try { MyRole p = new MyRole(); m_PartnerLink.MyRole = p; } catch (System.Exception e) { Console.WriteLine(e.Message); }
        /// </summary>
        public MyRole MyRole
        {
            get { return m_MyRole; }
            set
            {
                if (value == null) m_MyRole = null;
                else { base.SetElementName(value, "MyRole"); m_MyRole = value; }
            }
        }

        protected PartnerRole m_PartnerRole;

        /// <summary>
        /// Gets and sets the PartnerRole element.
        /// try { PartnerRole p = new PartnerRole(); m_PartnerLink.PartnerRole = p; } catch (System.Exception e) { Console.WriteLine(e.Message); }
        /// </summary>
        public PartnerRole PartnerRole
        {
            get { return m_PartnerRole; }
            set
            {
                if (value == null) m_PartnerRole = null;
                else { base.SetElementName(value, "PartnerRole"); m_PartnerRole = value; }
            }
        }

        protected ElementCol m_AnyElement;

        /// <summary>
        /// Gets a collection which will contain the set of 'any elements'
        /// that exist in this instance of the PartnerLink object.
        /// See also the XPDL2.ElementInfo and XPDL2.ElementCol classes.
        /// </summary>
        public ElementCol AnyElement
        {
            get { return this.m_AnyElement; }
        }

        #endregion //Elements

        /// <summary>
        /// The namespace this xml element belongs to as a string.
        /// </summary>
        public override string Namespace { get { return TargetNamespace; } }
        /// <summary>
        /// Returns the xml element that occurred before this element.
        /// </summary>
        /// <returns>The previous xml element.</returns>
        public override XmlObjectBase GetBase() { return this; }

        #region Compile-time class data

        private static ParentElementInfo ms_parentElementInfo;
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }

        private static ElementInfo[] ms_elementInfo;
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }

        private static AttributeInfo[] ms_attributeInfo;
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Execute compile-time initialization code.
        /// </summary>
        static PartnerLink()
        {
            ms_parentElementInfo = new ParentElementInfo
               (
                    XmlElementGroupType.None // Element group type
                    , XmlElementType.Element                 // Element type
                    , "PartnerLink"                        // Name in the XML
                    , "http://www.wfmc.org/2004/XPDL2.0alpha"                        // Namespace of the XML element
                    , null                                  // PropertyInfo for 'parent', NULL if none
                    , true                                  // FormatIndent ?
                    , false                                 // UsesCData ?
               );

            ms_elementInfo = new ElementInfo[]
            {
                new ElementInfoSeqClsOpt
                    ("MyRole"
                        , "http://www.wfmc.org/2004/XPDL2.0alpha"
                        , typeof(PartnerLink).GetProperty("MyRole")
                        , XmlElementType.Element
                        , typeof(MyRole)
                    ),
                new ElementInfoSeqClsOpt
                    ("PartnerRole"
                        , "http://www.wfmc.org/2004/XPDL2.0alpha"
                        , typeof(PartnerLink).GetProperty("PartnerRole")
                        , XmlElementType.Element
                        , typeof(PartnerRole)
                    ),
                new ElementInfoSeqUntpdCol
                    ("AnyElement"
                        , ""
                        , typeof(PartnerLink).GetProperty("AnyElement")
                    ),
            };

            ms_attributeInfo = new AttributeInfo[]
            {
                new AttributeInfoPrimitive
                    (
                    /* name */              "name",
                    /* ns */                "",
                    /* propInfo */          typeof(PartnerLink).GetProperty("Name"),
                    /* convRule */          Conversions.ConversionType.type_string,
                    /* fixedValue */        null,
                    /* wsRule */            WhitespaceUtils.WhitespaceRule.Preserve,
                    /* restrictions   */    new PrimitiveRestrictions
                        ("",                /* pattern */
                            -1,             /* Min  length */
                            -1,             /* Max  length */
                            "",             /* Min  exclusive value */
                            "",             /* Max  exclusive value */
                            "",             /* Min  inclusive value */
                            "",             /* Max  inclusive value */
                            -1),            /* fraction digits */

                    /* keyValue */          null
                    ),
                new AttributeInfoPrimitive
                    (
                    /* name */              "Id",
                    /* ns */                "",
                    /* propInfo */          typeof(PartnerLink).GetProperty("Id"),
                    /* convRule */          Conversions.ConversionType.type_string,
                    /* fixedValue */        null,
                    /* wsRule */            WhitespaceUtils.WhitespaceRule.Collapse,
                    /* restrictions   */    new PrimitiveRestrictions
                        ("",                /* pattern */
                            -1,             /* Min  length */
                            -1,             /* Max  length */
                            "",             /* Min  exclusive value */
                            "",             /* Max  exclusive value */
                            "",             /* Min  inclusive value */
                            "",             /* Max  inclusive value */
                            -1),            /* fraction digits */

                    /* keyValue */          null
                    ),
                new AttributeInfoPrimitive
                    (
                    /* name */              "PartnerLinkTypeId",
                    /* ns */                "",
                    /* propInfo */          typeof(PartnerLink).GetProperty("PartnerLinkTypeId"),
                    /* convRule */          Conversions.ConversionType.type_string,
                    /* fixedValue */        null,
                    /* wsRule */            WhitespaceUtils.WhitespaceRule.Collapse,
                    /* restrictions   */    new PrimitiveRestrictions
                        ("",                /* pattern */
                            -1,             /* Min  length */
                            -1,             /* Max  length */
                            "",             /* Min  exclusive value */
                            "",             /* Max  exclusive value */
                            "",             /* Min  inclusive value */
                            "",             /* Max  inclusive value */
                            -1),            /* fraction digits */

                    /* keyValue */          null
                    ),
                new AttributeInfoAny
                    (
                    /* name */              "Any",
                    /* ns */                "http://www.wfmc.org/2004/XPDL2.0alpha",
                    /* propInfo */          typeof(PartnerLink).GetProperty("AnyAttributes"),
                    /* quant */             true,
                    /* namespaces */        "##other",
                    /* notNamespaces */     "http://www.wfmc.org/2004/XPDL2.0alpha",
                    /* encoding */          null
                    ),
            };
        }
        #endregion //Compile-time class data
    }
}
