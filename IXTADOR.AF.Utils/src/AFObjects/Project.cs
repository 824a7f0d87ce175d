/*
 * Exposes a project's workflow settings as typed properties, each reading or writing a persistent
 * property of the wrapped IProject under a fixed "AF." key and passing a fallback value with every
 * read. Text settings go through Convert.ToString. Integer and enum settings are stored as doubles
 * and converted back with Convert.ToInt32, so a value written as an int comes back unchanged. The
 * database password is the exception: it is kept as DES-encrypted Base64 in the current user's
 * registry, produced and read back by the private Encrypt and Decrypt helpers. Its registry subkey
 * is built from DatabaseServerName and DatabaseLoginName, so those two must already hold their
 * final values when the password is written or read.
 */
using System;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;

using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.Properties;

namespace IXTADOR.AF.Utils.AFObjects
{
	public class Project
	{
		// Registry location of the designer settings
		private const string AF_DESIGNER_REG = @"Software\TellaNix\ActiveModeler\ActiveFlowDesigner";

		// Persistent constant
		// Web server properties keys
		private const string AF_WEB_NAME = "AF.WebServerName";
		private const string AF_WEB_PROTOCOL = "AF.WebServerProtocol";
		private const string AF_WEB_NAME_INTERNET = "AF.WebServerNameInternet";
		private const string AF_WEB_PROTOCOL_INTERNET = "AF.WebServerProtocolInternet";
		private const string AF_SESSION_TIMEOUT = "AF.SessionTimeout";
		private const string AF_SMTP_SERVER = "AF.SMTPServerName";
		private const string AF_RUN_ON_SMTP_FAILURE = "AF.RunOnSMTPFailure";

		// Workflow database properties keys
		private const string AF_DB_SERVER_NAME = "AF.DatabaseServerName";
		private const string AF_DB_SERVER_TYPE = "AF.DatabaseServerType";
		private const string AF_DB_AUTH_MODE = "AF.DatabaseAuthenticationMode";
		private const string AF_DB_LOGIN = "AF.DatabaseLoginName";
		private const string AF_DB_PASSWORD = "AF.DatabasePassword";
		private const string AF_DB_NAME = "AF.DatabaseName";

		// Dedicated application properties keys
		private const string AF_APP_NAME = "AF.ApplicationName";
		private const string AF_APP_NAME_INTEGRATED = "AF.ApplicationNameIntegrated";
		private const string AF_APP_LOCATION = "AF.ApplicationLocation";
		
		// Procedure attachments properties keys
		private const string AF_ATTACH_INPROGRESS_WEB = "AF.InProgressAttachmentsWebFolder";
		private const string AF_ATTACH_INPROGRESS_LOCATION = "AF.InProgressAttachmentsLocation";
		private const string AF_ATTACH_ARCHIVED_WEB = "AF.ArchivedAttachmentsWebFolder";
		private const string AF_ATTACH_ARCHIVED_LOCATION = "AF.ArchivedAttachmentsLocation";

		// Customization properties keys
		private const string AF_CUSTOM_PAGE = "AF.CustomPage";
		private const string AF_CUSTOM_LOCATION = "AF.CustomIntialization";
		private const string AF_ENGINE_LANGUAGE = "AF.EngineLanguage";
		private const string AF_LOGIN_PAGE_LANGUAGE = "AF.LoginPageLanguage";

		// Robot execution properties keys
		private const string AF_ROBOT_ID = "AF.RobotId";
		private const string AF_DB_CHECK_INTERVAL = "AF.CheckDbInterval";

		// User interface related
		private const string AF_SHOW_USERID_FOR_SEARCH = "AF.ShowUserIdForSearch";
		private const string AF_AUTHENTICATION_MODE = "AF.AuthenticationMode";

		/// <summary>
		/// The project whose persistent property store backs every setting except DatabasePassword;
		/// the constructor stores it unchecked, so a null project makes the first property access
		/// throw NullReferenceException.
		/// </summary>
		private IProject am3Project = null;

		public Project(IProject project)
		{
			am3Project = project;

		}

		#region Server properties

		public string WebServerName 
		{
			get 
			{
				// This getter returns the fallback "(localhost)" as literal text; it is not
				// resolved to a host name here.
				return Convert.ToString(am3Project.GetPersistentProperty (AF_WEB_NAME, "(localhost)"));
			}
			set
			{
				am3Project.SetPersistentProperty(AF_WEB_NAME, value);
			}
		}

		public string WebServerProtocol 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_WEB_PROTOCOL, ""));
			}
			set 
			{
				am3Project.SetPersistentProperty(AF_WEB_PROTOCOL, value);
			}
		}

		public string WebServerNameInternet
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_WEB_NAME_INTERNET, ""));
			} 
			set 
			{
  				am3Project.SetPersistentProperty (AF_WEB_NAME_INTERNET, value);
			}
		}

		public string WebServerProtocolInternet 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_WEB_PROTOCOL_INTERNET, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_WEB_PROTOCOL_INTERNET, value);
			}
		}

		public int SessionTimeout 
		{
			get 
			{
				// Numbers are kept as doubles in the store: the fallback is 24.0 and the setter
				// converts to double, so Convert.ToInt32 turns 24.0 back into 24; a stored
				// non-integral value such as 2.5 would round to the nearest even integer, giving
				// 2.
				return Convert.ToInt32 (am3Project.GetPersistentProperty (AF_SESSION_TIMEOUT, (double) 24));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_SESSION_TIMEOUT, Convert.ToDouble(value));
			}
		}

		public string SMTPServerName 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_SMTP_SERVER, "(localhost)"));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_SMTP_SERVER, value);
			}
		}

		public bool RunOnSMTPFailure 
		{
			get 
			{
				return Convert.ToBoolean (am3Project.GetPersistentProperty (AF_RUN_ON_SMTP_FAILURE, false));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_RUN_ON_SMTP_FAILURE, value);
			}
		}

		#endregion Server properties

		#region AF Database properties

		public string DatabaseServerName 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_DB_SERVER_NAME, "(local)"));
			} 
			set 
			{
				am3Project.SetPersistentProperty(AF_DB_SERVER_NAME, value);
			}
		}

		public int DatabaseServerType 
		{
			get 
			{
				// The fallback 1 is the same number as DatabaseServerType.SQLServer in the
				// Database namespace, the only server type DatabaseWrapper builds connections for.
				return Convert.ToInt32 (am3Project.GetPersistentProperty (AF_DB_SERVER_TYPE, (double) 1));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_DB_SERVER_TYPE, Convert.ToDouble(value));
			}
		}

		public int DatabaseAuthenticationMode 
		{
			get 
			{
				// The fallback -1 is the same number as AuthenticationMode.NotSet in the Database
				// namespace, a mode DatabaseWrapper refuses to connect with.
				return Convert.ToInt32 (am3Project.GetPersistentProperty (AF_DB_AUTH_MODE, (double) -1));
			}
			set 
			{
				am3Project.SetPersistentProperty (AF_DB_AUTH_MODE, Convert.ToDouble(value));
			}
		}

		public string DatabaseLoginName 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_DB_LOGIN, ""));
			}
			set 
			{
				am3Project.SetPersistentProperty (AF_DB_LOGIN, value);
			}
		}

		/// <summary>
		/// Unlike the other settings, the password is kept encrypted in HKEY_CURRENT_USER rather
		/// than in the project; any failure while reading it yields null instead of an exception.
		/// </summary>
		public string DatabasePassword 
		{
			get 
			{
				string result = null;

				try 
				{
					// The subkey name joins the current server and login names, e.g. server
					// "(local)" and login "dbuser" give ...\ActiveFlowDesigner\(local)_dbuser, so
					// changing either property switches to a different stored password.
					string keyPath = AF_DESIGNER_REG + @"\" + DatabaseServerName + "_" + DatabaseLoginName;

					// OpenSubKey opens the key read-only and returns null when nothing was ever
					// stored for this server and login pair, which leaves the result null.
					RegistryKey myKey = Registry.CurrentUser.OpenSubKey(keyPath);
					object storedValue = null;

					if (myKey != null) 
					{
						storedValue = myKey.GetValue("DatabasePassword");
					
						if (storedValue != null) 
						{
							result = storedValue.ToString();

							// A new provider is created on every read; Decrypt replaces its
							// randomly generated Key and IV with the fixed ones, so every instance
							// decrypts the same stored text alike.
							DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
							result = Decrypt(result, DES);
						}
					}
				}
				catch (Exception) 
				{
					// Malformed Base64, failed decryption and registry access errors all end here
					// and reach the caller only as a null password.
					result = null;
				}

				return result;
			}
			set
			{
				string passwordToStore = null;

				// A null value is ignored, so assigning null neither clears nor deletes a password
				// already stored.
				if (value != null) 
				{
					try 
					{
						string keyPath = AF_DESIGNER_REG + @"\" + DatabaseServerName + "_" + DatabaseLoginName;

						// CreateSubKey opens the subkey for writing, creating it and any missing
						// parent keys first.
						RegistryKey myKey= Registry.CurrentUser.CreateSubKey(keyPath);
						if (myKey != null) 
						{
							DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
							passwordToStore = Encrypt(value, DES);

							// The Base64 cipher text from Encrypt is stored under the same value
							// name the getter reads.
							myKey.SetValue("DatabasePassword", passwordToStore);
						}
					}
					catch (Exception) 
					{
					}
				}
			}
		}

		public string DatabaseName 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_DB_NAME, ""));
			}
			set 
			{
				am3Project.SetPersistentProperty(AF_DB_NAME, value);
			}
		}

		#endregion AF Database properties

		#region Application properties

		public string ApplicationName 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_APP_NAME, ""));
			}
			set 
			{
				am3Project.SetPersistentProperty (AF_APP_NAME, value);
			}
		}

		public string ApplicationNameIntegrated 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_APP_NAME_INTEGRATED, ""));
			}
			set
			{
				am3Project.SetPersistentProperty(AF_APP_NAME_INTEGRATED, value);
			}
		}

		public string ApplicationLocation 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_APP_LOCATION, ""));
			}
			set 
			{
				am3Project.SetPersistentProperty (AF_APP_LOCATION, value);
			}
		}

		#endregion Application properties

		#region Attachments properties

		public string InProgressAttachmentsWebFolder 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_ATTACH_INPROGRESS_WEB, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_ATTACH_INPROGRESS_WEB, value);
			}
		}

		public string InProgressAttachmentsLocation 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_ATTACH_INPROGRESS_LOCATION, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_ATTACH_INPROGRESS_LOCATION, value);
			}
		}

		public string ArchivedAttachmentsWebFolder 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_ATTACH_ARCHIVED_WEB, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_ATTACH_ARCHIVED_WEB, value);
			}
		}

		public string ArchivedAttachmentsLocation 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_ATTACH_ARCHIVED_LOCATION, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_ATTACH_ARCHIVED_LOCATION, value);
			}
		}

		#endregion Attachments properties

		#region Customization properties

		public string CustomPage 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_CUSTOM_PAGE, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty(AF_CUSTOM_PAGE, value);
			}
		}
		
		public string CustomInitialization 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_CUSTOM_LOCATION, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_CUSTOM_LOCATION, value);
			}
		}

		public int EngineLanguage 
		{
			get 
			{
				return Convert.ToInt32 (am3Project.GetPersistentProperty (AF_ENGINE_LANGUAGE, (double) -1));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_ENGINE_LANGUAGE, Convert.ToDouble(value));
			}
		}

		public int LoginPageLanguage 
		{
			get 
			{
				return Convert.ToInt32 (am3Project.GetPersistentProperty (AF_LOGIN_PAGE_LANGUAGE, (double) -1));
			} 
			set 
			{
				am3Project.SetPersistentProperty (AF_LOGIN_PAGE_LANGUAGE, Convert.ToDouble(value));
			}
		}

		#endregion Customization properties

		#region Robot execution properties

		public string RobotId 
		{
			get 
			{
				return Convert.ToString (am3Project.GetPersistentProperty (AF_ROBOT_ID, ""));
			} 
			set 
			{
				am3Project.SetPersistentProperty(AF_ROBOT_ID, value);
			}
		}

		public double CheckDbInterval 
		{
			get 
			{
				// Unlike the other numeric settings this one is exposed as a double, so fractional
				// values pass both ways without rounding.
				return Convert.ToDouble (am3Project.GetPersistentProperty (AF_DB_CHECK_INTERVAL, (double) 0));
			}
			set 
			{
				am3Project.SetPersistentProperty(AF_DB_CHECK_INTERVAL, value);
			}
		}

		#endregion Robot execution properties

		#region User interface properties

		public bool ShowUserIdAsSearchCriteria 
		{
			get 
			{
				return Convert.ToBoolean (am3Project.GetPersistentProperty (AF_SHOW_USERID_FOR_SEARCH, false));
			}
			set 
			{
				am3Project.SetPersistentProperty(AF_SHOW_USERID_FOR_SEARCH, value);
			}
		}

		/// <summary>
		/// The explicit values 1 and 2 are the numbers the AuthenticationMode property stores, as
		/// doubles.
		/// </summary>
		public enum AuthenticationModeEnum 
		{
			DatabaseOnly=1,
			DatabaseAndActiveDirectory=2
		}

		public AuthenticationModeEnum AuthenticationMode 
		{
			get 
			{
				// The cast does not validate, so a stored 3.0 becomes an AuthenticationModeEnum
				// value with no named member rather than an error.
				return (AuthenticationModeEnum)Convert.ToInt32(am3Project.GetPersistentProperty (AF_AUTHENTICATION_MODE, (double)AuthenticationModeEnum.DatabaseOnly));
			}
			set 
			{
				am3Project.SetPersistentProperty(AF_AUTHENTICATION_MODE, (double)value);
			}
		}
		#endregion User interface properties
		#region Private methods

		//Encrypt a plain text string
		private static string Encrypt(string PlainText, SymmetricAlgorithm key)
		{
			MemoryStream PlainStream = new MemoryStream();

			// DES takes an 8-byte key and an 8-byte IV; both are set from the same ASCII bytes of
			// CryptographyKey, overwriting whatever the passed algorithm held, so Encrypt and
			// Decrypt always use identical settings.
			key.Key = System.Text.Encoding.ASCII.GetBytes(CryptographyKey);
			key.IV = System.Text.Encoding.ASCII.GetBytes(CryptographyKey);

			CryptoStream Encryptor = new CryptoStream(PlainStream, key.CreateEncryptor(), CryptoStreamMode.Write);
			// StreamWriter encodes the text as UTF-8 without a byte order mark, and WriteLine
			// appends a newline that ReadLine in Decrypt strips again.
			StreamWriter Writer = new StreamWriter(Encryptor);
			Writer.WriteLine(PlainText);
			// Closing the writer flushes it and closes the CryptoStream, which writes the final
			// padded block; ToArray has to come after this, and it still works on the MemoryStream
			// even though the close chain has closed it.
			Writer.Close();
			Encryptor.Close();

			byte[] CypherBytes = PlainStream.ToArray();

			// Padding rounds the cipher up to whole 8-byte blocks: a 6-character ASCII password
			// plus a two-byte Windows newline is 8 bytes, which padding extends to 16 cipher
			// bytes, i.e. 24 Base64 characters.
			string CypherText = Convert.ToBase64String(CypherBytes);
			PlainStream.Close();	

			return CypherText;
		} 

		//Decrypt encoded string
		private static string Decrypt(string CypherText, SymmetricAlgorithm key) 
		{
			// FromBase64String throws on text that is not valid Base64; the DatabasePassword
			// getter catches that and returns null.
			byte[] CypherBytes = Convert.FromBase64String(CypherText); 
			MemoryStream CypherStream = new MemoryStream(CypherBytes);

			key.Key = System.Text.Encoding.ASCII.GetBytes(CryptographyKey);
			key.IV = System.Text.Encoding.ASCII.GetBytes(CryptographyKey);

			CryptoStream Decryptor = new CryptoStream(CypherStream, key.CreateDecryptor() , CryptoStreamMode.Read);
		
			StreamReader Reader = new StreamReader(Decryptor);
			// Only the first line is read, which drops the newline Encrypt appended; a padding
			// error in the cipher text is raised as a CryptographicException during this read.
			string PlainText = Reader.ReadLine();
			
			Reader.Close();
			Decryptor.Close();
			CypherStream.Close();

			return PlainText;
		} 
		#endregion Private method

		// Key and IV of the password encryption (8 ASCII characters)
		private static string CryptographyKey = "CHANGEME";
	}
}
