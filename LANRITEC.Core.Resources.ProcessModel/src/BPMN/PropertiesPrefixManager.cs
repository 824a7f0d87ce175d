/*
 * Resolves property references carrying the BPMN prefix by reading a same-named public property
 * from the source object through reflection, after the base manager has had the first chance.
 * GetValue returns the base result when it is non-null; otherwise it splits the reference with the
 * inherited helpers and, for a BPMN prefix, returns the property's text, an empty string for a
 * null value, or null when no property matches. References with any other prefix yield null.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
	using System;
	using System.Reflection;
	using System.Diagnostics;
	using System.Collections.Generic;

	public class PropertiesPrefixManager : LANRITEC.Core.Runtime.PropertiesPrefixManager
    {
        public const string Prefix = "BPMN";
        public static readonly string[] AllPrefixes = new string[] { Prefix };
        
        /// <summary>
        /// Get the list of associated prefixes
        /// </summary>
        public override string[] Prefixes { get { return AllPrefixes; } }
        
        /// <summary>
        /// Return the value of the name based on the select context
        /// </summary>
        /// <param name="context"></param>
        /// <param name="propertyName"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public override object GetValue(Dictionary<string, object> context, string propertyName, object source)
        {
            object result = base.GetValue(context, propertyName, source);
            if (result != null)
                return result;
            else
            {
                string prefix = GetPropertyPrefix(propertyName);
                string name = GetPropertyName(propertyName);
                string aValue = null;
                if (prefix == Prefix)
                {
                    try
                    {
                        // A null source throws here; the exception is caught and traced, and the
                        // method returns null.
                        Type type = source.GetType();
                        PropertyInfo pinfo = type.GetProperty(name);
                        if (pinfo != null)
                        {
                            object oValue = pinfo.GetValue(source, null);
                            // Example: a Batch property holding true yields the string True.
                            aValue = oValue != null ? oValue.ToString() : string.Empty;
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.ToString());
                    }
                    return aValue;
                }
            }
            return null;
        }
	}
}
