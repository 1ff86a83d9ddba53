using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Contains the results of revolving points.
    ///</summary>
    public class RevolvePointsCommandResult : CommandResult
    {
        ///<summary>
        ///Returns the curves created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignCurve> CreatedCurves { get; private set; }

        /// <summary>
        /// CreatedCurves stays null when info is null.
        /// </summary>
        internal RevolvePointsCommandResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedCurves = this.GetCreated<IDesignCurve>();
            }
        }
    }
}
