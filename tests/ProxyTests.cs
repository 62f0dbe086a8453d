/*
 * Checks that ProxySettings values survive a save into one instance and a load from a new
 * instance, and that a null string makes SaveSettings return false. Also checks that Factory hands
 * out one shared settings object, from which GetProxy builds a WebProxy with credentials, or null
 * when the server is empty.
 */
using System;
using System.Net;
using AtomicTimeSynchronizer;
using Xunit;

namespace AtomicTimeSynchronizer.Tests
{
	/// <summary>
	/// Jobs 4 and 5: proxy settings kept per user, and the proxy for requests
	/// </summary>
	public class ProxyTests
	{
		/// <summary>
		/// Fills all seven values with non-default data, so a round trip that drops any one of them
		/// fails an assertion.
		/// </summary>
		private static void Fill(ISettings settings, string server)
		{
			settings.ProxyServer = server;
			settings.ProxyPort = 8080;
			settings.UserName = "user";
			settings.Password = "secret";
			settings.Domain = "office";
			settings.UseProxy = true;
			settings.RememberSettings = true;
		}

		[Fact]
		public void SaveThenLoadGivesBackAllSevenValues()
		{
			ProxySettings saved = new ProxySettings();
			Fill(saved, "proxy.local");
			Assert.True(saved.SaveSettings());

			ProxySettings loaded = new ProxySettings();
			// A separate instance reads back what the first one wrote, so the values are stored
			// outside the object.
			Assert.True(loaded.LoadSettings());

			Assert.Equal("proxy.local", loaded.ProxyServer);
			Assert.Equal(8080, loaded.ProxyPort);
			Assert.Equal("user", loaded.UserName);
			Assert.Equal("secret", loaded.Password);
			Assert.Equal("office", loaded.Domain);
			Assert.True(loaded.UseProxy);
			Assert.True(loaded.RememberSettings);
		}

		[Fact]
		public void SaveWithAStringLeftNullReturnsFalse()
		{
			ProxySettings settings = new ProxySettings();
			Fill(settings, "proxy.local");
			settings.Domain = null;

			Assert.False(settings.SaveSettings());
		}

		[Fact]
		public void FactoryBuildsTheProxyFromItsSharedSettings()
		{
			Assert.Same(Factory.ProxySettings, Factory.ProxySettings);
			Fill(Factory.ProxySettings, "proxy.local");

			WebProxy proxy = Factory.GetProxy();

			Assert.Equal(new Uri("http://proxy.local:8080/"), proxy.Address);
			NetworkCredential credential = Assert.IsType<NetworkCredential>(proxy.Credentials);
			Assert.Equal("user", credential.UserName);
			Assert.Equal("secret", credential.Password);
			Assert.Equal("office", credential.Domain);

			Factory.ProxySettings.ProxyServer = "";
			Assert.Null(Factory.GetProxy());
		}
	}
}
