/*
 * Declares the V1 record item under the explicit contract name ReplayRecordData, with one extra
 * stored flag.
 */
using System.Runtime.Serialization;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Scripting;
using OblaLio.ViewModels.Script.ReplayData;
using OblaLio.ViewModels.Script;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking.ViewModels;

namespace OblaLio.Replay.V1
{
    [DataContract(Name = "ReplayRecordData")]
    class ReplayRecordData : ReplayExecutableData
    {
        /// <summary>
        /// The true set in the constructor holds only for instances created in code. A loaded item
        /// takes the stored value, because the data contract serializer runs no constructor.
        /// </summary>
        [DataMember]
        bool _numericOnly;

        public ReplayRecordData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
            _numericOnly = true;
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager,
            ref int? blockId)
        {
            return null;
        }
    }
}
