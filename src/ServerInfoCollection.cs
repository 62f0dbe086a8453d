using System;
using System.Collections;
using System.Xml.Serialization;

namespace AtomicTimeSynchronizer
{
	/// <summary>
	/// Collection of time servers
	/// </summary>
	[Serializable]
	[XmlRoot(Namespace="urn:IxveMex:AtomicClock")]
	[XmlType(Namespace="urn:IxveMex:AtomicClock")]
	public class ServerInfoCollection : CollectionBase
	{
		/// <summary>
		/// Create new instance
		/// </summary>
		public ServerInfoCollection()
		{
		}

		/// <summary>
		/// Creates new instance and addes elements from the array
		/// </summary>
		public ServerInfoCollection(ServerInfo[] items)
		{
			// Throws if the array is null; callers that may hold null must check first, as
			// TimeServersArray does.
			AddRange(items);
		}

		/// <summary>
		/// Create instance and adds elements from another collection
		/// </summary>
		public ServerInfoCollection(ServerInfoCollection items)
		{
			// Adds the same references, so both collections share ServerInfo objects and edits
			// through one show in the other.
			AddRange(items);
		}

		/// <summary>
		/// Adds array elements to collection
		/// </summary>
		public virtual void AddRange(ServerInfo[] items)
		{
			foreach ( ServerInfo item in items )
			{
				this.List.Add( item );
			}			
		}

		/// <summary>
		/// Adds collecion items to instance
		/// </summary>
		public virtual void AddRange(ServerInfoCollection items)
		{
			foreach ( ServerInfo item in items )
			{
				// Iterates the given collection while adding to this one, so passing the
				// collection to itself throws because the list changes during enumeration.
				this.List.Add( item ); 
			}
		}

		/// <summary>
		/// Adds new element to the collection (strong typing)
		/// </summary>
		public virtual void  Add(ServerInfo value)
		{
			this.List.Add( value ); 
		}

		/// <summary>
		/// Returns true if value is in collection
		/// </summary>
		public virtual bool  Contains(ServerInfo value)
		{
			// List.Contains, IndexOf and Remove use Equals, which ServerInfo does not override, so
			// these match only the exact instance, not another object with the same address.
			return this.List.Contains( value );
		}

		/// <summary>
		/// Returns index of element in collection (strong typing)
		/// </summary>
		public virtual int IndexOf(ServerInfo value)
		{
			return this.List.IndexOf( value ); 
		}
		
		/// <summary>
		/// Inserts element to index
		/// </summary>
		public virtual void  Insert(int index, ServerInfo value)
		{
			this.List.Insert( index, value );
		}

		/// <summary>
		/// Gets/Sets element at index
		/// </summary>
		public virtual ServerInfo this[int index]
		{
			get 
			{ 
				// A non-ServerInfo item put in through the untyped IList would throw
				// InvalidCastException here.
				return (ServerInfo)this.List[index]; 
			}
			set 
			{ 
				this.List[index] = value; 
			}
		}

		/// <summary>
		/// Removes an element from the collection
		/// </summary>
		public virtual void Remove(ServerInfo value)
		{
			// Remove the object from the list
			this.List.Remove( value );
		}

		/// <summary>
		/// Enumerator for the ServerInfoCollection
		/// </summary>
		public class Enumerator : IEnumerator
		{
			private IEnumerator wrapped;

			/// <summary>
			/// Create instance
			/// </summary>
			public Enumerator(ServerInfoCollection collection)
			{
				// The cast reaches CollectionBase's own enumerator; calling the hiding
				// GetEnumerator here would recurse into this constructor forever.
				this.wrapped = ((CollectionBase)collection).GetEnumerator();
			}
			


			/// <summary>
			/// Returns current element
			/// </summary>
			public ServerInfo Current
			{
				get { return (ServerInfo) wrapped.Current; }
			}
   
			/// <summary>
			/// Returns current element
			/// </summary>
			object IEnumerator.Current
			{
				get { return (ServerInfo) wrapped.Current; }
			}

			/// <summary>
			/// Move to next element
			/// </summary>
			public bool MoveNext()
			{
				return wrapped.MoveNext();
			}
			
			/// <summary>
			/// Reset the search loop
			/// </summary>
			public void Reset()
			{
				wrapped.Reset();
			}
		}

		/// <summary>
		/// Creates a strongly-typed typed Enumeror.
		/// </summary>
		public virtual new ServerInfoCollection.Enumerator GetEnumerator()
		{
			// Hides CollectionBase.GetEnumerator so foreach over a ServerInfoCollection yields
			// typed items without a cast.
			return new ServerInfoCollection.Enumerator(this);
		}
	}
}
