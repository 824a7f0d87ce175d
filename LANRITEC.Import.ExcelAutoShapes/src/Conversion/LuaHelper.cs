/*
 * Runs the project's default Lua script after a conversion. The converter and progress monitor are
 * exposed to the script as the globals Convertor and Monitor. The script's result is returned.
 * Null is returned when no interpreter exists, no script file is configured, the file is missing
 * on disk, or the run throws.
 */
using System;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Runtime;
using LANRITEC.Lua;
using System.IO;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	public class LuaHelper
	{	
		LuaScript script;
		/// <summary>
		/// The Lua environment is created once per helper, so each helper instance gives its script
		/// a fresh set of globals.
		/// </summary>
		public LuaHelper()
		{
			script = new LuaScript();
			script.CreateEnvironment();
		}
		public object ExecutePostConversionScript(ToBPMN convertor, IProgressMonitor monitor) 
		{			
			object res = null;
			if (script.lua == null) return null;
			try 
			{
				IFile scriptFile = ExcelFlowReaderPlugin.Plugin.GetDefaultLua(convertor.Project);
				if (scriptFile == null) return null; 
				if (File.Exists(scriptFile.URI)) 
				{
					if (monitor != null) monitor.SubTaskName = "Executing " + scriptFile.Name;
					// Both globals are set before DoFile so the script can read them from its
					// top-level code.
					script.lua["Monitor"] = monitor;
					script.lua["Convertor"] = convertor;
					res = script.lua.DoFile (scriptFile.URI);
					if (monitor != null) monitor.AddWorked(1);
				}
			} 
			catch (Exception x) 
			{
				LogHelper.Exception(x);
				res = null;
			}
			return res;
		}

	}
}
