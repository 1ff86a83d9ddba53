/*
 * Saves and loads definition documents as XML, with an optional table of cross-document
 * references. While saving with references enabled, each non-empty ObjectId the field serializer
 * reports is stored in a ReferenceMap under the document of the definition being serialized, and
 * the map is written before the root element's content is finished. On load the map element is
 * read, then removed from the XML before the base load runs. ObjectIds reported during the load
 * are registered under the document key of the loading tree. DocumentReference keeps the ids and
 * version guids of one referenced document and can import a tree into a document, which gives a
 * DocumentIdMapping that turns old ids into new ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Xml;

namespace OblaLio
{
	/// <summary>
	/// Pairs a version guid with the index it had when saved, both stored in one PersistentId
	/// written as the vId attribute.
	/// </summary>
	[Serializable]
	internal class VersionReference
	{
		private VersionReference()
		{
		}

		public VersionReference(PersistentId id) => versionId = id;

		public PersistentId Id => versionId;

		public Guid VersionGuid => versionId.Version;

		public int VersionIndex => versionId.Value;

		[XmlAttribute("vId")]
		private PersistentId versionId;
	}

	public class XmlDefinitionDocument : XmlSerializerDocument
	{
		/// <summary>
		/// Null unless references were enabled for the current save or a map element was found on
		/// load; the ObjectId handler does nothing while it is null.
		/// </summary>
		private ReferenceMap map;
		private bool referencesEnabled;

		protected bool EnableReferences
		{
			get => referencesEnabled;
			set => referencesEnabled = value;
		}

		public XmlDefinitionDocument()
		{
			Document.SetupSerializer(XmlFieldSerializer);
			XmlFieldSerializer.ElementIdEvent += XmlFieldSerializer_ElementIdEvent;
		}

		/// <summary>
		/// A new map for each save keeps ids from earlier saves out. It is created before
		/// base.OnSave because ids are recorded during that call.
		/// </summary>
		protected override void OnSave()
		{
			map = referencesEnabled ? new ReferenceMap() : null;
			base.OnSave();
		}

		internal ReferenceMap ReferenceMap => map;

		void WriteReferenceMap(XmlWriter w)
		{
			if (map == null || map.Count <= 0)
				return;
			((XmlNode)CreateElement<ReferenceMap>(map)).WriteTo(w);
		}

		protected override void OnStartWriteContentTo(XmlSerializerElement element, XmlWriter w)
		{
			base.OnStartWriteContentTo(element, w);
		}

		/// <summary>
		/// Runs only for the root element, and before the base call, so the map is written as part
		/// of the root's content.
		/// </summary>
		protected override void OnFinishWriteContentTo(XmlSerializerElement element, XmlWriter w)
		{
			if ((object)element == DocumentElement)
				WriteReferenceMap(w);
			base.OnFinishWriteContentTo(element, w);
		}

		/// <summary>
		/// Ignores senders that are not ObjectIds, empty ids, and the time when no map exists.
		/// </summary>
		void XmlFieldSerializer_ElementIdEvent(object sender, EventArgs e)
		{
			if (!(sender is ObjectId))
				return;
			var objectId = (ObjectId)sender;
			if (objectId == ObjectId.Empty || map == null)
				return;
			if (IsSaving)
				OnSaveObjectId(objectId);
			else if (IsLoading)
				OnLoadObjectId(objectId);
		}

		/// <summary>
		/// Files the id under the document of the IDefinition currently being serialized; nothing
		/// is recorded when there is none.
		/// </summary>
		void OnSaveObjectId(ObjectId id)
		{
			var serializationObject = GetSerializationObject<IDefinition>();
			if (serializationObject == null)
				return;
			map.AddReference(serializationObject.Document, id);
		}

		/// <summary>
		/// The map is read first and its node removed, so base.OnLoad does not load it as content.
		/// With no map element, map stays null and OnLoadObjectId never runs.
		/// </summary>
		protected override void OnLoad()
		{
			var loadingSource = GetLoadingSource();
			var xmlElement = loadingSource == null ? null : loadingSource.DocumentElement;
			var node = xmlElement?[XmlSerializerElement.GetLocalName(typeof(ReferenceMap))];
			map = null;
			if (node != null)
			{
				var documentReferenceList = XmlFieldSerializer.CreateObject<List<DocumentReference>>(node);
				map = new ReferenceMap(Walk.Filter<DocumentReference>((System.Collections.IEnumerable)documentReferenceList));
				xmlElement.RemoveChild(node);
			}

			if (referencesEnabled)
				XmlFieldSerializer.TrackObjects<IHasDefinitionId>(new ReferenceTracker(this));
			base.OnLoad();
		}

		/// <summary>
		/// The tree's DocumentKey is an index into map; with no tree it is -1, and out-of-range
		/// keys are ignored.
		/// </summary>
		void OnLoadObjectId(ObjectId id)
		{
			var loadingElement = GetLoadingElement<XmlDefinitionTree>();
			var documentKey = loadingElement == null ? -1 : loadingElement.DocumentKey;
			if (documentKey < 0 || documentKey >= map.Count)
				return;
			map.AddReference(documentKey, id);
		}

		/// <summary>
		/// A top-level definition type gets an XmlDefinitionTree, a definition inside another
		/// definition gets a Definition.XmlElement, and any other type uses the base element.
		/// </summary>
		public override XmlSerializerElement CreateElement(Type type) => TypeHelper.IsType<IDefinition>(type) ? !XmlFieldSerializer.IsDeserializingParent<IDefinition>() ? (XmlSerializerElement)new XmlDefinitionTree(type, this) : new Definition.XmlElement(type, this) : base.CreateElement(type);

		/// <summary>
		/// Adds each IHasDefinitionId that is deserialized while an XmlDefinitionTree is loading to
		/// that tree.
		/// </summary>
		private class ReferenceTracker : XmlSerializationTracker<IHasDefinitionId>
		{
			private XmlDefinitionDocument document;

			public ReferenceTracker(XmlDefinitionDocument document) => this.document = document;

			protected override void OnObject(IHasDefinitionId obj)
			{
				if (document.GetLoadingElement<XmlDefinitionTree>() is XmlDefinitionTree loadingElement)
					loadingElement.AddReference(obj);
				base.OnObject(obj);
			}
		}
	}

	[Serializable]
	[XmlType(IncludeInSchema = false)]
	internal class ReferenceMap : List<DocumentReference>
	{
		/// <summary>
		/// Not serialized. It is filled only by GetDocumentKey, so a map read from XML starts
		/// without it.
		/// </summary>
		[XmlIgnore]
		private LittleDictionary<IDocument, int> documentToKey;

		public ReferenceMap()
		{
		}

		public ReferenceMap(IEnumerable<DocumentReference> map)
			: base(map)
		{
		}

		/// <summary>
		/// The key is the document's index in this list. For example, documents X, Y, X get keys 0,
		/// 1, 0, and the first call for each document appends a DocumentReference with
		/// PersistentId(doc.Id, key). A null doc gives -1.
		/// </summary>
		internal int GetDocumentKey(IDocument doc)
		{
			if (doc == null)
				return -1;
			if (documentToKey == null)
				documentToKey = new LittleDictionary<IDocument, int>();
			if (!documentToKey.TryGetValue(doc, out var key))
			{
				key = Count;
				documentToKey.Add(doc, key);
				Add(new DocumentReference(new PersistentId(doc.Id, key)));
			}

			return key;
		}

		private DocumentReference GetOrCreateReference(IDocument doc) => this[GetDocumentKey(doc)];

		/// <summary>
		/// Returns null instead of throwing for an out-of-range key, so AddReference(doc, id) does
		/// nothing for a null doc.
		/// </summary>
		public new DocumentReference this[int key] => key >= 0 && key < Count ? base[key] : null;

		public void AddReference(IDocument doc, ObjectId id) => GetOrCreateReference(doc)?.RegisterId(doc, id);

		/// <summary>
		/// key must be in range, because this[key] returns null otherwise; OnLoadObjectId checks
		/// the range before calling.
		/// </summary>
		public void AddReference(int key, ObjectId id)
		{
			DocumentReference documentReference = this[key];
			documentReference.RegisterId(documentReference.DocumentId, id);
		}
	}

	[Serializable]
	internal class DocumentReference
	{
		/// <summary>
		/// Not serialized; only docId and versions are written.
		/// </summary>
		[XmlIgnore]
		private Set<ObjectId> ids = new Set<ObjectId>();
		[XmlAttribute]
		private PersistentId docId;
		private List<VersionReference> versions;

		private DocumentReference()
		{
		}

		public DocumentReference(PersistentId docId)
		{
			this.docId = docId;
			versions = new List<VersionReference>();
		}

		public PersistentId DocumentId => docId;

		/// <summary>
		/// The Version part of docId, which GetDocumentKey fills with the document's Id. AddMapping
		/// compares it with fromDoc.Id.
		/// </summary>
		public Guid ActualDocumentId => docId.Version;

		/// <summary>
		/// Keeps one entry per version guid, and the first index seen for a guid stays.
		/// </summary>
		internal VersionReference GetOrCreateVersion(Guid version, int versionIndex)
		{
			var versionReference = GetVersion(version);
			if (versionReference == null)
			{
				versionReference = new VersionReference(new PersistentId(version, versionIndex));
				versions.Add(versionReference);
			}

			return versionReference;
		}

		public VersionReference GetVersion(Guid version) => versions.Find(match => match.Id.Version == version);

		/// <summary>
		/// Records only the id.
		/// </summary>
		public void RegisterId(PersistentId docId, ObjectId id) => ids.Add(id);

		/// <summary>
		/// Skipped when doc is null or the id has no persistent id. Otherwise records the id, plus
		/// its version guid with the id's VersionIndex.
		/// </summary>
		public void RegisterId(IDocument doc, ObjectId id)
		{
			var pid = doc != null ? doc.GetPersistentId(id) : PersistentId.Empty;
			if (pid == PersistentId.Empty)
				return;
			ids.Add(id);
			GetOrCreateVersion(pid.Version, id.VersionIndex);
		}

		public DefinitionIdMapping Import(XmlDefinitionTree tree, IDocument doc) => Import(tree, doc, null);

		/// <summary>
		/// Each definition in the tree is added to doc and its old id is mapped to the new key; a
		/// repeated old id makes Dictionary.Add throw.
		/// </summary>
		public DefinitionIdMapping Import(XmlDefinitionTree tree, IDocument doc, DefinitionIdMapping fallbackMapping)
		{
			var map = new Dictionary<ObjectId, ObjectId>(ObjectIdComparer.Instance);
			tree.ForEachTreeElement(def =>
			{
				var key = doc.AddDefinition(def);
				map.Add(def.Id, key);
			});
			return new DocumentIdMapping(this, doc, map, fallbackMapping);
		}

		private class DocumentIdMapping : DefinitionIdMapping
		{
			private IDocument toDoc;
			private DocumentReference fromDocRef;
			private Dictionary<ObjectId, ObjectId> map;
			/// <summary>
			/// Null until GetReverseMap builds it from map; AddToReverseMap updates it only after
			/// that.
			/// </summary>
			private MultiValueDictionary<ObjectId, ObjectId> reverseMap;
			private bool traceUnresolved;
			private DefinitionIdMapping fallbackMapping;

			private void AddToReverseMap(ObjectId fromId, ObjectId toId)
			{
				if (reverseMap == null)
					return;
				reverseMap.Add(toId, fromId);
			}

			private MultiValueDictionary<ObjectId, ObjectId> GetReverseMap()
			{
				if (reverseMap == null)
				{
					reverseMap = new MultiValueDictionary<ObjectId, ObjectId>();
					foreach (var keyValuePair in map)
						reverseMap.Add(keyValuePair.Value, keyValuePair.Key);
				}

				return reverseMap;
			}

			public DocumentIdMapping(DocumentReference fromDocRef, IDocument toDoc, Dictionary<ObjectId, ObjectId> map)
				: this(fromDocRef, toDoc, map, null)
			{
			}

			public DocumentIdMapping(
				DocumentReference fromDocRef,
				IDocument toDoc,
				Dictionary<ObjectId, ObjectId> map,
				DefinitionIdMapping fallbackMapping)
			{
				this.toDoc = toDoc;
				this.fromDocRef = fromDocRef;
				this.map = map;
				this.fallbackMapping = fallbackMapping;
			}

			public bool TraceEnabled
			{
				get => traceUnresolved;
				set => traceUnresolved = value;
			}

			/// <summary>
			/// Looks in map first and uses the fallback only when useFallback is set. A miss is
			/// traced only while TraceEnabled is on.
			/// </summary>
			public bool TryRemapId(ObjectId source, out ObjectId target, bool useFallback)
			{
				var flag = map.TryGetValue(source, out target);
				if (!flag && fallbackMapping != null && useFallback)
				{
					var id = source;
					flag = fallbackMapping.RemapId(ref id);
					if (flag)
						target = id;
				}

				Trace.WriteLineIf(!flag && traceUnresolved, source, "Unresolved ObjectId");
				return flag;
			}

			/// <summary>
			/// Empty always counts as remapped and stays Empty.
			/// </summary>
			public override bool RemapId(ref ObjectId id) => id == ObjectId.Empty || TryRemapId(id, out id, true);

			/// <summary>
			/// Rebuilds the saved ObjectId from the index recorded for the pid's version guid and
			/// the pid's value; an unrecorded version gives Empty.
			/// </summary>
			private ObjectId OriginalPersistentIdToObjectId(PersistentId fromPid)
			{
				var versionReference = fromDocRef.GetVersion(fromPid.Version);
				return versionReference != null ? new ObjectId(versionReference.Id.Value, fromPid.Value) : ObjectId.Empty;
			}

			private bool TryRemapId(PersistentId fromPid, out PersistentId toPid, bool useFallback)
			{
				var key = OriginalPersistentIdToObjectId(fromPid);
				ObjectId target;
				if (!key.IsEmpty && TryRemapId(key, out target, useFallback))
				{
					toPid = toDoc.GetPersistentId(target);
					return true;
				}

				if (useFallback && fallbackMapping != null)
				{
					var pid = fromPid;
					if (fallbackMapping.RemapId(ref pid))
					{
						toPid = pid;
						return true;
					}
				}

				toPid = fromPid;
				return false;
			}

			public override bool RemapId(ref PersistentId pid) => TryRemapId(pid, out pid, true);

			public override bool IsOriginalPersistentId(PersistentId pid)
			{
				PersistentId toPid;
				if (TryRemapId(pid, out toPid, false))
					return true;
				var reverseMap = GetReverseMap();
				var objectId = toDoc.GetObjectId(pid);
				if (!objectId.IsEmpty && reverseMap.ContainsKey(objectId))
					return false;
				return fallbackMapping != null && fallbackMapping.IsOriginalPersistentId(pid);
			}

			public override IEnumerator<KeyValuePair<ObjectId, ObjectId>> GetEnumerator() => map.GetEnumerator();

			public override int Count => map.Count;

			/// <summary>
			/// The version must have been recorded during save, or this throws. A key already
			/// mapped to a different target throws, and the same target is a no-op.
			/// </summary>
			public override void AddMapping(PersistentId fromPid, PersistentId toPid)
			{
				if (fromPid == PersistentId.Empty)
					return;
				var versionReference = fromDocRef.GetVersion(fromPid.Version);
				if (versionReference == null)
					throw Error.UnexpectedCaseException(string.Format("The version index of {0} should have been recorded on save", fromPid));
				int versionIndex = versionReference.VersionIndex;
				var key1 = new ObjectId(versionIndex, fromPid.Value);
				var objectId = toDoc.GetObjectId(toPid);
				if (map.ContainsKey(key1))
				{
					if (map[key1] != objectId)
						throw Error.UnexpectedCaseException("Inconsistent mappings");
					return;
				}

				map[key1] = objectId;
				AddToReverseMap(key1, objectId);
			}

			/// <summary>
			/// fromDoc must be the referenced document. Its version is recorded, so that
			/// PersistentId lookups of fromId can later resolve through
			/// OriginalPersistentIdToObjectId.
			/// </summary>
			public override void AddMapping(IDocument fromDoc, ObjectId fromId, ObjectId toId)
			{
				if (fromDoc == null)
					return;
				if (fromDocRef.ActualDocumentId != fromDoc.Id)
					throw Error.UnexpectedCaseException("Inconsistent mappings");
				var persistentId = fromDoc.GetPersistentId(fromId);
				fromDocRef.GetOrCreateVersion(persistentId.Version, fromId.VersionIndex);
				if (map.ContainsKey(fromId))
				{
					if (map[fromId] != toId)
						throw Error.UnexpectedCaseException("Inconsistent mappings");
					return;
				}

				map[fromId] = toId;
				AddToReverseMap(fromId, toId);
			}
		}
	}
}
