using System.Net;

namespace AtomicTimeSynchronizer
{
	/// <summary>
	/// Factory that will create proxy settings
	/// </summary>
	public static class Factory
	{
		/// <summary>
		/// Created on first read of ProxySettings and then shared by every caller; the lazy check
		/// is not locked, so two threads reading at once could each build an instance.
		/// </summary>
		static ProxySettings mySettings;
		/// <summary>
		/// Returns a proxy configuration
		/// </summary>
		public static ISettings ProxySettings
		{
			get
			{
				if (mySettings == null)
				{
					mySettings = new ProxySettings();
				}

				return mySettings;
			}
		}

		/// <summary>
		/// Gets the configured proxy settings
		/// </summary>
		/// <returns></returns>
		public static WebProxy GetProxy()
		{
			// Any failure while building the proxy or its credentials yields null, so callers must
			// treat null as no usable proxy.
			try
			{
				WebProxy proxy = new WebProxy(ProxySettings.ProxyServer, ProxySettings.ProxyPort);
				NetworkCredential nc = new NetworkCredential();
				nc.UserName = ProxySettings.UserName;
				nc.Password = ProxySettings.Password;
				nc.Domain = ProxySettings.Domain;
				proxy.Credentials = nc;
				return proxy;
			}
			catch
			{
				return null;
			}
		}
	}
}
