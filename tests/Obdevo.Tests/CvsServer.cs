using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Obdevo.Tests
{
	/// <summary>
	/// A CVS repository made with "cvs init" and served over pserver on 127.0.0.1 at a free port:
	/// each connection runs "cvs --allow-root=repository pserver". Its user "tester" has the
	/// password "secret"; pserver runs as the current user (as "daemon", owning the repository,
	/// when the tests run as root, which pserver refuses).
	/// </summary>
	internal sealed class CvsServer : IDisposable
	{
		public const string User = "tester";
		public const string Password = "secret";
		// crypt(3) of "secret" with the salt "ab", as CVSROOT/passwd holds it.
		const string PasswordHash = "abNANd1rDfiNc";

		public readonly string Repository = Path.Combine(Path.GetTempPath(), "obdevo-cvsrepo-" + Guid.NewGuid().ToString("N"));
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

		public CvsServer()
		{
			Run("cvs", "-d " + Repository + " init");
			string systemUser = Environment.UserName == "root" ? "daemon" : Environment.UserName;
			File.WriteAllText(Path.Combine(Repository, "CVSROOT/passwd"), User + ":" + PasswordHash + ":" + systemUser + "\n");
			string config = Path.Combine(Repository, "CVSROOT/config");
			File.WriteAllText(config, File.ReadAllText(config).Replace("#SystemAuth=no", "SystemAuth=no"));
			if (systemUser == "daemon")
				Run("chown", "-R daemon " + Repository);
			listener.Start();
			Thread accept = new Thread(Accept);
			accept.IsBackground = true;
			accept.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		static void Run(string program, string arguments)
		{
			using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
				process.WaitForExit();
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					Thread serve = new Thread(delegate () { Serve(client); });
					serve.IsBackground = true;
					serve.Start();
				}
			}
			catch (SocketException)
			{
				// the listener was stopped
			}
			catch (ObjectDisposedException)
			{
			}
		}

		void Serve(TcpClient client)
		{
			ProcessStartInfo info = new ProcessStartInfo("cvs", "--allow-root=" + Repository + " pserver");
			info.UseShellExecute = false;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			using (client)
			using (Process server = Process.Start(info))
			{
				NetworkStream network = client.GetStream();
				Thread input = new Thread(delegate ()
				{
					try
					{
						network.CopyTo(server.StandardInput.BaseStream);
						server.StandardInput.Close();
					}
					catch (IOException)
					{
					}
				});
				input.IsBackground = true;
				input.Start();
				try
				{
					server.StandardOutput.BaseStream.CopyTo(network);
				}
				catch (IOException)
				{
				}
				server.WaitForExit();
			}
		}

		public void Dispose()
		{
			listener.Stop();
			if (Directory.Exists(Repository))
				Directory.Delete(Repository, true);
		}
	}
}
