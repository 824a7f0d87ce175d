/*
 * Reads and writes named BPD_AFProperty values kept in an ExtensionSettings child of a BPD_Base,
 * found by UI_NAME and created on first access. Lookups go through that child's Property
 * dictionary; on a miss, MakeProperty builds a new property, parents it, queues it as an addition
 * on the tree and marks the tree dirty. Count, index and name queries walk the same dictionary and
 * consider only values that are BPD_AFProperty.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
    public class PropertyHelper
    {
        public const string UI_NAME = "ActiveFlow";
  
        public PropertyHelper()
        {
        }
        /// <summary>
        /// The tree is set before UniqueID is called and before parenting, taken from the parent; a
        /// null or empty name leaves Name as it stands after OnCollect.
        /// </summary>
        public static BPD_AFProperty MakeProperty(BPObject theParent, string theName, object theValue)
        {            
            BPD_AFProperty prop = new BPD_AFProperty();
            prop.Tree = theParent.Tree;
            prop.ID = prop.UniqueID();
            prop.SetParentEx(theParent);
            prop.OnCollect();
            if (theName != null && theName != "")
                prop.Name = theName;
            prop.Value = theValue;
            // Sets bit 32 of the tree's VisibilityMask before the addition is queued and posted.
            theParent.Tree.VisibilityMask |= 32;
            theParent.Tree.EnqueueAddition(prop);
            theParent.Tree.PostChanges();
            theParent.Tree.Dirty = true;
            return prop;
        }
        /// <summary>
        /// Looks the name up in the settings' Property dictionary and, when absent or not a
        /// BPD_AFProperty, creates one holding defaultvalue; any exception is discarded and null
        /// returned.
        /// </summary>
        public static BPD_AFProperty ReadProperty(BPD_Base obj, string name, object defaultvalue)
        {
            ExtensionSettings ext = obj.ExtensionSetting(UI_NAME);
            if (ext == null)
                ext = obj.AddExtensionSetting(UI_NAME);

            if (ext == null)
                return null;

            BPD_AFProperty prop = null;
            try
            {
                prop = ext.Property[name] as BPD_AFProperty;
                if (prop == null)
                    prop = MakeProperty(ext, name, defaultvalue);
            }
            catch
            {
            }
            return prop;
        }

        /// <summary>
        /// Same lookup as the overload above, but a missing property is created with the integer 0
        /// as its value.
        /// </summary>
        public static BPD_AFProperty ReadProperty(BPD_Base obj, string name)
        {
            ExtensionSettings ext = obj.ExtensionSetting(UI_NAME);
            if (ext == null)
                ext = obj.AddExtensionSetting(UI_NAME);
         
            BPD_AFProperty prop = null;
            try
            {
                prop = ext.Property[name] as BPD_AFProperty;
                if (prop == null)
                    prop = MakeProperty(ext, name, 0);
            }
            catch
            {
            }
            return prop;
        }

     
        /// <summary>
        /// An existing property of that name only has its value replaced; otherwise, or when the
        /// name is null or empty, a new property is created, so each write with an empty name adds
        /// another one. Exceptions are discarded.
        /// </summary>
        public static void WriteProperty(BPD_Base obj, string name, object val)
        {
            try
            {
                ExtensionSettings ext = obj.ExtensionSetting(UI_NAME);
                if (ext == null)
                    ext = obj.AddExtensionSetting(UI_NAME);
                BPD_AFProperty prop;
                if (name != null && name != "")
                {
                    prop = ext.Property[name] as BPD_AFProperty;
                    if (prop != null)
                        prop.Value = val;
                    else
                        prop = MakeProperty(ext, name, val);
                }
                else
                {
                    prop = MakeProperty(ext, name, val);                    
                }
                obj.Tree.Dirty = true;
            }
            catch { }
        }

        /// <summary>
        /// Returns 0 at once for an empty dictionary; otherwise counts only BPD_AFProperty values,
        /// so other property kinds in the same settings are left out.
        /// </summary>
        public static int PropertyCount(BPD_Base obj)
        {
            ExtensionSettings ext = obj.ExtensionSetting(UI_NAME);
            if (ext == null)
                ext = obj.AddExtensionSetting(UI_NAME);
            int result = ext.Property.Count;
            if (result == 0)
                return result;
            result = 0;
            DictionaryEntry o;
            BPD_Property x;
            foreach (stringBPD_PropertyEntry y in ext.Property)
            {
                o = y;
                x = o.Value as BPD_Property;
                if ((x != null && (x is BPD_AFProperty)))
                {
                    result++;
                }
            }
            return result;
        }
      
        /// <summary>
        /// The index counts only BPD_AFProperty entries, in the dictionary's enumeration order.
        /// Example: entries A (AF), B (other), C (AF) give index 0 = A, index 1 = C, index 2 =
        /// null; a negative index never matches and yields null.
        /// </summary>
        public static BPD_AFProperty IndexedProperty(BPD_Base obj,int index)
        {
            ExtensionSettings ext = obj.ExtensionSetting(UI_NAME);

            if (ext == null)
                ext = obj.AddExtensionSetting(UI_NAME);

            int count = ext.Property.Count;

            if (count == 0)
                return null;

            count = 0;
            DictionaryEntry o;
            BPD_Property p;

            foreach (stringBPD_PropertyEntry e in ext.Property)
            {
                o = e;               
                p = o.Value as BPD_Property;
                if ( (p != null && (p is BPD_AFProperty)) )
                {
                    if (count == index)
                        return p as BPD_AFProperty;
                    count++;
                    if (count >= ext.Property.Count)
                        return null;
                }
            }
            return null;
        }
         /// <summary>
         /// Returns the first BPD_AFProperty whose Name equals name, or null; unlike the read
         /// methods it never creates a property, though it still creates the settings block.
         /// </summary>
         public static BPD_AFProperty PropertyByName(BPD_Base obj, string name)
        {
            ExtensionSettings ext = obj.ExtensionSetting(UI_NAME);
            if (ext == null)
                ext = obj.AddExtensionSetting(UI_NAME);
            int count = ext.Property.Count;
            if (count == 0)
                return null;
            count = 0;
            DictionaryEntry o;
            BPD_Property p;
            foreach (stringBPD_PropertyEntry e in ext.Property)
            {
                o = e;
                p = o.Value as BPD_Property;
                if ((p != null && (p is BPD_AFProperty)))
                {
                    count++;
                    if (p.Name == name)
                        return p as BPD_AFProperty;
                }
            }
            return null;
        }
       
    }
}
