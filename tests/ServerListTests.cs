/*
 * Checks that ServerInfoCollection positions and finds entries by instance rather than by equal
 * values. Also checks that the configuration's TimeServersArray hands out a copy, while a null
 * assignment leaves an empty list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AtomicTimeSynchronizer;
using Xunit;

namespace AtomicTimeSynchronizer.Tests
{
	/// <summary>
	/// Job 3: the time-server list
	/// </summary>
	public class ServerListTests
	{
		[Fact]
		public void CollectionAddsInsertsRemovesAndMatchesTheSameInstanceOnly()
		{
			ServerInfo one = new ServerInfo("time.one", CheckState.Checked);
			ServerInfo two = new ServerInfo("time.two", CheckState.Unchecked);
			ServerInfoCollection servers = new ServerInfoCollection();
			servers.Add(one);
			// Inserting two at index 0 pushes one to index 1, as the next asserts expect.
			servers.Insert(0, two);

			Assert.Equal(1, servers.IndexOf(one));
			Assert.Equal(0, servers.IndexOf(two));
			Assert.True(servers.Contains(one));
			// A new ServerInfo with the same address and state is not found, so matching is by
			// reference.
			Assert.False(servers.Contains(new ServerInfo("time.one", CheckState.Checked)));
			Assert.Equal(-1, servers.IndexOf(new ServerInfo("time.one", CheckState.Checked)));

			servers.Remove(two);
			List<string> addresses = new List<string>();
			foreach (ServerInfo server in servers)
			{
				addresses.Add(server.ServerAddress);
			}
			Assert.Equal(new[] { "time.one" }, addresses);
		}

		[Fact]
		public void TimeServersArrayIsACopyAndNullLeavesAnEmptyList()
		{
			AtomicClockConfiguration configuration = new AtomicClockConfiguration();
			configuration.TimeServers.Add(new ServerInfo("time.one", CheckState.Checked));

			ServerInfo[] copy = configuration.TimeServersArray;
			copy[0] = new ServerInfo("time.other", CheckState.Unchecked);
			Assert.Equal("time.one", configuration.TimeServers[0].ServerAddress);

			// Assigning null still leaves a usable empty list, which code that adds to TimeServers
			// directly relies on.
			configuration.TimeServersArray = null;
			Assert.NotNull(configuration.TimeServers);
			Assert.Empty(configuration.TimeServers);
		}
	}
}
