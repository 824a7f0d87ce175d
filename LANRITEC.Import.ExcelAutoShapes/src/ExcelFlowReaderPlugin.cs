/*
 * Plugin entry point for the Excel autoshape import. The first constructed instance becomes a
 * static singleton reached through Instance, Plugin and Message, and Startup binds it to its
 * message resources. A project's default strategy (.autoshapes) file and default Lua file are
 * looked up through two static managers, each created on first use.
 */
using System;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Import.ExcelAutoShapes
{
	public sealed class ExcelFlowReaderPlugin : LANRITEC.Core.Runtime.Plugin
	{
		#region PluginSchema...do NOT modify this
		public ExcelFlowReaderPlugin()
		{
			// Later instances do not replace the first, so the static accessors keep pointing at
			// it.
			if (instance == null)
				instance = this;
		}
	
		public static LANRITEC.Core.Resources.Workspace.ProjectDefaultFileManager DefaultStrategyFileManager
		{
			
			get 
			{
				// Built on first read and then reused, with one manager per file extension.
				if(projectDefaultStrategyManager == null)
					projectDefaultStrategyManager = new ProjectDefaultFileManager(StrategyFileExtension);
				return projectDefaultStrategyManager;
							
			}
		}

		public LANRITEC.Core.Resources.Workspace.IFile GetdefaultStrategy(
			LANRITEC.Core.Resources.Workspace.IProject project)
		{
			return DefaultStrategyFileManager.GetDefault(project);
		}

		public static LANRITEC.Core.Resources.Workspace.ProjectDefaultFileManager DefaultLuaManager
		{
			get 
			{
				if(projectDefaultLuaManager == null)
					projectDefaultLuaManager = new ProjectDefaultFileManager(LuaFileExtension);
				return projectDefaultLuaManager;
							
			}
		}
		public LANRITEC.Core.Resources.Workspace.IFile GetDefaultLua(
			LANRITEC.Core.Resources.Workspace.IProject project)
		{
			return DefaultLuaManager.GetDefault(project);
		}

		/// <summary>
		/// Reports true with no condition checked.
		/// </summary>
		public bool lcheck()
		{
			return true;
		}

			
		public override void Startup()
		{
			
			// Base startup runs before the message name is set, so Message resolves this plugin's
			// own texts afterwards.
			base.Startup();
			SetMessageBaseName(MessageBaseName);
		}
		private static ExcelFlowReaderPlugin instance = null;
		private static LANRITEC.Core.Resources.Workspace.ProjectDefaultFileManager projectDefaultLuaManager = null;
		private static LANRITEC.Core.Resources.Workspace.ProjectDefaultFileManager projectDefaultStrategyManager = null;
		private const string LICENSE_PARAMETERS = "<LicenseParameters><RSAKeyValue><Modulus>LICENSE_MODULUS_PLACEHOLDER</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature><RuntimeSignature>RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature></LicenseParameters>";
		private const string LICENSE_FILE = "LANRITEC.Import.ExcelAutoShapes.lic";


        public static string UTF8ByteArrayToString(
			byte[] characters)
		{
			// A default UTF8Encoding replaces invalid byte sequences with U+FFFD instead of
			// throwing, and null input throws ArgumentNullException.
			System.Text.UTF8Encoding utf8Encoding = new System.Text.UTF8Encoding();
			return utf8Encoding.GetString(characters);
		} 

		public static byte[] StringToUTF8ByteArray(String xmlstring)
		{
			// The output carries no byte order mark, so it round-trips through
			// UTF8ByteArrayToString.
			System.Text.UTF8Encoding utf8Encoding = new System.Text.UTF8Encoding();
			return utf8Encoding.GetBytes(xmlstring);
		}
		public static ExcelFlowReaderPlugin Instance
		{
			get 
			{
				return instance;
			}
		}
		#endregion
		#region useful properties...do NOT modify
		public static ExcelFlowReaderPlugin Plugin
		{
			get
			{
				return Instance;
			}
		}
		public static LANRITEC.Core.Runtime.MessageResourceManager Message
		{
			get
			{
				// Reading this before any instance is constructed throws NullReferenceException,
				// since Instance is still null.
				return Instance.MessageManager;
			}
		}

        public const string Identifier = "LANRITEC.Import.ExcelAutoShapes";
        public const string MessageBaseName = "LANRITEC.Import.ExcelAutoShapes.Messages";
        public const string LuaFileExtension = ".lua";
        public const string StrategyFileExtension = ".autoshapes";
   
        #endregion
    }
	
}
