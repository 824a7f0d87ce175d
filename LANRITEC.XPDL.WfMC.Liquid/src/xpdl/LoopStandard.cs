/*
 * Holds one XML element, named "LoopStandard" unless another name is given, for the Liquid XML
 * runtime: a loop condition string, an optional loop counter, an optional loop maximum, a test
 * time, plus open collections of foreign elements and attributes. Both constructors rely on Init
 * for defaults. The two optional integers each pair a value with an IsValid flag: assigning the
 * value marks it present, reading it while absent throws, and toggling the flag resets it to 0.
 * The static tables at the end bind attribute and element names to the public properties by
 * reflection.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using System;
using System.Reflection;
using System.Xml.Schema;

/// <summary>LoopStandard</summary>
/// <remarks>
/// Class Derived from <see cref="XmlCommonBase"/>
/// </remarks>
public class LoopStandard : XmlCommonBase
{
   /// <summary>Constructor</summary>
   /// <remarks>
   /// Sets the elementName for this object to 'LoopStandard'
   /// </remarks>
   public LoopStandard()
   {
      // Init runs first so both collections and all defaults exist before any property is used.
      Init(); // Initialise 'This' objects variables
   }

   /// <summary>Constructor</summary>
   /// <param name="elementName">The name of the element that is going to be read/written from.</param>
   public LoopStandard(String elementName)
   {
      Init(); // Initialise 'This' objects variables
      // This is assigned after Init because Init writes "LoopStandard" as the element name; in the
      // reverse order the given name would be lost.
      _elementName = elementName;
   }

   /// <summary>
   /// Initialise 'This' objects member variables
   /// </summary>
   protected override void Init()
   {
      // Regisration of custom data handlers
      Registration.iRegistrationIndicator = 0;

      // Both LoopCounter and LoopMaximum start absent, so their getters throw until a value is
      // assigned or the flag is switched on.
      m_LoopCondition = "";
      m_LoopCounter = 0;
      m_IsValidLoopCounter = false;
      m_LoopMaximum = 0;
      m_IsValidLoopMaximum = false;
      // Test time is not optional and starts as Before; its table entry 3 names no IsValid
      // property.
      m_TestTime = Enumerations.LoopStandard_TestTime.Before;
      // A new collection is made per Init, so the instance created in Clone begins empty and is
      // filled by copying.
      m_AnyElement = new ElementCol(@"", @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0 /*MINOCCURS*/, -1 /* MAXOCCURS*/);

      // This collection holds attributes from other namespaces; Clone discards the one on the copy
      // and assigns a clone of the source's collection.
      _anyAttributes = new AttributeCol(@"##other", @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");

      // This is written last so the one-argument constructor can overwrite it.
      _elementName = "LoopStandard";
   }

   /// <summary>Deep Clone of the 'LoopStandard' object </summary>
   /// <returns> returns the cloned object cast to object  </returns>
   public override object Clone()
   {
      // The copy starts from a fresh instance with the same element name, then receives every
      // field.
      LoopStandard c = 
           new LoopStandard(_elementName);
      c.m_LoopCondition = this.m_LoopCondition;
      c.m_LoopCounter = this.m_LoopCounter;
      // Flags are copied directly instead of through the setters, which would force them true and
      // make absent values look present.
      c.m_IsValidLoopCounter = this.m_IsValidLoopCounter;
      c.m_LoopMaximum = this.m_LoopMaximum;
      c.m_IsValidLoopMaximum = this.m_IsValidLoopMaximum;
      c.m_TestTime = this.m_TestTime;
      // Each foreign element is cloned before it is added, so the copy holds its own element
      // objects.
      foreach (Element element in m_AnyElement)
          c.m_AnyElement.Add((Element)element.Clone());
      c._anyAttributes = (AttributeCol)this._anyAttributes.Clone();

      return c;
   }

   /// <summary>Target Namespace</summary>
   protected override String TargetNamespace 
   { 
      // This namespace is the same one used by Namespace, the parent element info and both
      // any-collections.
      get { return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
   }

   /// <summary>
   /// Property LoopStandard_LoopCondition ('this.m_LoopCondition')
   /// </summary>
   public System.String LoopCondition
   {
         get 
         { 
                  return m_LoopCondition; 
         } 

         set 
         {
               // Preserve is applied on every assignment, matching the Preserve rule in attribute
               // table entry 0.
               value = WhitespaceUtils.Preserve(value);
               m_LoopCondition = value;
         }
   }
   /// <summary>
   /// Property LoopStandard_LoopCounter ('this.m_LoopCounter')
   /// </summary>
   public LiquidTechnologies.LtXmlLib5.BigInteger LoopCounter
   {
         get 
         { 
               // The getter throws LtInvalidStateException while the flag is false, which is the
               // state after Init.
               if (!m_IsValidLoopCounter)
                  throw new LtInvalidStateException("The Property LoopCounter is not valid. Set LoopCounterValid = true"); 
               return m_LoopCounter; 
         } 

         set 
         {
               // Any assignment, including 0, marks the counter as present.
               m_IsValidLoopCounter = true;
               m_LoopCounter = value;
         }
   }
   /// <summary>
   /// Property LoopStandard_LoopCounter ('this.m_IsValidLoopCounter')
   /// </summary>
   public System.Boolean IsValidLoopCounter
   {
         get 
         { 
                  return m_IsValidLoopCounter; 
         } 

         set 
         {
            // Assigning the flag its current value is a no-op. On a change, the value resets to 0,
            // so switching the flag on without assigning a value yields a counter of 0.
            if (value != m_IsValidLoopCounter)
            {
               // The setter called here turns the flag on; the next line then puts it to the
               // requested value.
               LoopCounter = 0;
               m_IsValidLoopCounter = value;
            }
         }
   }
   /// <summary>
   /// Property LoopStandard_LoopMaximum ('this.m_LoopMaximum')
   /// </summary>
   public LiquidTechnologies.LtXmlLib5.BigInteger LoopMaximum
   {
         get 
         { 
               // This throws until LoopMaximum is assigned or IsValidLoopMaximum is set to true.
               if (!m_IsValidLoopMaximum)
                  throw new LtInvalidStateException("The Property LoopMaximum is not valid. Set LoopMaximumValid = true"); 
               return m_LoopMaximum; 
         } 

         set 
         {
               // The flag is set together with the value, so LoopMaximum can only be read after an
               // assignment or after enabling the flag.
               m_IsValidLoopMaximum = true;
               m_LoopMaximum = value;
         }
   }
   /// <summary>
   /// Property LoopStandard_LoopMaximum ('this.m_IsValidLoopMaximum')
   /// </summary>
   public System.Boolean IsValidLoopMaximum
   {
         get 
         { 
                  return m_IsValidLoopMaximum; 
         } 

         set 
         {
            // This follows the same toggle pattern as IsValidLoopCounter: a change resets the
            // maximum to 0 through the setter, and then the flag is stored.
            if (value != m_IsValidLoopMaximum)
            {
               LoopMaximum = 0;
               m_IsValidLoopMaximum = value;
            }
         }
   }
   /// <summary>
   /// Property LoopStandard_TestTime ('this.m_TestTime')
   /// </summary>
   /// <remarks>
   ///  default value: "Before"
   /// </remarks>
   public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime TestTime
   {
         get 
         { 
                  return m_TestTime; 
         } 

         set 
         {
                  // There is no validity flag, so any enum value is accepted and always readable.
                  m_TestTime = value;
         }
   }
   /// <summary>
   /// Property LoopStandard_AnyElement ('this.m_AnyElement')
   /// </summary>
   public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
   {
         get 
         { 
                  // There is no setter, so foreign elements are added to or removed from this
                  // collection in place; AnyAttributes works the same way.
                  return m_AnyElement; 
         } 

   }
   /// <summary>
   /// Property 'AnyAttributes'
   /// </summary>
   public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
   {
         get 
         { 
                  return _anyAttributes; 
         } 

   }
   /// <summary>
   /// Property 'Namespace'
   /// </summary>
   public override string Namespace
   {
         get { return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
   }
   /// <summary>Gets the XmlObjectBase equivilent object for this Class</summary>
   /// <returns> The XmlObjectBase object</returns> 
   public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() 
   {
      // The object is its own base representation for the runtime.
      return this;
   }
   /// <summary>
   /// Class Info ('ms_parentElementInfo')
   /// </summary>
   protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
   {
      get{return ms_parentElementInfo;}
   }
   /// <summary>
   /// Class Element Info ('ms_elementInfo')
   /// </summary>
   protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
   {
      get{return ms_elementInfo;}
   }
   /// <summary>
   /// Class Attribute Info ('ms_attributeInfo')
   /// </summary>
   protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
   {
      get{return ms_attributeInfo;}
   }

   /// <summary>
   /// 'LoopStandard' Variables
   /// </summary>
   protected System.String m_LoopCondition;
   /// <summary>
   /// Each IsValid flag says whether its paired BigInteger holds a real value; the properties keep
   /// each pair consistent, and Clone copies both members of each pair unchanged.
   /// </summary>
   protected System.Boolean m_IsValidLoopCounter;
   protected LiquidTechnologies.LtXmlLib5.BigInteger m_LoopCounter;
   protected System.Boolean m_IsValidLoopMaximum;
   protected LiquidTechnologies.LtXmlLib5.BigInteger m_LoopMaximum;
   protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopStandard_TestTime m_TestTime;
   protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
   protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;

   // Static Parent Element Information
   private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlObjectBase.XmlElementGroupType.Sequence
      , XmlObjectBase.XmlElementType.Element
      , "LoopStandard"
      , "http://www.wfmc.org/2004/XPDL2.0alpha"
      , null
      , true
      , false);


   // Static Element Information
   private static ElementInfo[] ms_elementInfo = new ElementInfo[] {

      // 0. Any Element
      new ElementInfoSeqUntpdCol(
        @"AnyElement"
         ,@""
         ,typeof(LoopStandard).GetProperty("AnyElement")
      )
      };


   // Static Attribute Information
   private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {

      // 0. LoopCondition
      new AttributeInfoPrimitive(@"LoopCondition"
         ,@""
         ,typeof(LoopStandard).GetProperty("LoopCondition")
         ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string
         ,null
         ,WhitespaceUtils.WhitespaceRule.Preserve
         ,new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)
         ,null
      )
      ,

      // 1. LoopCounter
      new AttributeInfoPrimitive(@"LoopCounter"
         ,@""
         ,typeof(LoopStandard).GetProperty("LoopCounter")
         ,typeof(LoopStandard).GetProperty("IsValidLoopCounter")
         ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer
         ,null
         ,WhitespaceUtils.WhitespaceRule.Collapse
         ,new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)
         ,null
      )
      ,

      // 2. LoopMaximum
      new AttributeInfoPrimitive(@"LoopMaximum"
         ,@""
         ,typeof(LoopStandard).GetProperty("LoopMaximum")
         ,typeof(LoopStandard).GetProperty("IsValidLoopMaximum")
         ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer
         ,null
         ,WhitespaceUtils.WhitespaceRule.Collapse
         ,new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)
         ,null
      )
      ,

      // 3. TestTime
      new AttributeInfoEnum(@"TestTime"
         ,@""
         ,typeof(LoopStandard).GetProperty("TestTime")
         ,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("LoopStandard_TestTimeFromString")
         ,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("LoopStandard_TestTimeToString")
         ,null
      )
      ,

      // 4. AnyAttribute
      new AttributeInfoAny(@"Any"
         ,"http://www.wfmc.org/2004/XPDL2.0alpha"
         ,typeof(LoopStandard).GetProperty("AnyAttributes")
         ,true
         ,@"##other"
         ,@"http://www.wfmc.org/2004/XPDL2.0alpha"
         ,null)
   };
}
}
