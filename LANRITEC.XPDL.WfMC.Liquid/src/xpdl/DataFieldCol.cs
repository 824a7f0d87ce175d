using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
 
 /// <summary>
 /// Typed list of DataField children bounded by minOccurs and maxOccurs, where -1 means unbounded.
 /// </summary>
 public  class DataFieldCol : XmlCollectionCommonBase {
		protected string _targetNamespace;

		//private constructor to prevent users constructing instances directly
		internal  DataFieldCol(string elementName,string targetNamespace, int minOccurs ,int maxOccurs ) {
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		//adds an object
		public DataField Add(DataField newCls){
			base.Add(newCls);
			return newCls;
		}
		//adds an object
		public DataField Add()
		{
			// New items take the collection's element name so they serialize under the expected
			// tag.
			DataField newCls = new DataField(_elementName);
			base.Add(newCls);
			return newCls;
		}

		//inserts an object 
		public void Insert(int index,DataField obj){
			// Insert bypasses base.Add and writes straight into the inner list.
			_coll.Insert(index,obj);
		}


		//Indexer property
		public DataField this[int index] {
			get {
				return (DataField)_coll[index];
			}			
		}

		//Creates a copy of this object and returns it to the caller
		public override   object Clone()
	   {
		   DataFieldCol p = new DataFieldCol(_elementName
					,_targetNamespace
					,_minOccurs
					,_maxOccurs
		   );
			foreach (DataField itm in _coll)
		   {
			  p.Add((DataField)itm.Clone());
		   }
		   return p;
	   }//end of Clone()
	   
	   protected override   void  ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut
			, bool bRegisterNamespaces
			,string namespaceUri
			,LiquidTechnologies.LtXmlLib5.XmlSerializationContext context
			,bool isOptionalChoice
		)
	   {
		  // The count is checked against minOccurs and maxOccurs before anything is written, so an
		  // out-of-range count fails before any output.
		  ValidateCount(context);
		  foreach (DataField itm in _coll)
		  { base.ToXml(itm.GetBase(),xmlOut,false,_targetNamespace,context,isOptionalChoice);}
	   }//end of method
	   
	   protected override   System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent,
		System.Xml.XmlElement xmlChild
		,LiquidTechnologies.LtXmlLib5.XmlSerializationContext context
		,bool isOptionalChoice
		)
	   {
		   // Consumes consecutive matching siblings and returns the first element that does not
		   // match, or null, so the caller can continue reading from there.
		   while(xmlChild != null)
		   {
			   //only proceed if we are an element which is not whitespace
			   if(xmlChild.NodeType == System.Xml.XmlNodeType.Element)
			   {
					// check we're the right type
					if(!XmlObjectBase.DoesElementNameMatch(context,xmlChild,_elementName,_targetNamespace))
					{
					 // The first element with a different name ends the run; later matching
					 // elements are not collected.
					 break;//#no more of this element
					}
					else
					{
					DataField newObj = new DataField(_elementName);
					  // Each child is parsed starting from its first element child, so text and
					  // whitespace before it are skipped.
					  FromXml(newObj.GetBase(),xmlChild,XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild),context);
					  base.Add(newObj);
					}
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}
	   //Namespace for this class
	   protected override string TargetNamespace{
		 get{return _targetNamespace;}
	   }
		//Namespaces for this class
		public override string Namespace{
		 get{return _targetNamespace;}
		}
	}
}      
