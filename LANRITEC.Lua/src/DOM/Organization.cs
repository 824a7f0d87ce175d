using System;
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;

namespace LANRITEC.Lua.DOM
{
	public class Organization : IDOMProvider
	{
		private LuaScript script;
	 
		public Organization(LuaScript theScript)
		{
			script = theScript;
		}

        public OrgStructureManager Manager(BPObject act)
        {
            return OrgStructureManager.GetManager(act);
        }

        /// <summary>
        /// With an org manager, the first org unit of the enclosing lane (of the pool when the
        /// object is in no lane) wins. Otherwise the lane name is used when the object is in a
        /// lane, else the pool name. Any exception is logged and yields an empty string.
        /// </summary>
        public string GetOrgUnitName(BPD_Object act)
        { 
            string name = "";
            try
            {
                OrgStructureManager mgr = OrgStructureManager.GetManager(act);

                Array ous;
                if (mgr != null)
                {
                    if (act.EnclosingLane != null)
                    {
                        // Org units are looked up for the lane when the object lies in one.
                        ous = mgr.GetOrganizationUnits((BPD_Grouping)act.EnclosingLane);
                        if (ous.Length > 0)
                            name = ((BPObject)ous.GetValue(0)).CanonicalName;
                        else
                            name = act.EnclosingLane.CanonicalName;

                    }
                    else
                    {
                        ous = mgr.GetOrganizationUnits((BPD_Grouping)act.EnclosingPool);
                        if (ous.Length > 0)
                            name = ((BPObject)ous.GetValue(0)).CanonicalName;
                        else
                            name = act.EnclosingPool.CanonicalName;
                    }
                }
                else
                {
                    // Without a manager, the lane name is preferred over the pool name.
                    if (act.EnclosingLane != null)
                        name = act.EnclosingLane.CanonicalName;
                    else
                        name = act.EnclosingPool.CanonicalName;
                }            
            }
            catch (Exception e)
            {
                LuaPlugin.Plugin.Log(new Status(StatusSeverities.ERROR, "LANRITEC.Lua", 0, e.Message, null));
            }

            return name;
        }

        public bool RegisterFunctions(LuaScript lua)
		{
            // Manager is exposed as OrgStructureManager and GetOrgUnitName as OrgUnitName.
            lua.lua.RegisterFunction("OrgStructureManager", this, GetType().GetMethod("Manager"));
            lua.lua.RegisterFunction("OrgUnitName", this, GetType().GetMethod("GetOrgUnitName"));
            
			return true;
		}
	}
}
