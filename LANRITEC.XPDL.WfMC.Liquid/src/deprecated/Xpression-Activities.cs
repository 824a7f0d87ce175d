/*
 * Maps two XML elements onto LtXmlLib5 object models. Xpression is an XPDL 1.0 element whose text
 * and arbitrary child elements are kept, and XpressionCol holds a run of same-named Xpression
 * siblings. Activities, in the XPDL 2.0 alpha namespace, holds Activity children plus wildcard
 * elements and attributes. Each class fills static metadata in its static constructor, which the
 * base class reads through the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides,
 * binding XML to properties by name. The Xpression and Activities constructors run Init first, and
 * Clone rebuilds each child through its own Clone.
 */
using System;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;
using System.Reflection;
using System.Xml.Schema;
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
public class Xpression : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
{	
		/// <summary>
		/// Wildcard child-element store, built in Init with namespace wildcard "##any" and
		/// occurrence bounds 0 and -1.
		/// </summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement = null;                                             
		/// <summary>
		/// Character content of the element, bound through the Text property named in
		/// XpressionClassInfo.
		/// </summary>
		protected string _elementText;
							
		public Xpression()
		{
			Init();
		}

		/// <summary>
		/// Init sets _elementName to "Xpression", so the caller's name must be assigned after it or
		/// it would be overwritten.
		/// </summary>
		public Xpression(string elementName )
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init ()
		{
   			// Writes a static shared by every instance, so each construction resets it for the
   			// whole process.
   			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = (int)0;
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("http://www.wfmc.org/2002/XPDL1.0", "##any", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementText = "";
			
			_elementName = "Xpression";
		}
		
		public override Object Clone()
		{
		    // Passing the current _elementName keeps a renamed element's name in the copy.
		    Xpression clsClone = new Xpression(_elementName);
		    
			// Each child goes through Element.Clone instead of having its reference added to the
			// copy's collection.
			foreach(LiquidTechnologies.LtXmlLib5.Element elementToClone in m_AnyElement)
			{
				clsClone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)elementToClone.Clone());
			}
        	
        		clsClone._elementText = _elementText;
    		    return clsClone;
		}
        
        protected override string TargetNamespace
	{
            get { return "http://www.wfmc.org/2002/XPDL1.0";  }
        }
						        
	public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
	{
		get {return m_AnyElement;}
	}        
	
	public string Text
	{
		get {return _elementText;}
		set	{_elementText = value;}
	}
				
        public override string Namespace
        {
            get {return "http://www.wfmc.org/2002/XPDL1.0";}
        } 
		
	public override XmlObjectBase GetBase()
	{
        	return this;
	}
	        
        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get {return XpressionClassInfo;}
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return XpressionElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get {return XpressionAttributeInfo;}
        }

        /// <summary>
        /// Static metadata is filled once by the static constructor and shared by all instances.
        /// </summary>
        static private ParentElementInfo XpressionClassInfo;

        static private ElementInfo[] XpressionElementInfo;
        
        static private AttributeInfo[] XpressionAttributeInfo;

        static Xpression()
        {
            // GetProperty("Text") binds the element's character data to Text; renaming that
            // property would make GetProperty return null here.
            XpressionClassInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Xpression", "http://www.wfmc.org/2002/XPDL1.0", typeof(Xpression).GetProperty("Text"), true, false);
            // One untyped-collection entry maps every child element onto AnyElement.
            XpressionElementInfo = new ElementInfo[] { new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Xpression).GetProperty("AnyElement")) };
            // An empty array means no attributes are mapped for Xpression.
            XpressionAttributeInfo = new AttributeInfo[0];
        }
}

public class XpressionCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase 
{
    	protected string _targetNamespace;

        /// <summary>
        /// minOccurs and maxOccurs are stored for the ValidateCount call made before writing.
        /// </summary>
        internal XpressionCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
 	}
						             	
	/// <summary>
	/// Returns the same instance it was given, so the caller can keep using it.
	/// </summary>
	public Xpression Add (Xpression newCls)
	{ 
        base.Add (newCls); 
		return newCls;
	}    

	/// <summary>
	/// A new item takes the collection's element name rather than the "Xpression" default.
	/// </summary>
	public Xpression Add ()
	{ 
        Xpression newCls = new Xpression(_elementName);
        base.Add (newCls); 
		return newCls;
	}    
	
	/// <summary>
	/// Goes straight to the underlying list at index rather than through base.Add.
	/// </summary>
	public void Insert(int index, Xpression obj)
        {
            _coll.Insert(index, obj); 
	}
    
    	public Xpression this [int index]
	{
		get { return (Xpression) _coll[index]; }
	}

	public override Object Clone()
	{
		XpressionCol clsClone = new XpressionCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);

		foreach(Xpression item in _coll)
			clsClone.Add((Xpression) item.Clone());
    	
		return clsClone;
	}

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
        {
            // The item count is checked against the stored bounds before any item is written.
            ValidateCount(context);
            
		// Every item is written under the collection's target namespace, with bRegisterNamespaces
		// passed as false.
		foreach(Xpression item in _coll)
			base.ToXml(item.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
	}	

	protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
	{
            // Consumes consecutive matching siblings, skipping non-element nodes such as text or
            // comments. For siblings A, A, B with _elementName A, two items are added and B is
            // returned so the caller resumes there; if all siblings match, null is returned.
            while (xmlChild != null)
            {
                if (xmlChild.NodeType == XmlNodeType.Element)
                {
		// The first element whose name or namespace differs ends this collection's run.
		if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
			break;
			
		Xpression newCls = new Xpression(_elementName);
		// Contents are parsed from the first element child of the matched node.
		XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context); 
		
		base.Add (newCls);
	    } 
	    
		xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);	
	}

	   return xmlChild;   
		
    }

        protected override string TargetNamespace
        {
            get{ return _targetNamespace;}
	}
	
        public override string Namespace
        {
            get { return _targetNamespace; }
        } 
  }
}

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
public class Activities : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
{	
		/// <summary>
		/// Holds the Activity children, in the XPDL 2.0 alpha namespace.
		/// </summary>
		protected ActivityCol m_Activity = null;                                             
		/// <summary>
		/// Holds child elements matched by the "##other" wildcard.
		/// </summary>
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement = null;                                             
		/// <summary>
		/// Holds attributes matched by the "##other" wildcard.
		/// </summary>
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
								
		public Activities()
		{
			Init();
		}

		public Activities(string elementName )
		{
			Init();
			// Init overwrites _elementName, so this assignment must follow it.
			_elementName = elementName;
		}

		protected override void Init ()
		{
   			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = (int)0;
			// "Activity" children are read and written under the XPDL 2.0 alpha namespace, with
			// occurrence bounds 0 and -1.
			m_Activity = new ActivityCol("Activity", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			
			_elementName = "Activities";
		}
		
		public override Object Clone()
		{
		    Activities clsClone = new Activities(_elementName);
		    
			// Each Activity is cast and cloned individually into the copy's collection.
			foreach(Activity elementToClone in m_Activity)
			{
				clsClone.m_Activity.Add((Activity)elementToClone.Clone());
			}
        	
			foreach(LiquidTechnologies.LtXmlLib5.Element elementToClone in m_AnyElement)
			{
				clsClone.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)elementToClone.Clone());
			}
        	
				// Replaces the empty attribute collection that the copy's own Init created.
				clsClone._anyAttributes = (AttributeCol)_anyAttributes.Clone();
    		    return clsClone;
		}
        
        protected override string TargetNamespace
	{
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";  }
        }
						        
	public ActivityCol Activity
	{
		get {return m_Activity;}
	}        
	
	public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
	{
		get {return m_AnyElement;}
	}        
	
	public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
	{
		get {return _anyAttributes;}
	}
				
        public override string Namespace
        {
            get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        } 
		
	public override XmlObjectBase GetBase()
	{
        	return this;
	}
	        
        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get {return ActivitiesClassInfo;}
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return ActivitiesElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get {return ActivitiesAttributeInfo;}
        }

        static private ParentElementInfo ActivitiesClassInfo;

        static private ElementInfo[] ActivitiesElementInfo;
        
        static private AttributeInfo[] ActivitiesAttributeInfo;

        static Activities()
        {
            // The text-property argument is null, so unlike Xpression no character content is
            // bound for this element.
            ActivitiesClassInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Activities", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            // Activity comes before AnyElement in this Sequence-group array, which is the order
            // these child entries are listed for serialization.
            ActivitiesElementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("Activity", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activities).GetProperty("Activity"), XmlObjectBase.XmlElementType.Element),
                new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Activities).GetProperty("AnyElement"))
            };
            // A single wildcard entry binds "##other" attributes to AnyAttributes.
            ActivitiesAttributeInfo = new AttributeInfo[] {
                new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Activities).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
            };
        }
}
}
