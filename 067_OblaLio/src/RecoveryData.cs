using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Contains enough information necessary to allow a document to be
	/// fully serialized.
	/// </summary>
	public class RecoveryData
	{
		// ================================================================================================
		// Construction methods
		// ================================================================================================
		#region construction methods
		#region internal construction methods

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="doc">IDocument.</param>
		public RecoveryData(IDocument doc)
		{
			// Definitions are added later through AddDefinition; until one has been added,
			// Definition and IsValid throw.
			this.doc = doc;
		}
		#endregion internal construction methods
		#endregion construction methods

		// ================================================================================================
		// Methods
		// ================================================================================================
		#region methods
		#region internal methods

		/// <summary>
		/// Inspects recovery data.
		/// </summary>
		/// <returns>value of type Boolean.</returns>
		public bool IsValid()
		{
			// Data counts as valid only when the first recorded definition has been deleted, which
			// is the state that recovery undoes.
			return Definition.IsDeleted;
		}

		/// <summary>
		/// Add an object to be recovered.
		/// </summary>
		/// <param name="def">object from the owner document which is to be recovered.</param>
		internal void AddDefinition(Definition def)
		{
			// The family is captured at the moment the definition is added, so a later change of
			// family does not affect what gets restored.
			Family f = def.Family;
			defs.Add(new KeyValuePair<Definition, Family>(def, f));
		}
		#endregion internal methods
		#endregion methods

		// ================================================================================================
		// Properties
		// ================================================================================================
		#region properties
		#region internal properties

		/// <summary>
		/// Accessing the document containing the recovery data.
		/// </summary>
		internal IDocument Document
		{
			get { return doc; }
		}

		/// <summary>
		/// Accessing the object to be recovered.
		/// </summary>
		internal Definition Definition
		{
			// The first definition added is treated as the main object to be recovered.
			get { return defs[0].Key; }
		}

		/// <summary>
		/// Accessing the family of the object to be recovered.
		/// </summary>
		internal ICollection<KeyValuePair<Definition, Family>> DefToFamily
		{
			get { return defs; }
		}
		#endregion internal properties
		#endregion properties

		// ================================================================================================
		// Data members
		// ================================================================================================
		#region data members
		#region private data members

		readonly IDocument doc;
		
		/// <summary>
		/// A list is used so insertion order is kept and the same definition may appear more than
		/// once.
		/// </summary>
		readonly List<KeyValuePair<Definition, Family>> defs = new List<KeyValuePair<Definition, Family>>();

		#endregion private data members
		#endregion data members
	}
}
