using System;
using System.Reflection;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>
	/// Typed list of DataField items that are all read and written under one element name and
	/// namespace, fixed when the list is constructed.
	/// </summary>
	public class DataFieldCol :  LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase 
	{
		protected string _targetNamespace;
	
		internal DataFieldCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
	
		}
	

		public new DataField Add(DataField newCls)
		{
			base.Add(newCls);
			return newCls;
		}

	
		public new DataField Add()
		{
			DataField newCls = new DataField(_elementName);
			base.Add(newCls);
			return newCls;
		}
	

		/// <summary>
		/// Inserts an item into the collection at specified position
		/// </summary>
		public void Insert(int index, DataField obj)
		{
			_coll.Insert(index, obj);
		}

		public new DataField this[int index]
		{
			get
			{
				return (DataField) _coll[index];
			}
		}

		public override System.Object Clone()
		{
			// The copy keeps the element name, namespace and occurrence bounds, so it validates
			// the same way. Each item is cloned, so the two lists share no DataField objects.
			DataFieldCol newCol =new DataFieldCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(DataField item in _coll)
			{
				newCol.Add((DataField)item.Clone());
			}
			return newCol;
		}


		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Validate # of occurrences
			ValidateCount(context);

			// Write the list
			foreach (DataField item in _coll) 
			{
				// Each item is written under this list's target namespace, not one chosen by the
				// item.
				base.ToXml(item.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}


		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Reads consecutive matching siblings into the list. It stops at the first element
			// whose name or namespace differs and returns that element so the caller can read its
			// next member there. It returns null once all siblings are consumed.
			while (xmlChild != null)
			{
				if (xmlChild.NodeType != XmlNodeType.Element)
				{
					// Move to next sibling
					xmlChild =  XmlObjectBase.MoveNextSiblingElement(xmlChild);
					continue;
				}

				if (DoesElementNameMatch(context, xmlChild, _elementName,_targetNamespace))
				{
					// create the new element
					DataField newCls = new DataField(_elementName);

					// deserialize the new element
					XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);

					// Add the new element to the list
					base.Add(newCls);

					// Move to next sibling
					xmlChild =  XmlObjectBase.MoveNextSiblingElement(xmlChild);
					continue;
				}

				// Dont recognise the element name 
				// -> exit the function and return the position of the unknown element name
				break;
			}
			// Return the current child position
			return xmlChild;
		}

		protected  override string TargetNamespace   
		{
			get
			{
				return _targetNamespace;
			}
		}

		public override string Namespace
		{
			get
			{
				return _targetNamespace;
			}
		}
	}

	/// <summary>
	/// Wrapper element whose only content is a sequence of DataField children.
	/// </summary>
	public class DataFields : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
	{
		protected DataFieldCol m_DataField;
	
	
		// Class constructor 
		public DataFields()	{Init();		}


		// Class constructor with element name
		public DataFields(string elementName) { Init(); _elementName = elementName; }


		// Sets the class (and all its sub-members to default values
		protected override void Init()
		{
			// Keep this here to make sure the schema reg is built even if the user doesn't use the Registration class directly
 			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// A minimum of 0 lets a DataFields element have no DataField children.
			m_DataField = new DataFieldCol("DataField","http://www.wfmc.org/2002/XPDL1.0",0, -1);
			_elementName = "DataFields";		
		}
		
		public override object Clone()
		{
			DataFields newCls = new DataFields(_elementName);
			// The new instance's Init already built an empty list, so only item clones are added
			// and no DataField is shared.
			foreach( DataField item in m_DataField ) newCls.m_DataField.Add((DataField)item.Clone());
			return newCls;
		}


		protected override string TargetNamespace   
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		// Class members defined in the schema
		
		public DataFieldCol DataField
		{
			get
			{
				return m_DataField;
			}
		}

		public override string Namespace
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }

		//Class members for reflection
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
	
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
		{
			get
			{
				return ms_parentElementInfo;
			}
		}
		protected override ElementInfo[] ClassElementInfo
		{
			get
			{
				return ms_elementInfo;
			}
		}
	
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get
			{
				return ms_attributeInfo;
			}
		}
		static DataFields()
		{

			// The metadata is built once per type in the static constructor and shared by every
			// instance.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "DataFields", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsCol("DataField","http://www.wfmc.org/2002/XPDL1.0", typeof(DataFields).GetProperty("DataField"), XmlElementType.Element),
			};

			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}
	}
}
