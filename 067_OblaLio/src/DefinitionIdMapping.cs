using System.Collections.Generic;
using System.Linq;
using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// Records a hybrid id mapping consisting of ObjectIds and PersistentIds.
	/// </summary>
	public abstract class DefinitionIdMapping : OblaLio.Collections.ReadOnlyCollection<KeyValuePair<ObjectId, ObjectId>>, IIdMapping<ObjectId>, IIdMapping<PersistentId>
	{
		/// <summary>
		/// Determines whether or not a persistent id is an original persistent id that came from newForOriginal
		/// </summary>	
		/// <param name="newId">value of type PersistentId</param>
		/// <returns>value of type boolean</returns>
		public abstract bool IsOriginalPersistentId(PersistentId newId);

		/// <summary>
		/// Adds an id mapping for the given doc and ObjectId in the current map (the latest map)
		/// </summary>	
		/// <param name="fromDoc">value of type Document</param>
		/// <param name="fromId">value of type ObjectId</param>
		/// <param name="toId">value of type ObjectId</param>
		public abstract void AddMapping(IDocument fromDoc, ObjectId fromId, ObjectId toId);

		/// <summary>
		/// Adds an id mapping for the given PersistentId in the current map (the latest map)
		/// </summary>	
		/// <param name="fromPid">value of type PersistentId</param>
		/// <param name="toPid">value of type PersistentId</param>
		public abstract void AddMapping(PersistentId fromPid, PersistentId toPid);

		/// <summary>
		/// Remaps a reference that uses a doc and an object id. 
		/// </summary>	
		/// <param name="id">value of type ObjectId</param>
		/// <returns>value of type bool</returns>
		public abstract bool RemapId(ref ObjectId id);

		/// <summary>
		/// Remaps a reference that uses a doc and an persistent id. 
		/// </summary>	
		/// <param name="pid">value of type PersistentId</param>
		/// <returns>value of type bool</returns>
		public abstract bool RemapId(ref PersistentId pid);

		/// <summary>
		/// Protected constructor.
		/// </summary>
		protected DefinitionIdMapping() { }
	}
}
