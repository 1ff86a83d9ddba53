/*
 * Reads a saved document's fields from SerializationInfo into internal fields, then turns them
 * into a live Document. Deserialize fills the fields by name. GetRealObject builds a Document from
 * this proxy on its first call and returns that same instance afterwards. SetObjectData passes the
 * proxy itself to Document.SetObjectData. The second constructor builds the same field set from a
 * Document_v1 proxy and gives the replacement tables empty arrays.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
	#region Document_v2
	/// <summary>
	/// <para>This class provides the deserialization proxy for the <see cref="OblaLio.Document"/> class.</para>
	/// <para>Version 1 is based on the OblaLio.Serialization.Document_v2_RC17.</para>
	/// </summary>
	class Document_v2 : DeserializationProxy, IDeserializationProxy
	{
		/// <summary>
		/// Default constructor for serialization.
		/// </summary>		
		public Document_v2()
		{
		}

		/// <summary>
		/// The v2 form of what a v1 document holds; v1 kept no replacement table, so it is empty.
		/// </summary>
		public Document_v2(Document_v1 v1)
		{
			// Only the counters and undo state come from the v1 proxy. Each replacement table is
			// set to a zero-length array rather than null, so key and value arrays exist and match
			// in length.
			nextId = v1.nextId;
			nextUpdateState = v1.nextUpdateState;
			undoMarks = v1.undoMarks;
			currentMark = v1.currentMark;
			originalToReplacements_Keys = new ObjectId[0];
			originalToReplacements_Values = new ObjectId[0][];
			monikerOriginalToReplacements_Keys = new IMoniker[0];
			monikerOriginalToReplacements_Values = new IMoniker[0][];
		}

		/// <see cref="OblaLio.Serialization.IDeserializationProxy.Deserialize"/>
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "nextId", out nextId);
			GetValue(info, "nextUpdateState", out nextUpdateState);
			GetValue<Guid>(info, "id", out id);
			GetValue<Guid>(info, "version", out version);
			// Undo state is not read from the stream. It is cleared here, so only the v1
			// conversion constructor ever supplies undo marks.
			undoMarks = null;
			currentMark = null;
			GetValue<IMoniker[]>(info, "monikerOriginalToReplacements_Keys", out monikerOriginalToReplacements_Keys);
			GetValue<IMoniker[][]>(info, "monikerOriginalToReplacements_Values", out monikerOriginalToReplacements_Values);
			GetValue<ObjectId[]>(info, "originalToReplacements_Keys", out originalToReplacements_Keys);
			GetValue<ObjectId[][]>(info, "originalToReplacements_Values", out originalToReplacements_Values);
			GetValue(info, "isNotCompletable", out isNotCompletable);
			GetValue(info, "loadTime", out loadTime);
			GetValue<string>(info, "importSource", out importSource);
			GetValue<string>(info, "importPath", out importPath);
			GetValue<string>(info, "importComponentName", out importComponentName);
			GetValue<DateTime>(info, "importTimestamp", out importTimestamp);
			GetValue(info, "locked", out locked);
		}
		
		/// <see cref="OblaLio.Serialization.IDeserializationProxy.SetObjectData"/>
		public void SetObjectData(object obj)
		{
			((Document)obj).SetObjectData(this);
		}
		
		/// <see cref="OblaLio.Serialization.IDeserializationProxy.GetRealObject"/>
		public object GetRealObject()
		{
			// The Document is created once from this proxy and cached in doc. Repeated calls then
			// hand back the same instance instead of building a second document.
			if (doc == null)
			{
				doc = new Document(this);
			}
			return doc;
		}
		
		// ================================================================================================
		// Data members
		// ================================================================================================
		
		#region public data members
		
		internal int nextId;
		internal int nextUpdateState;
		
		#pragma warning disable 618 // Workaround for obsolete warnings appearing in generated code.
		/// <summary>
		/// XmlIgnore keeps the undo marks out of XML serialization, which matches Deserialize never
		/// reading them.
		/// </summary>
		[XmlIgnore] 
		internal BasicUndoMark[] undoMarks;
		#pragma warning restore 618 // Workaround for obsolete warnings appearing in generated code.

		[XmlIgnore] 
		internal BasicUndoMark currentMark;
		
		/// <summary>
		/// The ObjectId replacement table is stored as a keys array beside an array of value
		/// arrays, because both are read by name as separate entries.
		/// </summary>
		internal ObjectId[] originalToReplacements_Keys;
		internal ObjectId[][] originalToReplacements_Values;
		
		/// <summary>
		/// The moniker replacement table uses the same keys-and-values layout as the ObjectId table
		/// above.
		/// </summary>
		internal IMoniker[] monikerOriginalToReplacements_Keys;
		internal IMoniker[][] monikerOriginalToReplacements_Values;
		
		internal Guid id;
		internal Guid version;
		internal bool isNotCompletable;
		
		internal string importSource;
		internal string importPath;
		internal string importComponentName;
		
		internal DateTime importTimestamp;
		
		internal int loadTime;
		
		internal bool locked;
		
		#endregion
		
		#region private data members
		
		/// <summary>
		/// NonSerialized keeps the cached Document out of the serialized proxy. It is filled only
		/// by GetRealObject.
		/// </summary>
		[NonSerialized] private Document doc;
		
		#endregion
	}
	
	#endregion

}
