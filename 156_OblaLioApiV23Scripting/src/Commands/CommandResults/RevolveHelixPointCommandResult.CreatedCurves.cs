using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Contains the results of the revolve helix point operation.
    ///</summary>
    public class RevolveHelixPointCommandResult : CommandResult
    {
        ///<summary>
        ///Returns the curves created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignCurve> CreatedCurves { get; private set; }

        /// <summary>
        /// CreatedCurves stays null when info is null. Otherwise it holds the created IDesignCurve
        /// objects.
        /// </summary>
        internal RevolveHelixPointCommandResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedCurves = this.GetCreated<IDesignCurve>();
            }
        }
    }
}
