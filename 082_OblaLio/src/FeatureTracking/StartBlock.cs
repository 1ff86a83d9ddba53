using System.Runtime.Serialization;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The block that heads a feature track; it keeps the file the model was opened from.
    /// </summary>
    [DataContract]
    public class StartBlock : ScriptBlock
    {
        public StartBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        [DataMember]
        public string ModelFileName { get; set; }
    }
}
