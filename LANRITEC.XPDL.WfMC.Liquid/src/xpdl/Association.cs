using System;
using System.Collections.Generic;
using System.Linq;
using LiquidTechnologies.LtXmlLib5;
using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// This class is used to maintain the XPDL Association
    /// </summary>
    public class Association : XmlCommonBase
    {
        #region "Attributes"
        protected string m_Id;
        protected string m_Source;
        protected string m_Target;
        protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Association_AssociationDirection m_AssociationDirection;
        protected bool m_IsValidAssociationDirection;
        protected string m_Name;
        protected bool m_IsValidName;




        #endregion

        protected Association_Group m_Association_Group;
        //The attribute col containing the any attributes not 
        //part of the structure
        protected AttributeCol _anyAttributes;



        #region "Xml Info Structures"

        //Used to hold mappings of Xml to class properties
        //Parent information
        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
            XmlObjectBase.XmlElementGroupType.None,
            XmlObjectBase.XmlElementType.Element,
            "Association",
            "http://www.wfmc.org/2004/XPDL2.0alpha",
            null, false, false);


        //Elements infomation
        static ElementInfo[] ms_elementInfo = new ElementInfo[] {
			new ElementInfoSeqClsOpt("Association_Group", "", typeof(Association).GetProperty("Association_Group"), XmlObjectBase.XmlElementType.Group, typeof(Association_Group))
			};

        //Attribute information
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {  new AttributeInfoPrimitive("Id", "", typeof(Association).GetProperty("Id"), (LiquidTechnologies.LtXmlLib5.Conversions.ConversionType)22, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), new AttributeInfoPrimitive("Source", "", typeof(Association).GetProperty("Source"), (LiquidTechnologies.LtXmlLib5.Conversions.ConversionType)22, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), new AttributeInfoPrimitive("Target", "", typeof(Association).GetProperty("Target"), (LiquidTechnologies.LtXmlLib5.Conversions.ConversionType)22, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), new AttributeInfoPrimitive("Name", "", typeof(Association).GetProperty("Name"), typeof(Association).GetProperty("IsValidName"), (LiquidTechnologies.LtXmlLib5.Conversions.ConversionType)22, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), new AttributeInfoEnum("AssociationDirection", "", typeof(Association).GetProperty("AssociationDirection"), typeof(Association).GetProperty("IsValidAssociationDirection"), 
            typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Association_AssociationDirectionFromString"), 
            typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Association_AssociationDirectionToString"), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "None")), 
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Association).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
        #endregion "Xml Info Structures"


        public Association()
            : base()
        {
            Init();
        }

        //Constructor that allows the Association name can be specified
        public Association(string elementName)
            : base()
        {
            Init();
            this._elementName = elementName;
        }

        /// <summary>
        /// Initialises the object with default values
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            //Init attributes
            this.m_Id = "";
            this.m_Source = "";
            this.m_Target = "";
            this.m_Name = "";
            m_IsValidName = false;
            this.m_AssociationDirection = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Association_AssociationDirection.None;
            m_IsValidAssociationDirection = true;
            this.m_Association_Group = null;
            //Inits for any handling
            //
            //Inits the any attribute handling within the class
            this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            //
            //The default name of the element is the datamember name if not overridden with a new name
            this._elementName = "Association";
        }

        //Overridden clone method overrides the base class
        public override System.Object Clone()
        {
            Association newObj = new Association(this._elementName);
            //Set all the properties
            newObj.m_Id = this.m_Id;
            newObj.m_Source = this.m_Source;
            newObj.m_Target = this.m_Target;
            newObj.m_AssociationDirection = this.m_AssociationDirection;
            newObj.m_Name = this.m_Name;
            newObj.m_IsValidAssociationDirection = this.m_IsValidAssociationDirection;
            newObj.m_IsValidName = this.m_IsValidName;

            //Is of complex type or class

            //Create a new instance if it is not null
            newObj.m_Association_Group = null;
            if (this.m_Association_Group != null)
                newObj.m_Association_Group = (Association_Group)this.m_Association_Group.Clone();


            //Are there any attributes to be copied
            newObj._anyAttributes = (AttributeCol)this._anyAttributes.Clone();

            return newObj;
        }

        //Returns the target namespace if no prefix has been declared. 
        //This will occur if the user has not added the namespace prefix to the namespaces collection
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        //Id attribute has no additional methods, events or properties
        public string Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                m_Id = value;
            }
        }

        //Source attribute has no additional methods, events or properties
        public string Source
        {
            get
            {
                return this.m_Source;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                m_Source = value;
            }
        }

        //Target attribute has no additional methods, events or properties
        public string Target
        {
            get
            {
                return this.m_Target;
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                m_Target = value;
            }
        }

        //The attribute property for Name
        public string Name
        {
            get
            {
                if (m_IsValidName)
                    return m_Name;
                else
                    throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
            }
            set
            {
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
                this.m_IsValidName = true;
                this.m_Name = value;
            }
        }

        //Sets whether the attribute is valid to use by setting a flag. If not it is set to false and is wiped out of memory ready for re-use. 
        //This is done as it is not possible to find out if a value type has been set and it could contain a genuine value that we do not wish to send out. For reference types this is not true as you can 
        //determine if it has been set by seeing if it has a null reference
        public bool IsValidName
        {
            get { return m_IsValidName; }
            set
            {
                if (value != m_IsValidName)
                {
                    //Set it to the default value and let the user change it if they
                    //need to
                    Name = "";
                    m_IsValidName = value;
                }
            }
        }

        //The attribute property for AssociationDirection
        public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Association_AssociationDirection AssociationDirection
        {
            get
            {
                if (m_IsValidAssociationDirection)
                    return m_AssociationDirection;
                else
                    throw new LtInvalidStateException("The Property AssociationDirection is not valid. Set AssociationDirectionValid = true");
            }
            set
            {
                this.m_AssociationDirection = value;
                this.m_IsValidAssociationDirection = true;
            }
        }

        //Sets whether the attribute is valid to use by setting a flag. If not it is set to false and is wiped out of memory ready for re-use. 
        //This is done as it is not possible to find out if a value type has been set and it could contain a genuine value that we do not wish to send out. For reference types this is not true as you can 
        //determine if it has been set by seeing if it has a null reference
        public bool IsValidAssociationDirection
        {
            get { return m_IsValidAssociationDirection; }
            set
            {
                if (value != m_IsValidAssociationDirection)
                {
                    //Set it to the default value and let the user change it if they
                    //need to
                    AssociationDirection = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Association_AssociationDirection.None;
                    m_IsValidAssociationDirection = value;
                }
            }
        }

        //The min max occurs of this property are min=0 max=1. This serialzies a set of Association_Group objects
        public Association_Group Association_Group
        {
            get
            {
                return m_Association_Group;
            }
            set
            {
                if (value == null)
                    m_Association_Group = null;
                else
                {
                    m_Association_Group = value;
                }
            }
        }



        //Contains all the attribute tokens (eg. tokens where the atribute don't match our data model)
        //Declares that there may be 0..n attributes from any define or referenced namespace (added to the namespaces collection)
        //that aren't part of this data model
        public AttributeCol AnyAttributes
        {
            get
            {
                return this._anyAttributes;
            }
        }



        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }


    }


    /// <summary>
    /// This class is used to maintain the Association_Group XmlGroup
    /// </summary>
    public class Association_Group : XmlCommonBase
    {
        //Sets up a object_ which contains an elemenet of type XPDLObject_
        protected object_ m_Object;
        //List of 0 or 1 XPDLConnectorGraphicsInfos
        protected ConnectorGraphicsInfos m_ConnectorGraphicsInfos;
        //The element column for any elements that are not
        //part of this schema similar to XmlAny
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;


        #region "Xml Info Structures"

        //Used to hold mappings of Xml to class properties
        //Parent information
        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
            XmlObjectBase.XmlElementGroupType.None,
            XmlObjectBase.XmlElementType.Group,
            "Association_Group",
            "http://www.wfmc.org/2004/XPDL2.0alpha",
            null, false, false);


        //Elements infomation
        static ElementInfo[] ms_elementInfo = new ElementInfo[] { 
			new ElementInfoSeqClsMnd("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Association_Group).GetProperty("object_"), XmlObjectBase.XmlElementType.Element, typeof(object_), false),
			new ElementInfoSeqClsOpt("ConnectorGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Association_Group).GetProperty("ConnectorGraphicsInfos"), XmlObjectBase.XmlElementType.Element, typeof(ConnectorGraphicsInfos)),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Association_Group).GetProperty("AnyElement"))
			};

        //Attribute information
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {  };
        #endregion "Xml Info Structures"


        public Association_Group()
            : base()
        {
            Init();
        }

        //Constructor that allows the Association_Group name can be specified
        public Association_Group(string elementName)
            : base()
        {
            Init();
            this._elementName = elementName;
        }

        /// <summary>
        /// Initialises the object with default values
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            //Init call for Object
            this.m_Object = new object_("Object");
            //Init call for ConnectorGraphicsInfos
            this.m_ConnectorGraphicsInfos = null;
            //Inits for any handling
            //
            //Inits the element colection to handle any unknown elements within the namespace
            this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            //
            //The default name of the element is the datamember name if not overridden with a new name
            this._elementName = "Association_Group";
        }

        //Overridden clone method overrides the base class
        public override System.Object Clone()
        {
            Association_Group newObj = new Association_Group(this._elementName);
            //Set all the properties
            //Is of complex type or class

            //Create a new instance if it is not null
            newObj.m_Object = null;
            if (this.m_Object != null)
                newObj.m_Object = (object_)this.m_Object.Clone();

            //Is of complex type or class

            //Create a new instance if it is not null
            newObj.m_ConnectorGraphicsInfos = null;
            if (this.m_ConnectorGraphicsInfos != null)
                newObj.m_ConnectorGraphicsInfos = (ConnectorGraphicsInfos)this.m_ConnectorGraphicsInfos.Clone();

            //copies any elements which we read as part of any handling and are not part of the actual structure
            foreach (LiquidTechnologies.LtXmlLib5.Element anyElementTmp in this.m_AnyElement)
            {
                newObj.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)anyElementTmp.Clone());
            }

            return newObj;
        }

        //Returns the target namespace if no prefix has been declared. 
        //This will occur if the user has not added the namespace prefix to the namespaces collection
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        //The min max occurs of this property are min=1 max=1. This serialzies a set of object_ objects
        public object_ object_
        {
            get
            {
                return m_Object;
            }
            set
            {
                Throw_IfPropertyIsNull(value, "object_");
                m_Object = value;
            }
        }

        //The min max occurs of this property are min=0 max=1. This serialzies a set of ConnectorGraphicsInfos objects
        public ConnectorGraphicsInfos ConnectorGraphicsInfos
        {
            get
            {
                return m_ConnectorGraphicsInfos;
            }
            set
            {
                if (value == null)
                    m_ConnectorGraphicsInfos = null;
                else
                {
                    m_ConnectorGraphicsInfos = value;
                }
            }
        }
        //The "Any" element is used to contain any XML element which does not match a defined element.
        //When re-serializing it will include these elements 'as is' to help support forwards compatibility

        public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
        {
            get
            {
                return m_AnyElement;
            }
        }

        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }



        public override XmlObjectBase GetBase()
        {
            return this;
        }

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

    }


}
