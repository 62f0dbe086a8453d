using System;
using System.Net;
using System.Windows.Forms;

namespace AtomicTimeSynchronizer.Example
{
	/// <summary>
	/// Example: keeps time servers in a configuration file and shows the proxy for requests
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Loads CONFIG, adds each SERVER checked, saves, and prints the servers and the proxy
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("usage: mono Example.exe CONFIG [SERVER ...]");
				return 1;
			}

			AtomicClockConfiguration configuration = AtomicClockConfiguration.GetConfiguration(args[0]);
			if (configuration == null)
			{
				configuration = new AtomicClockConfiguration();
			}

			for (int i = 1; i < args.Length; i++)
			{
				configuration.TimeServers.Add(new ServerInfo(args[i], CheckState.Checked));
			}
			AtomicClockConfiguration.SaveConfiguration(configuration, args[0]);

			foreach (ServerInfo server in configuration.TimeServers)
			{
				Console.WriteLine("{0} {1}", server.ServerAddress, server.Selected);
			}

			Factory.ProxySettings.LoadSettings();
			WebProxy proxy = Factory.GetProxy();
			if (proxy == null)
			{
				Console.WriteLine("no proxy");
			}
			else
			{
				Console.WriteLine("proxy {0}", proxy.Address);
			}
			return 0;
		}
	}
}
