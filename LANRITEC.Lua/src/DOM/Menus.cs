using System;
using System.Resources;
using LANRITEC.GUI.Internal;
using LANRITEC.Lua.DOM.Menu;

namespace LANRITEC.Lua.DOM
{
    /// <summary>
    /// The Menus class is a callable object from Lua, and can be used to
    /// create contributions to existing object popup menus.
    /// </summary>
    public class Menus : IDOMProvider
	{
		private LuaScript script;
	 
		public Menus (LuaScript theScript)
		{
			script = theScript;
		}	

		/// <summary>
		/// Creates a popup contributor for the type named by contributesto. It adds the contributor
		/// to the script's ObjectContributions and registers it with the shared contributor
		/// manager. Each call makes a new contributor, even for a repeated id.
		/// </summary>
		public LuaContributor ObjectPopup (string contributesto,
													string name,
													string id,
													string descr)
		{
			var lp = new LuaContributor (id, script);

			if (lp != null)
			{
				var la = new LuaAction (name, id, descr, null);

				lp.Action = la;

				script.ObjectContributions.Add (lp, script);

				ObjectActionContributorManager.Manager.RegisterContributor (
					lp as IObjectActionContributor, contributesto);
			}

			return lp;
		}

        public bool RegisterFunctions (LuaScript lua)
		{
			// Exposed to Lua as ObjectPopup.
			lua.lua.RegisterFunction("ObjectPopup", this, GetType().GetMethod ("ObjectPopup"));
		
			return true;
		}
	}
}
