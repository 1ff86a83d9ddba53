using System.Collections.Generic;



using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Returns information about the created sketch blend curve.
    /// </summary>
    public class SketchBlendCurveResult : CommandResult
    {
        ///<summary>
        ///Returns the blend curve object created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignCurve> createdCurve { get; private set; }

        /// <summary>
        /// createdCurve stays null when info is null. Despite the singular name, it holds every
        /// created IDesignCurve.
        /// </summary>
        public SketchBlendCurveResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                createdCurve = this.GetCreated<IDesignCurve>();
            }
        }
    }
}
