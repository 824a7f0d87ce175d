/*
 * Holds a CVS connection's settings (host, repository path, user, password, protocol, port choice,
 * module name, alias and project path) as entries in a SessionPropertiesHolder, so session state
 * can carry them and typed properties can read them. Two text forms are handled: a colon-separated
 * storage form written by ToString and read back by Create(string), with the password scrambled,
 * and a CVSROOT-style form written by ToCvsString and parsed by FromCvsString.
 * FromSessionPropertiesHolder wraps a holder so writes go into it, while
 * Create(SessionPropertiesHolder) and Copy move the settings into a fresh holder through SaveTo.
 * Getters fall back to defaults when a key is absent.
 */
using System;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Properties;

using System.Text.RegularExpressions;

using LANRITEC.Core.VersionControl.Util;

namespace LANRITEC.Core.VersionControl
{
	public class CvsConnectionString
	{
		#region 	-------									Members						-------
		/// <summary>
		/// Keys under which each setting is stored in the holder; FromCvsString also uses several
		/// of them as regex group names, so they must match the group names in the patterns below.
		/// </summary>
		private const string propHost				= "host";
		private const string propPath				= "path";
		private const string propUser				= "user";
		private const string propPassword			= "password";
		private const string propProtocol			= "protocol";
		private const string propUseDefaultPort		= "useDefaultPort";
		private const string propPort				= "port";
		private const string propModuleName			= "moduleName";
		private const string propModuleAlias		= "moduleAlias";
		private const string propProjectPath		= "projectPath";
		/// <summary>
		/// Separator for the storage form; Create(string) splits on the same character, so the
		/// field order in ToString and Create must stay aligned.
		/// </summary>
		private const string fieldDelimiter			= ":";
		
		private SessionPropertiesHolder properties;
		
		/// <summary>
		/// Patterns tried in order by FromCvsString; the first and third carry an explicit numeric
		/// port. Each port-bearing pattern must come before its portless twin: for
		/// ":pserver:user@server:2401:/cvs" the portless pattern would also match, giving host
		/// "server" and path "2401:/cvs". The last two accept a form keyed by ";username=",
		/// ";password=" and ";hostname=".
		/// </summary>
		private static readonly Regex[] regex = {
			new Regex(@"^:(?<protocol>.*?):(?<user>.*?)(?::(?<password>.*?))?@(?<host>.*?):(?<port>\d+):(?<path>.*?)$", RegexOptions.Compiled | RegexOptions.Singleline),
			new Regex(@"^:(?<protocol>.*?):(?<user>.*?)(?::(?<password>.*?))?@(?<host>.*?):(?<path>.*?)$", RegexOptions.Compiled | RegexOptions.Singleline),
			
			new Regex(@"^:(?<protocol>.*?);username=(?<user>.*?);password=(?<password>.*?);hostname=(?<host>.*?);port=(?<port>\d+):(?<path>.*?)$", RegexOptions.Compiled | RegexOptions.Singleline),
			new Regex(@"^:(?<protocol>.*?);username=(?<user>.*?);password=(?<password>.*?);hostname=(?<host>.*?):(?<path>.*?)$", RegexOptions.Compiled | RegexOptions.Singleline)
		};
		#endregion ------ 									Members end					-------		
		#region ---------							Constructors			-------
		
		public CvsConnectionString()
		{
			properties = new SessionPropertiesHolder();
		}
		
		/// <summary>
		/// Wraps the given holder without copying it, so setters write into it; a null holder is
		/// replaced by an empty one.
		/// </summary>
		private CvsConnectionString(SessionPropertiesHolder properties)
		{
			this.properties = properties == null ? new SessionPropertiesHolder() : properties;
		}
		#endregion -------						Constructors end 		-------
		
		#region	-------							Properties				-------
		
		public SessionPropertiesHolder Properties
		{
			get
			{
				return properties;
			}
		}
		
		#endregion ----							Properties end 			-------
		#region <<<-------						Methods					-------
		
		/// <summary>
		/// Reads the storage form produced by ToString, taking fields by position; missing trailing
		/// fields are set to empty strings or defaults. The password field is descrambled. A
		/// UseDefaultPort or Port field that fails to parse is left unset, so the getters' defaults
		/// apply. Null or empty input gives an instance with nothing set.
		/// </summary>
		public static CvsConnectionString Create(string connectionString)
		{
			CvsConnectionString cvsConnectionString = new CvsConnectionString();
			
			if(connectionString != null && connectionString.Length != 0)
			{
				char[] separator = ":".ToCharArray();
				string[] parts = connectionString.Split(separator);
				
				int partsLength = parts.Length;
				
				cvsConnectionString.Host = partsLength > 0 ? parts[0] : string.Empty;
				cvsConnectionString.RepositoryPath = partsLength > 1 ? parts[1] : string.Empty;
				cvsConnectionString.User = partsLength > 2 ? parts[2] : string.Empty;
				cvsConnectionString.Password = partsLength > 3 ? PasswordScrambler.Descramble(parts[3]) : string.Empty;
				cvsConnectionString.Protocol = partsLength > 4 ? parts[4] : string.Empty;
				
				try		{ cvsConnectionString.UseDefaultPort = partsLength > 5 ? Convert.ToBoolean(parts[5]) : true; }
				catch	(FormatException) {}
				
				// A missing port is passed as -1, which the Port setter stores as 2401.
				try		{ cvsConnectionString.Port = partsLength > 6 ? Convert.ToInt32(parts[6]) : -1; }
				catch	(FormatException) {}
				
				cvsConnectionString.ModuleName = partsLength > 7 ? parts[7] : string.Empty;
				cvsConnectionString.ModuleAlias = partsLength > 8 ? parts[8] : string.Empty;
				cvsConnectionString.ProjectPath = partsLength > 9 ? parts[9] : string.Empty;
			}

			return cvsConnectionString;
		}
		
		/// <summary>
		/// Takes the first pattern that matches; if none does, the result has nothing set. For
		/// ":pserver:user@server:2401:/cvs" the first pattern gives protocol "pserver", user
		/// "user", an empty password, host "server", port 2401 and path "/cvs", with UseDefaultPort
		/// false.
		/// </summary>
		public static CvsConnectionString FromCvsString(string cvsString)
		{
			CvsConnectionString cvsConnectionString = new CvsConnectionString();

			int i,
				length = regex.Length;
			
			for(i = 0; i < length; i++)
			{
				Match match = regex[i].Match(cvsString);
				
				if(!match.Success)
					continue;
								
				cvsConnectionString.Protocol = match.Groups[propProtocol].Value;
				cvsConnectionString.User = match.Groups[propUser].Value;
				cvsConnectionString.Password = match.Groups[propPassword].Value;
				cvsConnectionString.Host = match.Groups[propHost].Value;
				cvsConnectionString.RepositoryPath = match.Groups[propPath].Value;
				
				// Indices 0 and 2 are the patterns that have a port group.
				if(i == 0 || i == 2)
				{
					cvsConnectionString.UseDefaultPort = false;
					cvsConnectionString.Port = int.Parse(match.Groups[propPort].Value);
				}
				else
				{
					cvsConnectionString.UseDefaultPort = true;
				}
				
				break;
			}
				
			return cvsConnectionString;
		}
		
		public static CvsConnectionString FromSessionPropertiesHolder(SessionPropertiesHolder stateObject)
		{
			return new CvsConnectionString(stateObject);
		}
		
		/// <summary>
		/// Unlike FromSessionPropertiesHolder, returns the settings in a new holder, so later
		/// changes do not reach stateObject.
		/// </summary>
		public static CvsConnectionString Create(SessionPropertiesHolder stateObject)
		{
			CvsConnectionString cvsConnectionString = new CvsConnectionString(stateObject);
			return cvsConnectionString.Copy();
		}

		
		#region -------------				Properties 							-------
		
		public string Host
		{
			get
			{
				object value = properties.GetSessionProperty(propHost);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string host = value == null ? string.Empty : value;
				properties.SetSessionProperty(propHost, host);
			}
		}
		
		public string RepositoryPath
		{
			get
			{
				object value = properties.GetSessionProperty(propPath);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string path = value == null ? string.Empty : value;
				properties.SetSessionProperty(propPath, path);
			}
		}
		
		public string User
		{
			get
			{
				object value = properties.GetSessionProperty(propUser);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string user = value == null ? string.Empty : value;
				properties.SetSessionProperty(propUser, user);
			}
		}
		
		public string Password
		{
			get
			{
				object value = properties.GetSessionProperty(propPassword);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string password = value == null ? string.Empty : value;
				properties.SetSessionProperty(propPassword, password);
			}
		}
		
		/// <summary>
		/// Falls back to "pserver" both when the key is absent and when null is assigned.
		/// </summary>
		public string Protocol
		{
			get
			{
				object value = properties.GetSessionProperty(propProtocol);
				return value == null ? "pserver" : (string) value;
			}
			set
			{
				string protocol = value == null ? "pserver" : value;
				properties.SetSessionProperty(propProtocol, protocol);
			}
		}
		
		public bool UseDefaultPort
		{
			get
			{
				object value = properties.GetSessionProperty(propUseDefaultPort);
				return value == null || (bool) value;
			}
			set
			{
				properties.SetSessionProperty(propUseDefaultPort, value);
			}
		}
		
		/// <summary>
		/// While UseDefaultPort is true, or the stored value is below 1, the getter reports 2401
		/// whatever is stored; the setter also turns values below 1 into 2401, so Port never
		/// reports a value under 1.
		/// </summary>
		public int Port
		{
			get
			{
				object value = properties.GetSessionProperty(propPort);
				int port = value == null ? -1 : (int) value;
				
				return port < 1 || UseDefaultPort ? 2401 : port;
			}
			set
			{
				int port = value < 1 ? 2401 : value;
				properties.SetSessionProperty(propPort, port);
			}
		}
		
		public string ModuleName
		{
			get
			{
				object value = properties.GetSessionProperty(propModuleName);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string moduleName = value == null ? string.Empty : value;
				properties.SetSessionProperty(propModuleName, moduleName);
			}
		}
		
		public string ModuleAlias
		{
			get
			{
				object value = properties.GetSessionProperty(propModuleAlias);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string moduleAlias = value == null ? string.Empty : value;
				properties.SetSessionProperty(propModuleAlias, moduleAlias);
			}
		}
		
		public string ProjectPath
		{
			get
			{
				object value = properties.GetSessionProperty(propProjectPath);
				return value == null ? string.Empty : (string) value;
			}
			set
			{
				string projectPath = value == null ? string.Empty : value;
				properties.SetSessionProperty(propProjectPath, projectPath);
			}
		}
		
		#endregion ----------				Properties end 						-------
		
		/// <summary>
		/// Builds the storage form that Create(string) reads, in the same field order and with the
		/// password scrambled; CvsRemoteFolder.RetrieveChildren uses this pair to get an
		/// independent copy.
		/// </summary>
		public override string ToString()
		{
			return string.Join(fieldDelimiter, 
				Host, 
				RepositoryPath, 
				User, 
				PasswordScrambler.Scramble(Password), 
				Protocol,
				UseDefaultPort.ToString(),
				Port.ToString(),
				ModuleName,
				ModuleAlias,
				ProjectPath);
		}
		
		public string ToCvsString()
		{
			string connectionString;
			
			if(!UseDefaultPort)
			    connectionString = String.Format(":{0}:{1}:{2}@{3}:{4}:{5}", Protocol, User, Password, Host, Port, RepositoryPath);
			else
			    connectionString = String.Format(":{0}:{1}:{2}@{3}:{4}", Protocol, User, Password, Host, RepositoryPath);
			
			return connectionString;
		}
		
		/// <summary>
		/// Same layout as ToCvsString with the password left out; CvsRemoteFolder uses it as a root
		/// folder's name.
		/// </summary>
		public string DisplayString()
		{
			string connectionString;
			
			if(!UseDefaultPort)
				connectionString = String.Format(":{0}:{1}@{2}:{3}:{4}", Protocol, User, Host, Port, RepositoryPath);
			else
				connectionString = String.Format(":{0}:{1}@{2}:{3}", Protocol, User, Host, RepositoryPath);
			
			return connectionString;
		}
		
		/// <summary>
		/// Protocol is not checked because it always has a default.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return Host.Length > 0 && User.Length > 0 && RepositoryPath.Length > 0;
			}
		}
		
		/// <summary>
		/// Writes every setting into the given holder by wrapping it; a null holder is ignored.
		/// Values pass through the getters, so defaults are written out explicitly, for example
		/// Port as 2401 when UseDefaultPort is true.
		/// </summary>
		public void SaveTo(SessionPropertiesHolder properties)
		{
			if(properties == null)
				return;

			CvsConnectionString copy = new CvsConnectionString(properties);
			
			copy.Host = Host;
			copy.RepositoryPath = RepositoryPath;
			copy.User = User;
			copy.Password = Password;
			copy.Protocol = Protocol;
			copy.UseDefaultPort = UseDefaultPort;
			copy.Port = Port;
			copy.ModuleName = ModuleName;
			copy.ModuleAlias = ModuleAlias;
			copy.ProjectPath = ProjectPath;
		}
		
		/// <summary>
		/// Detached copy backed by a new holder filled through SaveTo.
		/// </summary>
		public CvsConnectionString Copy()
		{
			SessionPropertiesHolder properties = new SessionPropertiesHolder();
			SaveTo(properties);
			
			return new CvsConnectionString(properties);
		}
		
		#endregion ---------------			Methods end 						-------
		
		/// <summary>
		/// Shared instance backed by its own empty holder, so its getters return the defaults.
		/// </summary>
		public static readonly CvsConnectionString Empty = new CvsConnectionString();
	}
}
