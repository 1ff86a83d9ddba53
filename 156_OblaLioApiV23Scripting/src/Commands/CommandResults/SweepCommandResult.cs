using System.Collections.Generic;


using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information a fter a sweep operation.
    ///</summary>
    public class SweepCommandResult : CommandResult
    {
        ///<summary>
        /// Returns a list of bodies created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignBody> CreatedBodies;

        ///<summary>
        /// Returns a list of faces created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<OblaLio.Api.V23.IDesignFace> CreatedFaces;

        /// <summary>
        /// These are public fields, not properties, so callers can overwrite them. Both stay null
        /// when info is null.
        /// </summary>
        internal SweepCommandResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedBodies = this.GetCreated<IDesignBody>();
                CreatedFaces = this.GetCreated<IDesignFace>();
            }
        }
    }
}
