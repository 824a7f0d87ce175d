/*
 * Exposes metrics lookups to Lua scripts. The constructor looks up the metrics plugin descriptor,
 * and only when it is found does RegisterFunctions bind four Lua globals to the public methods
 * here; otherwise nothing is registered, though success is still reported. A script chains the
 * calls: it gets a manager for an object, then that object's property table, then single values
 * from the table.
 */
using System;
using LANRITEC.Metrics;
using static LANRITEC.Core.Runtime.Platform;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Lua.DOM
{
	public class Metrics : IDOMProvider
	{
        private LuaScript script;

        /// <summary>
        /// True while the metrics plugin descriptor is absent, and then all registration is
        /// skipped.
        /// </summary>
        private bool ignoremetrics;

        private IPluginDescriptor metricsPlugin;

        public Metrics (LuaScript theScript)
		{
			script = theScript;
            ignoremetrics = false;
            metricsPlugin = null;
            InitializeMetrics();
		}

        public void InitializeMetrics()
        {
            // Starts out ignored, so only a found descriptor turns the functions on.
            ignoremetrics = true;
            metricsPlugin = PluginRegistry.GetPluginDescriptor("LANRITEC.Metrics");
            if (metricsPlugin != null) ignoremetrics = false;
        }

        public MetricsManager GetMetricsManager(object bpo)
        {
            return MetricsManagerHash.Instance.GetMetricsManager(bpo);
        }

        public PropertyTable GetProperties(MetricsManager mgr, object bpo)
        {
            return mgr.GetPropertyTable(bpo);
        }


        /// <summary>
        /// If the table lookup throws, the exception message is logged as an error and the script
        /// gets null instead of an exception.
        /// </summary>
        public object GetMetric(PropertyTable tble, string propertyname)
        {
            object list = null;
            try
            {
                list = tble[propertyname];
            }
            catch(Exception e)
            {
                LuaPlugin.Plugin.Log(new Status(StatusSeverities.ERROR, "LANRITEC.Lua", 0, e.Message, null));
            }
            return list;
        }

        public object GetMetricValue(PropertyTable tble, PropertySpec prop)
        {
            object list = null;
            // Double-typed values become strings with at most two decimals in invariant culture,
            // so 3.14159 gives "3.14" and 2.0 gives "2". Every other type returns the raw table
            // value.
            if(prop.TypeName.StartsWith("System.Double")) list = Convert.ToDouble(tble[prop.Identifier]).ToString("0.##",System.Globalization.CultureInfo.InvariantCulture);
            else list = tble[prop.Identifier];
            return list;
        }

        public bool RegisterFunctions (LuaScript lua)
		{
            if (ignoremetrics) return true;

            // Functions are found by name through reflection, so renaming a C# method without
            // changing its string here breaks the binding.
            lua.lua.RegisterFunction("GetMetricsManager", this, GetType().GetMethod("GetMetricsManager"));
            // The Lua name "GetMetrics" is bound to GetProperties, not to a method of the same
            // name.
            lua.lua.RegisterFunction("GetMetrics", this, GetType().GetMethod("GetProperties"));
            lua.lua.RegisterFunction("GetMetric", this, GetType().GetMethod("GetMetric"));
            lua.lua.RegisterFunction("GetMetricValue", this, GetType().GetMethod("GetMetricValue"));

            return true;
		}
	}
}
