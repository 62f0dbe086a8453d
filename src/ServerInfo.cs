using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AtomicTimeSynchronizer
{
	/// <summary>
	/// Time server info, contains timr server address and selected flag
	/// </summary>
	[Serializable]
	[XmlRoot(Namespace="urn:IxveMex:AtomicClock")]
	[XmlType(Namespace="urn:IxveMex:AtomicClock")]
	public class ServerInfo
	{
		/// <summary>
		/// Starts as an empty string rather than null, so a default instance has an address that
		/// can be compared or shown without a null check.
		/// </summary>
		private string serverAddress = "";
		/// <summary>
		/// Serialized as the CheckState name, so an Indeterminate state is kept through a save and
		/// load, not just checked or unchecked.
		/// </summary>
		private CheckState selected;

		/// <summary>
		/// Create new instance
		/// </summary>
		public ServerInfo()
		{
		}

		/// <summary>
		/// Create instance and init properties
		/// </summary>
		/// <param name="address"></param>
		/// <param name="selected"></param>
		public ServerInfo(string address, CheckState selected)
		{
			serverAddress = address;
			this.selected = selected;
		}

		/// <summary>
		/// Gets/Sets the server address
		/// </summary>
		public string ServerAddress
		{
			get
			{
				return serverAddress;
			}
			set
			{
				serverAddress = value;
			}
		}
		
		/// <summary>
		/// Gets/Sets checkbox flag
		/// </summary>
		public CheckState Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
			}
		}
	}
}
