// Stand-in for the commercial licensing kit the plug-ins were written against (encrypted and
// authenticated licences). It finds no licence and refuses every key: GetLicense always returns
// null, InstallKey always returns false, and there is no licence server, so authentication
// always fails. No key is made and nothing passes a check.
using System;

namespace LANRITEC.Core.Runtime.Licensing
{
	/// <summary>
	/// A licence read from a licence file (stand-in: never created by the provider).
	/// </summary>
	public class EncryptedLicense
	{
		private readonly string productInfo;
		private readonly int serialNo;

		public EncryptedLicense(string productInfo, int serialNo)
		{
			this.productInfo = productInfo;
			this.serialNo = serialNo;
		}

		public string ProductInfo
		{
			get { return productInfo; }
		}

		public int SerialNo
		{
			get { return serialNo; }
		}
	}

	/// <summary>
	/// A licence confirmed by the licence server (stand-in: never created by the provider).
	/// </summary>
	public class AuthenticatedLicense
	{
		private readonly EncryptedLicense encryptedLicense;

		public AuthenticatedLicense(EncryptedLicense encryptedLicense)
		{
			this.encryptedLicense = encryptedLicense;
		}

		public EncryptedLicense EncryptedLicense
		{
			get { return encryptedLicense; }
		}
	}

	/// <summary>
	/// Reads and installs licence keys (stand-in: finds no licence, refuses every key).
	/// </summary>
	public class EncryptedLicenseProvider
	{
		public EncryptedLicenseProvider()
		{
		}

		/// <summary>Returns the licence in the file; the stand-in finds none (null).</summary>
		public EncryptedLicense GetLicense(string licenseParameters, string licenseFile)
		{
			return null;
		}

		/// <summary>Checks a key and installs it in the file; the stand-in refuses every key (false).</summary>
		public static bool InstallKey(string key, string licenseFile, string licenseParameters)
		{
			return false;
		}
	}

	/// <summary>
	/// Reads licences confirmed by the licence server (stand-in: finds none; the server side
	/// always refuses).
	/// </summary>
	public class AuthenticatedLicenseProvider
	{
		public AuthenticatedLicenseProvider()
		{
		}

		/// <summary>Returns the authenticated licence in the file; the stand-in finds none (null).</summary>
		public AuthenticatedLicense GetLicense(string licenseParameters, string licenseFile, bool checkServer)
		{
			return null;
		}
	}

	/// <summary>
	/// A plug-in with a licence: its licence information and key installation.
	/// </summary>
	public interface ILic
	{
		/// <summary>The licence, or null when there is none.</summary>
		EncryptedLicense GetInfo();
		/// <summary>Installs a key; false when it is refused.</summary>
		bool InstallKey(string key);
	}

	/// <summary>
	/// A licensed product with a name.
	/// </summary>
	public interface IProductLic : ILic
	{
		string ProductName { get; }
	}

	/// <summary>
	/// A licensed product whose licence is confirmed by the licence server.
	/// </summary>
	public interface IAuthentificatedProductLic : IProductLic
	{
		AuthenticatedLicense GetAuthentificatedLicInfo();
		bool InstallAuthentificatedKey(IAuthentificatedLicenseContext context);
	}

	/// <summary>
	/// Asks the user for the data to authenticate a licence (a dialog).
	/// </summary>
	public interface IAuthentificatedLicenseContext
	{
		AuthenticatedLicense AuthentificateLicense(string licenseDescription, string licensePath, AuthenticatedLicense licenseToAuthenticate);
	}
}
