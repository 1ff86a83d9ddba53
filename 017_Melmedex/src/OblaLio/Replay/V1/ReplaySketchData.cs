/*
 * Declares the V1 sketch item, a group built from a sketch block view model that stores one extra
 * string.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Scripting;
using OblaLio.ViewModels.Script.ReplayData;
using OblaLio.ViewModels.Script;
using RalvoLio.ViewModels.Script;

namespace OblaLio.Replay.V1
{
    [DataContract]
    class ReplaySketchData : ReplayGroupData
    {
        /// <summary>
        /// Keeps the stored value on load; the constructor's default reaches only instances built
        /// in code.
        /// </summary>
        [DataMember]
        string _preScript;

        public ReplaySketchData(Melmedex.HistoryTracking.ViewModels.IFeatureTrackSketchBlockViewModel model)
            : base(model)
        {
            _preScript = "pass";
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager,
            ref int? blockId)
        {
            return null;
        }
    }
}
