/*
 * Resolves property values named with the "Metrics" prefix. GetValue first asks the base class;
 * only when that yields null and the prefix matches does it map the name onto a metrics property
 * and read it from the metrics table of the source object, and then from that of the project
 * GetProject finds above it. The value comes back as a string, or as null when neither table holds
 * the property.
 */
using System;
using System.Collections.Generic;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Model;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// Handles properties with a prefix "Metrics"
	/// </summary>
    public class MetricsPropertiesPrefixManager: PropertiesPrefixManager
    {
        #region Fields
        public const string MetricsPropertyPrefix = "LANRITEC.Metrics.Properties.";
        public const string Prefix = "Metrics";
        public static readonly string[] AllPrefixes = new string[]{Prefix};
        #endregion

        #region Properties
        public override string[] Prefixes
        {
            get
            {
                return AllPrefixes;
            }
        }
        #endregion

        #region Adaptables
        public override object GetValue(Dictionary<string, object> context, string propertyName, object source)
        {
            object value = base.GetValue(context, propertyName, source);
            if (value != null)
                return value;

            string prefix = GetPropertyPrefix(propertyName);
            string name = GetPropertyName(propertyName);
            // For example, a name part of "Cost.TotalCost" is looked up as
            // "LANRITEC.Metrics.Properties.Cost.TotalCost".
            string metricsName = MetricsPropertyPrefix + name;
            if (prefix != Prefix)
                return null;
            // Pass 0 reads the source's own table and pass 1 the project's, so a value on the
            // source wins over the project-wide one.
            for (int i = 0; i < 2; i++)
            {
                //load the propertyValuesProvider for the given task, subprocess or the project
                object modelObject = (i == 0 ? source : GetProject(context, source));
                MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(modelObject);
                PropertyTable bag = (manager != null ? manager.GetPropertyTable(modelObject) : null);
                if (bag != null)
                {
                    manager.ApplyRools(modelObject, bag);//needed for cost
                    bag.Owner = modelObject;
                    if (bag.Properties.Contains(metricsName))
                        return bag[metricsName].ToString();
                }
            }
            
            return null;
        }

        /// <summary>
        /// Climbs parents through each object's IWorkbenchAdapter until it reaches an IProject; it
        /// returns null when an object is not IAdaptable, has no such adapter or has no parent. A
        /// source that is itself a project is returned as it is.
        /// </summary>
        public virtual IProject GetProject(Dictionary<string, object> context, object source)
        {
            while (source is IAdaptable && !(source is IProject))
            {
                IWorkbenchAdapter adapter = (source as IAdaptable).GetAdapter(typeof(IWorkbenchAdapter)) as IWorkbenchAdapter;
                source = (adapter != null ? adapter.GetParent(source) : null);
            }
            return source as IProject;
        }       
        #endregion
    }
}
