/*
 * Finds, creates and refreshes a document's table that maps body evaluations to uint ids, with one
 * static cache shared by all callers. GetTable serves both lookups and DemandTable: it reuses the
 * cached table only while the document's runtime key matches and the table is alive. Otherwise it
 * resets the cache and picks the first table definition in the document. DemandTable creates a
 * table at the design's root part when none is alive. The id lookups refresh the table when an
 * entry is missing.
 */
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	public class SpecialResultsBodyTable : Evaluation, ISpecialResultsBodyTable
	{
		/// <summary>
		/// Holds only the document that was looked up last, so switching documents drops the cached
		/// table.
		/// </summary>
		private static RuntimeDocumentKey cachedTableDocumentRuntimeKey;

		private static ISpecialResultsBodyTable cachedBodyTable;

		protected internal SpecialResultsBodyTable(IEvalContext context, ISpecialResultsBodyTableDef def)
			: base(context, def)
		{
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// This evaluation has no occurrences, so instances always get null.
			return null;
		}

		public IMoniker<ISpecialResultsBodyTable> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISpecialResultsBodyTable>(sourceContext);
		}

		public IMoniker<ISpecialResultsBodyTable> Moniker
		{
			get
			{
				return base.GetMoniker<ISpecialResultsBodyTable>(base.Context);
			}
		}

		public ISpecialResultsBodyTableDef Definition
		{
			get
			{
				return (ISpecialResultsBodyTableDef)base.Definition;
			}
		}

		public ISpecialResultsBodyTableDef DeletedDefinition
		{
			get
			{
				return (ISpecialResultsBodyTableDef)base.DefinitionEvenIfDeleted;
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

		public static ISpecialResultsBodyTable DemandTable(IDocument parentDoc)
		{
			Argument.IsNotNull("parentDoc", parentDoc);
			ISpecialResultsBodyTable table = GetTable(parentDoc);
			// An existing live table is refreshed before it is returned, so new bodies are
			// included.
			if (table != null && !table.IsDeleted)
			{
				table.Definition.UpdateTable();
				return table;
			}
			IEvalContext context = DocManager.Instance.GetContext(parentDoc);
			// With no live table, a new definition is rooted at the design's root part and filled
			// before its evaluation is taken.
			SpecialResultsBodyTableDef specialResultsBodyTableDef = new SpecialResultsBodyTableDef(Design.GetDesign(context).RootPart.Definition);
			specialResultsBodyTableDef.UpdateTable();
			// GetTable has already set the cache key to this document, so storing the new table
			// here makes later lookups hit the cache.
			cachedBodyTable = specialResultsBodyTableDef.GetEvaluation(context);
			return cachedBodyTable;
		}

		public static bool TryGetBodyFromId(IPartDef partDef, uint id, out IEvaluation eval)
		{
			eval = null;
			ISpecialResultsBodyTable table = GetTable(partDef);
			if (table == null)
			{
				return false;
			}
			// Linear search by value. The first entry with the id wins, and a null key there makes
			// the call return false.
			foreach (KeyValuePair<IEvaluation, uint> item in table.BodyTable)
			{
				if (item.Value == id)
				{
					eval = item.Key;
					return eval != null;
				}
			}
			return false;
		}

		public static bool TryGetBodyId(IPartDef partDef, IEvaluation eval, out uint id)
		{
			// On every false return id stays 0.
			id = 0u;
			if (eval == null)
			{
				return false;
			}
			ISpecialResultsBodyTable table = GetTable(partDef);
			if (!NominalHelper.IsAlive(table))
			{
				return false;
			}
			// A miss triggers one table refresh and a second lookup before the call gives up.
			if (!table.BodyTable.TryGetValue(eval, out id))
			{
				table.Definition.UpdateTable();
				if (!table.BodyTable.TryGetValue(eval, out id))
				{
					CaptionHelper.GetCaption(eval);
					return false;
				}
			}
			return true;
		}

		private static ISpecialResultsBodyTable GetTable(IPartDef partDef)
		{
			return GetTable(((IDefinition)partDef).Document);
		}

		private static ISpecialResultsBodyTable GetTable(IDocument document)
		{
			// Only a matching key together with a live cached table counts as a hit.
			if (cachedTableDocumentRuntimeKey == document.RuntimeKey && NominalHelper.IsAlive(cachedBodyTable))
			{
				return cachedBodyTable;
			}
			cachedTableDocumentRuntimeKey = document.RuntimeKey;
			// The key is set before the lookup, so a document without a table stays cached as a
			// null table under its own key.
			cachedBodyTable = null;
			IEvalContext context = DocManager.Instance.GetContext(document);
			if (context == null)
			{
				return null;
			}
			ISpecialResultsBodyTable nominal = null;
			// Only the first table definition in the document is used, and any others are ignored.
			ISpecialResultsBodyTableDef specialResultsBodyTableDef = document.Definitions.OfType<ISpecialResultsBodyTableDef>().FirstOrDefault();
			if (specialResultsBodyTableDef != null)
			{
				nominal = specialResultsBodyTableDef.GetEvaluation(context);
				if (nominal == null)
				{
					return null;
				}
				cachedBodyTable = nominal;
				return nominal;
			}
			return null;
		}

		public IDictionary<IEvaluation, uint> BodyTable
		{
			get
			{
				return Definition.BodyTable;
			}
		}

		public void UpdateTableEntry(IEvaluation orig, IEvaluation replacement)
		{
			Definition.UpdateTableEntry(orig, replacement);
		}
	}
}
