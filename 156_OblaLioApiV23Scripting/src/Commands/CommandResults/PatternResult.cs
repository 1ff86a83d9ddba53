using System.Collections.Generic;


using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of a pattern operation.
    ///</summary>
    public class PatternResult : CommandResult
    {
        ///<summary>
        /// Returns the list of parts, components, groups, and bodies created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDocObject> CreatedObjects { get; private set; }

        /// <summary>
        /// CreatedObjects stays null when info is null. Otherwise it holds every created
        /// IDocObject, without narrowing to one kind.
        /// </summary>
        internal PatternResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedObjects = this.GetCreated<IDocObject>();
            }
        }
    }
}
