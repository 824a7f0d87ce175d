using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Update
{
	/// <summary>
	/// The manifest of an installer a publisher offers: identifier, name, version, description,
	/// where to download it and the plug-ins (with versions) it installs. It is kept as XML:
	/// <c>&lt;installer id name version&gt;&lt;description/&gt;&lt;downloadLocation/&gt;
	/// &lt;downloadMirrors/&gt;&lt;plugin id version/&gt;...&lt;/installer&gt;</c>.
	/// </summary>
	[XmlRoot("installer")]
	public class InstallerList
	{
		private string identifier = "";
		private string name = "";
		private string version = "";
		private string description = "";
		private string downloadLocation = "";
		private string downloadMirrors = "";
		private InstallerPluginEntry[] plugins = new InstallerPluginEntry[0];
		private InstallerPublisher publisher;

		public InstallerList()
		{
		}

		[XmlAttribute("id")]
		public string Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlAttribute("version")]
		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		[XmlElement("description")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		[XmlElement("downloadLocation")]
		public string DownloadLocation
		{
			get { return downloadLocation; }
			set { downloadLocation = value; }
		}

		[XmlElement("downloadMirrors")]
		public string DownloadMirrors
		{
			get { return downloadMirrors; }
			set { downloadMirrors = value; }
		}

		[XmlElement("plugin")]
		public InstallerPluginEntry[] Plugins
		{
			get { return plugins; }
			set { plugins = value; }
		}

		/// <summary>
		/// The publisher the manifest came from (not part of the XML).
		/// </summary>
		[XmlIgnore]
		public InstallerPublisher ThePublisher
		{
			get { return publisher; }
			set { publisher = value; }
		}

		/// <summary>
		/// Writes the manifest to the file.
		/// </summary>
		public void Serialize(string file)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(InstallerList));
			using (Stream output = new FileStream(file, FileMode.Create, FileAccess.Write))
				serializer.Serialize(output, this);
		}

		/// <summary>
		/// Reads a manifest from a stream.
		/// </summary>
		private static InstallerList Deserialize(Stream input)
		{
			return (InstallerList)new XmlSerializer(typeof(InstallerList)).Deserialize(input);
		}

		/// <summary>
		/// Downloads and reads the manifest at the address; null (with a logged warning) when it
		/// cannot be had.
		/// </summary>
		public static InstallerList FromHttp(string uri)
		{
			try
			{
				using (WebClient client = new WebClient())
				using (Stream input = new MemoryStream(client.DownloadData(uri)))
					return Deserialize(input);
			}
			catch (Exception e)
			{
				if (e is WebException || e is InvalidOperationException || e is ArgumentException || e is NotSupportedException)
				{
					Platform.Log(new Status(StatusSeverities.Warning, RuntimePlugin.Identifier, 0, uri + ": " + e.Message, e));
					return null;
				}
				throw;
			}
		}
	}

	/// <summary>
	/// A plug-in and its version in an installer manifest.
	/// </summary>
	public class InstallerPluginEntry
	{
		private string identifier = "";
		private string version = "";

		public InstallerPluginEntry()
		{
		}

		public InstallerPluginEntry(IPluginDescriptor descriptor)
		{
			identifier = descriptor.Identifier;
			version = descriptor.Version != null ? descriptor.Version.ToString() : "";
		}

		[XmlAttribute("id")]
		public string Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}

		[XmlAttribute("version")]
		public string Version
		{
			get { return version; }
			set { version = value; }
		}
	}
}
