using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace AtomicTimeSynchronizer
{
	/// <summary>
	/// Atomci time sync configuration file
	/// </summary>
	[XmlRoot(Namespace="urn:IxveMex:AtomicClock")]
	[XmlType(Namespace="urn:IxveMex:AtomicClock")]
	public class AtomicClockConfiguration
	{
		private bool exitAfterSync;
		private bool playSound;
		private ServerInfoCollection serverInfoCollection = new ServerInfoCollection();

		private int frequencyhours;

		/// <summary>
		/// Unknown elements and attributes in the file land in these arrays, so XmlSerializer keeps
		/// them and writes them back on save.
		/// </summary>
		[XmlAnyElement]
		public System.Xml.XmlElement[] anyElements;

		[XmlAnyAttribute]
		public System.Xml.XmlAttribute[] anyAttributes;


		/// <summary>
		/// Creates new instance
		/// </summary>
		public AtomicClockConfiguration()
		{
		}

		/// <summary>
		/// Sync frequency
		/// </summary>
		public int Frequency
		{
			get
			{
				return frequencyhours;
			}
			set
			{
				frequencyhours = value;
			}
		}


		/// <summary>
		/// List of all available time servers
		/// </summary>
		[XmlIgnore]
		public ServerInfoCollection TimeServers
		{
			get
			{
				return serverInfoCollection;
			}
			set
			{
				serverInfoCollection = value;
			}
		}


		/// <summary>
		/// Array of time servers for serialization
		/// </summary>
		[XmlArray("Files")]
		public ServerInfo[] TimeServersArray
		{
			get
			{
				// Gives a fresh array copy on every read; changing that array does not touch the
				// live collection.
				return new ArrayList(serverInfoCollection).ToArray(typeof ( ServerInfo ) ) as ServerInfo[];
			}

			set
			{
				// A missing Files element leaves this setter unused, while an explicit null resets
				// to an empty collection, so TimeServers is never null after a load.
				if (value == null)
				{
					serverInfoCollection = new ServerInfoCollection();
				}
				else
				{
					// Wraps the same ServerInfo objects in a new collection rather than copying
					// them.
					serverInfoCollection = new ServerInfoCollection(value);
				}
			}
		}


		/// <summary>
		/// Exit after sync flag
		/// </summary>
		public bool ExitAfterSync
		{
			get
			{
				return exitAfterSync;
			}
			set
			{
				exitAfterSync = value;
			}
		}


		/// <summary>
		/// Play sound after successfull sync flag
		/// </summary>
		public bool PlaySound
		{
			get
			{
				return playSound;
			}
			set
			{
				playSound = value;
			}
		}

		/// <summary>
		/// Returns object from xml configuration file
		/// </summary>
		public static AtomicClockConfiguration GetConfiguration(string configPath)
		{
			// Stays null when the file is missing, unreadable or not valid configuration XML,
			// because the empty catch swallows every exception.
			AtomicClockConfiguration configuration = null;
            XmlSerializer serializer = new XmlSerializer(typeof(AtomicClockConfiguration));
            try
            {
				// Open the Xml file
                using (StreamReader reader = new StreamReader(configPath))
				{
					XmlTextReader xr = new XmlTextReader(reader);
					// With no resolver, external entities and DTD references in the file are not
					// fetched while reading.
					xr.XmlResolver = null;

					// Read the configuration object from the Xml file.
					configuration = serializer.Deserialize(xr) as AtomicClockConfiguration;
				}
			}
			catch
			{
			}
			return configuration;
		}

		/// <summary>
		/// Returns an object from the xml configuration file
		/// </summary>
        public static AtomicClockConfiguration GetConfiguration(MemoryStream memoryStream)
        {
            AtomicClockConfiguration configuration = null;
            // Unlike the path overload this one has no catch, so malformed XML throws to the
            // caller, and disposing the reader also closes the given stream.
            XmlSerializer serializer = new XmlSerializer(typeof(AtomicClockConfiguration));

            // Open the Xml file
            using (StreamReader reader = new StreamReader(memoryStream))
            {
                XmlTextReader xr = new XmlTextReader(reader);
                xr.XmlResolver = null;

                // Read the configuration object from the Xml file.
                configuration = serializer.Deserialize(xr) as AtomicClockConfiguration;
            }

            return configuration;
        }

		/// <summary>
		/// Saves configuration into specified xml file
		/// </summary>
		public static void SaveConfiguration(AtomicClockConfiguration configuration, string configPath)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(AtomicClockConfiguration));
			// Serialize the class, and close the TextWriter. 
			using (  StreamWriter writer = new StreamWriter(configPath))
            {
                // StreamWriter creates or overwrites the whole file; an exception here can leave
                // it partly written.
                serializer.Serialize(writer, configuration);
            }			
		}
	}
}
