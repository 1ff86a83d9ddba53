using System;

namespace OblaLio
{
	/// <summary>
	/// Provides implementation for membmers common in Backup classes
	/// of all definitions.
	/// </summary>
	/// <typeparam name="TDefinition">A definition</typeparam>
	public class BackupDefinitionBase<TDefinition> where TDefinition : class, IDefinition
	{
		// ================================================================================================
		// Construction methods
		// ================================================================================================
		#region construction methods
		#region protected construction methods

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="doc">The document attached to the backup</param>
		/// <param name="def">The definition being backed up</param>
		protected BackupDefinitionBase(IDocument doc, TDefinition def)
		{
			this.doc = doc;
			this.def = def;
		}

		#endregion
		#endregion

		// ================================================================================================
		// Methods
		// ================================================================================================
		#region methods
		#region internal methods

		/// <summary>
		/// Resolve the definition's current data
		/// </summary>
		/// <typeparam name="TSomeDefinition">A definition</typeparam>
		/// <param name="def">value of type TSomeDefinition</param>
		/// <returns>the current definition data</returns>
		protected TSomeDefinition GetCurrentDefinition<TSomeDefinition>(TSomeDefinition def)
			where TSomeDefinition : class, IDefinition
		{
			// A null definition passes straight through as null, so callers can resolve optional
			// references without checking first.
			if (def == null)
				return null;

			// A stale definition is looked up again by id in the backup's document; the cast will
			// throw if the stored object there has a different type.
			if (!def.IsCurrent)
				return (TSomeDefinition)doc.GetDefinition(def.Id);

			return def;
		}

		#endregion internal methods
		#endregion methods

		// ================================================================================================
		// Properties
		// ================================================================================================
		#region properties

		#region public properties

		/// <summary>
		/// Identifier for debugging; always 0.
		/// </summary>
		public int DebugId
		{
			// This is a fixed value, so it cannot tell backups apart.
			get { return 0; }
		}
		#endregion public properties

		#region protected properties

		/// <summary>
		/// Querying the original definition being backed up
		/// </summary>
		protected TDefinition OriginalDefinition
		{
			get { return def; }
		}

		/// <summary>
		/// Accessing the definition's current data
		/// </summary>
		protected TDefinition Definition
		{
			// Unlike OriginalDefinition, this can return a different object each time, because it
			// follows the document's current copy.
			get { return GetCurrentDefinition(def); }
		}

		/// <summary>
		/// Accessing the document attached to the definition's backup
		/// </summary>
		protected IDocument Document
		{
			get { return doc; }
		}
		#endregion protected properties

		#endregion properties

		// ================================================================================================
		// Overridden object methods
		// ================================================================================================
		#region overridden object methods

		/// <summary>
		/// Debugger display.
		/// </summary>
		/// <returns>value of type string</returns>
		public override string ToString()
		{
			// Definition can be null if the document lookup fails, and Format then prints it as
			// empty; def itself must not be null or this throws.
			return String.Format("{0} (id={1}, def={2})", GetType().Name, def.Id, Definition);
		}

		#endregion

		// ================================================================================================
		// Data members
		// ================================================================================================
		#region data members

		readonly IDocument doc;
		readonly TDefinition def;

		#endregion
	}
}
