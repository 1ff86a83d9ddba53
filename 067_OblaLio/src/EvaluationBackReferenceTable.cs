using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
	public abstract class EvaluationBackReferenceTable
	{
		protected EvaluationBackReferenceTable()
		{
		}

		public abstract void CheckUpdate();
	}

	/// <summary>
	/// The class that actually implements EvaluationBackReferenceTable for evaluations of a class derived from DefinitionObject.
	/// </summary>
	internal class EvaluationBackReferenceTable<TEvaluation, TTrackedReferenceType> : EvaluationBackReferenceTable
		where TEvaluation : class, IEvaluation
		where TTrackedReferenceType : TrackedReferenceType
	{
		private readonly IEvalContext context;

		// Contains the mapping from all documents that _reference_ this document to
		// current update state for each document. The update state allows for
		// efficient checking to see of the back reference caches need to be rebuilt.
		private readonly LittleDictionary<IDocument, ObjectId> docUpdateStates;


		private readonly MultiValueDictionary<ObjectId, TEvaluation> backReferenceCache;

		// This is the document who's context provides the evaluations to this table.
		private readonly IDocument doc;

		private long lastDefinitionBackReferenceTableUpdateState;

		// The document's update state changes when redo/undo actions are applied (the DefinitionAddedOrRemovedUpdateState does not)
		// So use the document's update state to determine if anything in the document has been changed which promts a refresh
		// of this table
		private ObjectId lastUpdateStateOfAllDocuments;

		/// <summary>
		/// Starts empty; the first CheckUpdate fills in the states.
		/// </summary>
		public EvaluationBackReferenceTable(IEvalContext context)
		{
			this.context = context;
			this.doc = context.Document;
			this.docUpdateStates = new LittleDictionary<IDocument, ObjectId>();
			this.backReferenceCache = new MultiValueDictionary<ObjectId, TEvaluation>();
		}


		/// <summary>
		/// Entries whose document is no longer known, or whose evaluation is not a TEvaluation, are
		/// skipped. An empty result always returns the shared empty collection.
		/// </summary>
		private static ICollection<TEvaluation> DoGetBackReferences(IDocument doc, ObjectId id)
		{
			while (true)
			{
				ICollection<Pair<RuntimeDocumentKey, ObjectId>> refs = DefinitionBackReferenceManager.GetBackReferencesOrNull<TTrackedReferenceType>(doc, id);
				if (refs == null || refs.Count <= 0)
					return EmptyCollection<TEvaluation>.Default;

				LazyList<TEvaluation> results = new LazyList<TEvaluation>(refs.Count);
				foreach (Pair<RuntimeDocumentKey, ObjectId> key in refs)
				{
					IDocument newDoc = DocManager.Instance.GetDocumentByRuntimeKey(key.First);
					if (newDoc != null)
					{
						TEvaluation eval = DocManager.Instance.GetContext(newDoc).GetEvaluation(key.Second) as TEvaluation;
						if (eval != null)
							results.Add(eval);
					}
				}

				if (results.Count > 0)
					return results.List;
				return EmptyCollection<TEvaluation>.Default;
			}
		}

		public ICollection<TEvaluation> GetBackReferences(ObjectId id)
		{
			while (true)
			{
				// Must run first so a stale cache entry is never returned.
				CheckUpdate();

				ICollection<TEvaluation> collection;
				if (backReferenceCache.TryGetValues(id, out collection))
					return collection;

				collection = DoGetBackReferences(Document, id);

				// Empty results are cached as well, so later lookups of an unreferenced id skip
				// the manager query.
				backReferenceCache.AddRange(id, collection);

				// Keep track of all the documents that reference this document, and keep
				// track of their update state.
				IDocument lastDoc = null;
				foreach (TEvaluation eval in collection)
				{
					IDocument refDoc = eval.Context.Document;
					// Only consecutive repeats are skipped here. Writing the same document again
					// just overwrites its state with the same value.
					if (refDoc == lastDoc || refDoc == Document)
						continue;
					docUpdateStates[refDoc] = refDoc.LastDefinitionAddedOrRemovedUpdateState;
					lastDoc = refDoc;
				}

				return collection;
			}
		}

		private bool NeedsUpdate()
		{
			while (true)
			{
				ObjectId curUpdateState = OblaLio.Document.UpdateStateOfAllDocuments;
				// Fast path: when no document has changed at all, the finer checks are skipped.
				if (lastUpdateStateOfAllDocuments == curUpdateState)
					return false;

				if (lastDefinitionBackReferenceTableUpdateState != DefinitionBackReferenceManager.UpdateState)
					return true;

				foreach (KeyValuePair<IDocument, ObjectId> pair in docUpdateStates)
				{
					if (pair.Key.LastDefinitionAddedOrRemovedUpdateState != pair.Value)
						return true;
				}

				// Recorded only when nothing relevant changed, so a later call returns early until
				// some document changes again.
				lastUpdateStateOfAllDocuments = curUpdateState;
				return false;
			}
		}

		public override void CheckUpdate()
		{
			if (NeedsUpdate())
				Update();
		}

		private IDocument Document
		{
			get { return this.doc; }
		}

		private void Update()
		{
			while (true)
			{
				backReferenceCache.Clear();
				docUpdateStates.Clear();
				lastDefinitionBackReferenceTableUpdateState = DefinitionBackReferenceManager.UpdateState;
				lastUpdateStateOfAllDocuments = OblaLio.Document.UpdateStateOfAllDocuments;

				IDocument doc = Document;
				// The owning document is tracked by its full UpdateState, while referencing
				// documents use LastDefinitionAddedOrRemovedUpdateState.
				docUpdateStates[doc] = doc.UpdateState;
				return;
			}
		}
	}
}
