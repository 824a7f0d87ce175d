/*
 * Holds one XML element, named "LoopMultiInstance" unless another name is given, for the Liquid
 * XML runtime: a condition string, an optional loop counter, an ordering, a flow condition and an
 * optional complex flow condition, plus open collections of foreign elements and attributes. Both
 * constructors rely on Init for defaults. Each optional value is paired with an IsValid flag:
 * setting the value marks it present, reading it while absent throws, and toggling the flag resets
 * the value. The static tables at the end bind XML attribute and element names to the public
 * properties by reflection and are exposed through the ClassInfo, ClassElementInfo and
 * ClassAttributeInfo overrides.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using System;
using System.Reflection;
using System.Xml.Schema;

/// <summary>LoopMultiInstance</summary>
/// <remarks>
/// Class Derived from <see cref="XmlCommonBase"/>
/// </remarks>
public class LoopMultiInstance : XmlCommonBase
{
   /// <summary>Constructor</summary>
   /// <remarks>
   /// Sets the elementName for this object to 'LoopMultiInstance'
   /// </remarks>
   public LoopMultiInstance()
   {
      // Init runs first so every field, including both collections, is set before any property is
      // touched.
      Init(); // Initialise 'This' objects variables
   }

   /// <summary>Constructor</summary>
   /// <param name="elementName">The name of the element that is going to be read/written from.</param>
   public LoopMultiInstance(String elementName)
   {
      Init(); // Initialise 'This' objects variables
      // The name is assigned after Init because Init writes the default "LoopMultiInstance"; in
      // the reverse order the given name would be overwritten.
      _elementName = elementName;
   }

   /// <summary>
   /// Initialise 'This' objects member variables
   /// </summary>
   protected override void Init()
   {
      // Regisration of custom data handlers
      Registration.iRegistrationIndicator = 0;

      // Default state: the condition is empty, LoopCounter and ComplexMI_FlowCondition start
      // absent, and MI_FlowCondition starts present.
      m_MI_Condition = "";
      m_LoopCounter = 0;
      m_IsValidLoopCounter = false;
      m_MI_Ordering = Enumerations.LoopMultiInstance_MI_Ordering.Sequential;
      m_MI_FlowCondition = Enumerations.LoopMultiInstance_MI_FlowCondition.All;
      // Unlike the other two optional values, the flow condition starts valid, so reading
      // MI_FlowCondition on a new object returns All rather than throwing; this matches the "All"
      // default in attribute table entry 3.
      m_IsValidMI_FlowCondition = true;
      m_ComplexMI_FlowCondition = "";
      m_IsValidComplexMI_FlowCondition = false;
      // A new collection is made on every Init, so the object built inside Clone starts with an
      // empty one that Clone then fills.
      m_AnyElement = new ElementCol(@"", @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0 /*MINOCCURS*/, -1 /* MAXOCCURS*/);

      // This collection holds attributes from other namespaces; Clone replaces it outright with a
      // copy of the source's collection.
      _anyAttributes = new AttributeCol(@"##other", @"##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");

      // This is set last so the one-argument constructor can overwrite it afterwards.
      _elementName = "LoopMultiInstance";
   }

   /// <summary>Deep Clone of the 'LoopMultiInstance' object </summary>
   /// <returns> returns the cloned object cast to object  </returns>
   public override object Clone()
   {
      // The copy is built through the constructor with the current element name, so Init gives it
      // fresh, empty collections before the fields are copied across.
      LoopMultiInstance c = 
           new LoopMultiInstance(_elementName);
      // Fields are assigned directly rather than through the properties, because the setters force
      // the IsValid flags to true; this way an absent value stays absent in the copy.
      c.m_MI_Condition = this.m_MI_Condition;
      c.m_LoopCounter = this.m_LoopCounter;
      c.m_IsValidLoopCounter = this.m_IsValidLoopCounter;
      c.m_MI_Ordering = this.m_MI_Ordering;
      c.m_MI_FlowCondition = this.m_MI_FlowCondition;
      c.m_IsValidMI_FlowCondition = this.m_IsValidMI_FlowCondition;
      c.m_ComplexMI_FlowCondition = this.m_ComplexMI_FlowCondition;
      c.m_IsValidComplexMI_FlowCondition = this.m_IsValidComplexMI_FlowCondition;
      // A clone of each foreign element is added, rather than the same element object, so the copy
      // and the original do not share element objects.
      foreach (Element element in m_AnyElement)
          c.m_AnyElement.Add((Element)element.Clone());
      // This replaces the empty collection that Init created with a clone of the source's
      // collection.
      c._anyAttributes = (AttributeCol)this._anyAttributes.Clone();

      return c;
   }

   /// <summary>Target Namespace</summary>
   protected override String TargetNamespace 
   { 
      // This namespace is the same one returned by Namespace and given to the parent element info
      // and both any-collections.
      get { return @"http://www.wfmc.org/2004/XPDL2.0alpha";}
   }

   /// <summary>
   /// Property MultiInstance_MI_Condition ('this.m_MI_Condition')
   /// </summary>
   public System.String MI_Condition
   {
         get 
         { 
                  return m_MI_Condition; 
         } 

         set 
         {
               // Preserve is applied on every assignment, matching the Preserve rule given for
               // this attribute in table entry 0.
               value = WhitespaceUtils.Preserve(value);
               m_MI_Condition = value;
         }
   }
   /// <summary>
   /// Property MultiInstance_LoopCounter ('this.m_LoopCounter')
   /// </summary>
   public LiquidTechnologies.LtXmlLib5.BigInteger LoopCounter
   {
         get 
         { 
               // The getter throws LtInvalidStateException whenever the flag is false, which is
               // the state after Init, so callers should check IsValidLoopCounter before reading.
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
   /// Property MultiInstance_LoopCounter ('this.m_IsValidLoopCounter')
   /// </summary>
   public System.Boolean IsValidLoopCounter
   {
         get 
         { 
                  return m_IsValidLoopCounter; 
         } 

         set 
         {
            // Assigning the flag its current value does nothing. On a change, the counter is reset
            // to 0 first. For example, true then false leaves value 0 with the flag off, and false
            // then true leaves value 0 with the flag on.
            if (value != m_IsValidLoopCounter)
            {
               // This goes through the setter, which sets the flag to true; the next line then
               // puts the flag to the value that was asked for.
               LoopCounter = 0;
               m_IsValidLoopCounter = value;
            }
         }
   }
   /// <summary>
   /// Property MultiInstance_MI_Ordering ('this.m_MI_Ordering')
   /// </summary>
   public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_Ordering MI_Ordering
   {
         get 
         { 
                  return m_MI_Ordering; 
         } 

         set 
         {
                  // Ordering has no validity flag and always holds a value, Sequential after Init;
                  // its table entry 2 names no IsValid property.
                  m_MI_Ordering = value;
         }
   }
   /// <summary>
   /// Property MultiInstance_MI_FlowCondition ('this.m_MI_FlowCondition')
   /// </summary>
   /// <remarks>
   ///  default value: "All"
   /// </remarks>
   public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_FlowCondition MI_FlowCondition
   {
         get 
         { 
               // This throws only after IsValidMI_FlowCondition has been set to false, because
               // Init and every setter leave the flag true.
               if (!m_IsValidMI_FlowCondition)
                  throw new LtInvalidStateException("The Property MI_FlowCondition is not valid. Set MI_FlowConditionValid = true"); 
               return m_MI_FlowCondition; 
         } 

         set 
         {
                  m_MI_FlowCondition = value;
                  m_IsValidMI_FlowCondition = true;
         }
   }
   /// <summary>
   /// Property MultiInstance_MI_FlowCondition ('this.m_IsValidMI_FlowCondition')
   /// </summary>
   public System.Boolean IsValidMI_FlowCondition
   {
         get 
         { 
                  return m_IsValidMI_FlowCondition; 
         } 

         set 
         {
            // This follows the same toggle pattern as IsValidLoopCounter, but the reset value is
            // All. For example, switching the flag off and then on again yields All, not the value
            // held earlier.
            if (value != m_IsValidMI_FlowCondition)
            {
               MI_FlowCondition = Enumerations.LoopMultiInstance_MI_FlowCondition.All;
               m_IsValidMI_FlowCondition = value;
            }
         }
   }
   /// <summary>
   /// Property MultiInstance_ComplexMI_FlowCondition ('this.m_ComplexMI_FlowCondition')
   /// </summary>
   public System.String ComplexMI_FlowCondition
   {
         get 
         { 
               if (!m_IsValidComplexMI_FlowCondition)
                  throw new LtInvalidStateException("The Property ComplexMI_FlowCondition is not valid. Set ComplexMI_FlowConditionValid = true"); 
               return m_ComplexMI_FlowCondition; 
         } 

         set 
         {
               // The value is preserved and marked present in one step, so assigning an empty
               // string still counts as present.
               value = WhitespaceUtils.Preserve(value);
               m_IsValidComplexMI_FlowCondition = true;
               m_ComplexMI_FlowCondition = value;
         }
   }
   /// <summary>
   /// Property MultiInstance_ComplexMI_FlowCondition ('this.m_IsValidComplexMI_FlowCondition')
   /// </summary>
   public System.Boolean IsValidComplexMI_FlowCondition
   {
         get 
         { 
                  return m_IsValidComplexMI_FlowCondition; 
         } 

         set 
         {
            // On a change, the value resets through the setter, so Preserve is applied to the
            // empty string before the flag takes the requested value.
            if (value != m_IsValidComplexMI_FlowCondition)
            {
               ComplexMI_FlowCondition = ""; 
               m_IsValidComplexMI_FlowCondition = value;
            }
         }
   }
   /// <summary>
   /// Property MultiInstance_AnyElement ('this.m_AnyElement')
   /// </summary>
   public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
   {
         get 
         { 
                  // There is no setter, so callers add or remove foreign elements on this
                  // collection in place; the same holds for AnyAttributes.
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
      // The object is its own base representation, so the runtime works on this instance directly.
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
   /// 'LoopMultiInstance' Variables
   /// </summary>
   protected System.String m_MI_Condition;
   /// <summary>
   /// Each IsValid flag records whether its paired value is present; the properties keep each pair
   /// in step, and Clone copies both members of each pair as they stand.
   /// </summary>
   protected System.Boolean m_IsValidLoopCounter;
   protected LiquidTechnologies.LtXmlLib5.BigInteger m_LoopCounter;
   protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_Ordering m_MI_Ordering;
   protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.LoopMultiInstance_MI_FlowCondition m_MI_FlowCondition;
   protected System.Boolean m_IsValidMI_FlowCondition;
   protected System.Boolean m_IsValidComplexMI_FlowCondition;
   protected System.String m_ComplexMI_FlowCondition;
   /// <summary>
   /// The object keeps these two collections for the life of the object except in Clone, which
   /// swaps the attribute collection on the new copy.
   /// </summary>
   protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
   protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;

   // Static Parent Element Information
   private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
      XmlObjectBase.XmlElementGroupType.Sequence
      , XmlObjectBase.XmlElementType.Element
      , "LoopMultiInstance"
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
         ,typeof(LoopMultiInstance).GetProperty("AnyElement")
      )
      };


   // Static Attribute Information
   private static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {

      // 0. MI_Condition
      new AttributeInfoPrimitive(@"MI_Condition"
         ,@""
         ,typeof(LoopMultiInstance).GetProperty("MI_Condition")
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
         ,typeof(LoopMultiInstance).GetProperty("LoopCounter")
         ,typeof(LoopMultiInstance).GetProperty("IsValidLoopCounter")
         ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_integer
         ,null
         ,WhitespaceUtils.WhitespaceRule.Collapse
         ,new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)
         ,null
      )
      ,

      // 2. MI_Ordering
      new AttributeInfoEnum(@"MI_Ordering"
         ,@""
         ,typeof(LoopMultiInstance).GetProperty("MI_Ordering")
         ,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("LoopMultiInstance_MI_OrderingFromString")
         ,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("LoopMultiInstance_MI_OrderingToString")
         ,null
      )
      ,

      // 3. MI_FlowCondition
      new AttributeInfoEnum(@"MI_FlowCondition"
         ,@""
         ,typeof(LoopMultiInstance).GetProperty("MI_FlowCondition")
         ,typeof(LoopMultiInstance).GetProperty("IsValidMI_FlowCondition")
         ,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("LoopMultiInstance_MI_FlowConditionFromString")
         ,typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("LoopMultiInstance_MI_FlowConditionToString")
         ,WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "All")  // default value
      )
      ,

      // 4. ComplexMI_FlowCondition
      new AttributeInfoPrimitive(@"ComplexMI_FlowCondition"
         ,@""
         ,typeof(LoopMultiInstance).GetProperty("ComplexMI_FlowCondition")
         ,typeof(LoopMultiInstance).GetProperty("IsValidComplexMI_FlowCondition")
         ,LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string
         ,null
         ,WhitespaceUtils.WhitespaceRule.Preserve
         ,new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)
         ,null
      )
      ,

      // 5. AnyAttribute
      new AttributeInfoAny(@"Any"
         ,"http://www.wfmc.org/2004/XPDL2.0alpha"
         ,typeof(LoopMultiInstance).GetProperty("AnyAttributes")
         ,true
         ,@"##other"
         ,@"http://www.wfmc.org/2004/XPDL2.0alpha"
         ,null)
   };
}
}
