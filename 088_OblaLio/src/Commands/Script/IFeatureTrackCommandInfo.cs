using System.Collections.Generic;


namespace OblaLio.Commands.Script
{
    /// <summary>
    /// Tracks created, modified and deleted evaluations for feature replay, keyed by string,
    /// alongside persisted script state.
    /// </summary>
    public interface IFeatureTrackCommandInfo : ICommandTracker, IPersistedScriptObject, IChangeTracker
    {
        /// <summary>
        /// Updates the command.
        /// </summary>
        /// <param name="key">the key to update</param>
        /// <param name="created">objects created</param>
        /// <param name="modified">objects modifier</param>
        /// <param name="deleted">objects deleted</param>
        /// <param name="fromUserDefined">Is this from a user defined command (cannot accept any additional information)</param>
        /// <param name="progenitors">collection of user supplied progenitors</param>
        /// <returns>True if the the modifcation  was successful, false if the process should be abandoned.</returns>
        bool Update(string key, ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted, bool fromUserDefined, OblaLio.UserInterface.IProgenitorInfo progenitors);
        /// <summary>
        /// Gets a mapping between the old objects and the new objects.
        /// </summary>
        /// <param name="created">created objects</param>
        /// <param name="modified">modified object</param>
        /// <param name="deleted">deleted objects</param>
        /// <param name="progenitors">progenitor mapping</param>
        /// <param name="auxiliaryMap">mapping for aux objects</param>
        IDictionary<IEvaluation, IEvaluation> GetMap(ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted,
                                                     IProgenitorMapContainer progenitors,
                                                     IDictionary<ObjectId, ObjectId> auxiliaryMap);
        /// <summary>
        /// Drops the tracked data the command holds.
        /// </summary>
        void ClearData();
    }
}
