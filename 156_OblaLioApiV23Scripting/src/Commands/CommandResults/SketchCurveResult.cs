using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;

using OblaLio.Geometry;
using OblaLio.Sketch;
using ScriptFoundation;
using System.Xml.Serialization;
using ScriptFoundation.Source;
using OblaLio.Scripting;
using OblaLio;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the create sketch curve command.
    ///</summary>
    public class SketchCurveResult : CommandResult
    {
        ///<summary>
        ///Returns the sketch curve object created by the operation.
        ///</summary>
        [ScriptIntellisenseUsage(UsageFilter.Output)]
        public System.Collections.Generic.ICollection<IWireCurve> CreatedCurve { get; private set; }
        ///<summary>
        ///Returns the resulting list of sketch curve objects.
        ///</summary>
        public System.Collections.Generic.ICollection<IWireCurve> CreatedCurves { get; private set; }

        /// <summary>
        /// Builds its own command info from the sketch curves. A null subject leaves both
        /// properties null.
        /// </summary>
        public SketchCurveResult(bool success, System.Collections.Generic.ICollection<ISketchCurve> subject = null) : base(success)
        {
            if(subject != null)
            {
                // _info must be filled before GetCreated runs, since the constructor passes no
                // info to the base.
                _info = new OblaLio.Commands.ScriptObject.V1.TempCommandInfo();
                // The given curves become the first list passed to Update. The two empty lists and
                // the null are passed alongside them.
                _info.Update(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<IEvaluation>(subject)), new System.Collections.Generic.List<IEvaluation>(),
                    new System.Collections.Generic.List<IEvaluation>(), null);

                // Both properties share one collection instance, so any change through one shows
                // in the other.
                CreatedCurves = CreatedCurve = this.GetCreated<IWireCurve>();
            }
        }
    }
}
