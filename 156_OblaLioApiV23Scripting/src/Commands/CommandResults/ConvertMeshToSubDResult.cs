/*
 * Reports a mesh-to-SubD conversion as a command result that adds one body collection, set once in
 * the constructor.
 */
using System.Collections.Generic;


using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the converting mesh to subd.
    ///</summary>
    public class ConvertMeshToSubDResult : CommandResult
    {
        public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal ConvertMeshToSubDResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
        {
            // Set only here; the private setter keeps the collection fixed for callers after
            // construction.
            CreatedBodies = this.GetCreated<IDesignBody>();
        }
    }
}
