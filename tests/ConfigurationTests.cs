/*
 * Exercises AtomicClockConfiguration's file and stream loading. A configuration saved to a
 * temporary file must load back with its settings and server order intact. A hand-written file
 * with extra XML must keep that XML through a load and save. The path overload returns null for a
 * missing or non-XML file, while the stream overload reads the same XML but lets a
 * malformed-document exception reach the caller. Each test gets its own folder from the
 * constructor, and Dispose deletes it with its contents.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AtomicTimeSynchronizer;
using Xunit;

namespace AtomicTimeSynchronizer.Tests
{
	/// <summary>
	/// Jobs 1 and 2: the configuration file and the configuration read from memory
	/// </summary>
	public class ConfigurationTests : IDisposable
	{
		/// <summary>
		/// Frequency and ExitAfterSync are set, and PlaySound is left out so it reads back as
		/// false. The note attribute and the Extra element are not configuration settings; the
		/// round-trip test checks that they survive. The single server sits inside a Files element.
		/// </summary>
		private const string HandWritten =
			"<?xml version=\"1.0\"?>" +
			"<AtomicClockConfiguration xmlns=\"urn:IxveMex:AtomicClock\" note=\"kept\">" +
			"<Frequency>6</Frequency><ExitAfterSync>true</ExitAfterSync><Extra>kept too</Extra>" +
			"<Files><ServerInfo><ServerAddress>time.one</ServerAddress><Selected>Checked</Selected></ServerInfo></Files>" +
			"</AtomicClockConfiguration>";

		/// <summary>
		/// A fresh GUID-named folder under the temp path, so tests do not share files.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public ConfigurationTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		[Fact]
		public void SaveThenGetGivesBackSettingsAndServersInOrder()
		{
			AtomicClockConfiguration configuration = new AtomicClockConfiguration();
			configuration.Frequency = 12;
			configuration.ExitAfterSync = true;
			configuration.PlaySound = true;
			configuration.TimeServers.Add(new ServerInfo("time.one", CheckState.Checked));
			configuration.TimeServers.Add(new ServerInfo("time.two", CheckState.Unchecked));
			// One server per CheckState value, so the reload checks that all three states survive,
			// not just Checked.
			configuration.TimeServers.Add(new ServerInfo("time.three", CheckState.Indeterminate));
			string path = Path.Combine(folder, "config.xml");

			AtomicClockConfiguration.SaveConfiguration(configuration, path);
			AtomicClockConfiguration loaded = AtomicClockConfiguration.GetConfiguration(path);

			Assert.Equal(12, loaded.Frequency);
			Assert.True(loaded.ExitAfterSync);
			Assert.True(loaded.PlaySound);
			Assert.Equal(3, loaded.TimeServers.Count);
			Assert.Equal("time.one", loaded.TimeServers[0].ServerAddress);
			Assert.Equal(CheckState.Checked, loaded.TimeServers[0].Selected);
			Assert.Equal("time.two", loaded.TimeServers[1].ServerAddress);
			Assert.Equal(CheckState.Unchecked, loaded.TimeServers[1].Selected);
			Assert.Equal("time.three", loaded.TimeServers[2].ServerAddress);
			Assert.Equal(CheckState.Indeterminate, loaded.TimeServers[2].Selected);
		}

		[Fact]
		public void UnknownElementAndAttributeStayThroughLoadAndSave()
		{
			string path = Path.Combine(folder, "hand.xml");
			File.WriteAllText(path, HandWritten);

			// Loads and then overwrites the same file, so the attribute and element checked below
			// must have been carried through the loaded object into the save.
			AtomicClockConfiguration.SaveConfiguration(AtomicClockConfiguration.GetConfiguration(path), path);

			XmlDocument saved = new XmlDocument();
			saved.Load(path);
			XmlNamespaceManager names = new XmlNamespaceManager(saved.NameTable);
			names.AddNamespace("a", "urn:IxveMex:AtomicClock");
			Assert.Equal("kept", saved.DocumentElement.GetAttribute("note"));
			Assert.Equal("kept too", saved.SelectSingleNode("/a:AtomicClockConfiguration/a:Extra", names).InnerText);
			Assert.Equal("6", saved.SelectSingleNode("/a:AtomicClockConfiguration/a:Frequency", names).InnerText);
		}

		[Fact]
		public void MissingFileAndFileThatIsNotXmlGiveNull()
		{
			string notXml = Path.Combine(folder, "not.xml");
			File.WriteAllText(notXml, "this is not xml");

			Assert.Null(AtomicClockConfiguration.GetConfiguration(Path.Combine(folder, "missing.xml")));
			// The path overload reports both failures as null instead of throwing, which is why
			// the example program falls back to a new configuration.
			Assert.Null(AtomicClockConfiguration.GetConfiguration(notXml));
		}

		[Fact]
		public void MemoryStreamReadsTheSameXml()
		{
			AtomicClockConfiguration loaded = AtomicClockConfiguration.GetConfiguration(new MemoryStream(Encoding.UTF8.GetBytes(HandWritten)));

			Assert.Equal(6, loaded.Frequency);
			Assert.True(loaded.ExitAfterSync);
			Assert.False(loaded.PlaySound);
			Assert.Equal("time.one", loaded.TimeServers[0].ServerAddress);
			Assert.Equal(CheckState.Checked, loaded.TimeServers[0].Selected);
		}

		[Fact]
		public void MemoryStreamWithMalformedXmlThrowsToTheCaller()
		{
			MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes("<AtomicClockConfiguration"));

			// Unlike the path overload, a truncated document read from a stream surfaces here as
			// InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => AtomicClockConfiguration.GetConfiguration(stream));
		}
	}
}
