/*
 * Maps each body in a document to its faces and their numeric ids, and converts between a face and
 * its id in both directions. The static helpers find the document's table through a one-entry
 * static cache keyed by the document's runtime key. DemandTable returns the live table after
 * refreshing it, or creates a new table definition under the design's root part when none is
 * usable. The instance members mostly cast or delegate to the table definition, which owns the
 * actual map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	public class SpecialResultsFaceTable : Evaluation, ISpecialResultsFaceTable, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsFaceTable>
	{
		/// <summary>
		/// Shared by all instances and documents, so the cache holds only the most recently
		/// looked-up document; switching documents replaces it.
		/// </summary>
		private static RuntimeDocumentKey cachedTableDocumentRunTimeKey;
		private static ISpecialResultsFaceTable cachedTable;

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// No occurrence is made for this evaluation; callers always receive null.
			return null;
		}

		protected internal SpecialResultsFaceTable(IEvalContext context, ISpecialResultsFaceTableDef def) : base(context, def)
		{
		}

		public IMoniker<ISpecialResultsFaceTable> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISpecialResultsFaceTable>(sourceContext);
		}

		public new IMoniker<ISpecialResultsFaceTable> Moniker 
		{ 
			get 
			{ 
				return GetMoniker<ISpecialResultsFaceTable>(Context);
			}
		}

		public new ISpecialResultsFaceTableDef Definition
		{
			get
			{
				return (ISpecialResultsFaceTableDef)base.Definition;
			}
		}

		public new ISpecialResultsFaceTableDef DeletedDefinition
		{
			get
			{
				return (ISpecialResultsFaceTableDef)base.DefinitionEvenIfDeleted;
			}
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		private static ISpecialResultsFaceTable GetTable(IPartDef partDef)
		{
			return GetTable(((IDefinition)partDef).Document);
		}

		private static ISpecialResultsFaceTable GetTable(IDocument document)
		{
			// A hit needs both the same runtime key and a non-null table, so a document whose
			// earlier lookup failed is searched again on every call.
			if (cachedTableDocumentRunTimeKey == document.RuntimeKey && cachedTable != null)
			{
				return cachedTable;
			}
			cachedTableDocumentRunTimeKey = document.RuntimeKey;
			// Cleared before searching so that a failed lookup never leaves another document's
			// table under the new key.
			cachedTable = null;
			IEvalContext context = DocManager.Instance.GetContext(document);
			if (context == null)
			{
				return null;
			}

			ISpecialResultsFaceTable table = null;
			// Only the first table definition in the document is used; any others are ignored.
			ISpecialResultsFaceTableDef firstOrDefault = document.Definitions.OfType<ISpecialResultsFaceTableDef>().FirstOrDefault();
			if (firstOrDefault != null)
			{
				table = firstOrDefault.GetEvaluation(context);
				if (table == null)
				{
					return null;
				}

				cachedTable = table;
				return table;
			}
			return null;
		}

		public static ISpecialResultsFaceTable DemandTable(IDocument parentDoc)
		{
			Argument.IsNotNull("parentDoc", parentDoc);
			ISpecialResultsFaceTable table = GetTable(parentDoc);
			// A deleted table counts as absent; a live one is refreshed before it is returned.
			if (table != null && !((IDeleteStateProvider)table).IsDeleted)
			{
				table.Definition.UpdateTable();
				return table;
			}
			IEvalContext context = DocManager.Instance.GetContext(parentDoc);
			SpecialResultsFaceTableDef specialResultsFaceTableDef = new SpecialResultsFaceTableDef(Design.GetDesign(context).RootPart.Definition);
			specialResultsFaceTableDef.UpdateTable();
			// GetTable has already stored this document's key, so the new table is cached against
			// the right document.
			cachedTable = specialResultsFaceTableDef.GetEvaluation(context);
			return cachedTable;
		}

		public static bool TryGetFaceFromId(IPartDef partDef, IEvaluation parentBody, uint id, out IEvaluation eval)
		{
			eval = null;
			ISpecialResultsFaceTable table = GetTable(((IDefinition)partDef).Document);
			if (table == null || ((IDeleteStateProvider)table).IsDeleted)
			{
				return false;
			}

			IDictionary<IEvaluation, uint> dictionary;
			// Outer keys are master bodies, so an occurrence body is first resolved to its master.
			IEvaluation master = Occurrence.GetMaster(parentBody);
			if (!table.FaceTable.TryGetValue(master, out dictionary))
			{
				return false;
			}

			// Linear scan; the first face carrying the id wins, and a null face key yields false.
			foreach (KeyValuePair<IEvaluation, uint> item in dictionary)
			{
				if (item.Value == id)
				{
					eval = item.Key;
					return eval != null;
				}
			}
			return false;
		}

		public static bool TryGetFaceId(IPartDef partDef, IEvaluation face, out uint id)
		{
			id = 0u;
			if (face == null)
			{
				return false;
			}

			IEvaluation master = Occurrence.GetMaster(face);
			ISpecialResultsFaceTable table = GetTable(partDef);
			if (!NominalHelper.IsAlive(table))
			{
				return false;
			}

			// Inner maps are keyed by master faces grouped under their parent body.
			IEvaluation body = master.Parent;
			bool tableRefreshed = false;
			IDictionary<IEvaluation, uint> dictionary;
			// A missing body triggers exactly one refresh and one retry before giving up.
			if (!table.FaceTable.TryGetValue(body, out dictionary))
			{
				table.Definition.UpdateTable();
				tableRefreshed = true;
				if (!table.FaceTable.TryGetValue(body, out dictionary))
				{
					CaptionHelper.GetCaption(body);
					return false;
				}
			}
			if (!dictionary.TryGetValue(master, out id))
			{
				// If tableRefreshed is set, the table was already refreshed above, so it is not refreshed a
				// second time.
				bool notFound = true;
				if (!tableRefreshed)
				{
					table.Definition.UpdateTable();
					if (table.FaceTable[body].TryGetValue(master, out id))
					{
						notFound = false;
					}
					else
					{
						// Fallback for faces stored under an occurrence rather than the master:
						// scanning in reverse enumeration order lets the last matching entry win.
						foreach (KeyValuePair<IEvaluation, uint> item in table.FaceTable[body].Reverse())
						{
							if (Occurrence.GetMaster(item.Key) == master)
							{
								id = item.Value;
								notFound = false;
								break;
							}
						}
					}
				}
				if (notFound)
				{
					CaptionHelper.GetCaption(master);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Outer key is a body, inner key a face, and the value is that face's id.
		/// </summary>
		public IDictionary<IEvaluation, IDictionary<IEvaluation, uint>> FaceTable => Definition.FaceTable;

		public void UpdateTableEntry(IEvaluation orig, IEvaluation replacement)
		{
			Definition.UpdateTableEntry(orig, replacement);
		}
	}
}
