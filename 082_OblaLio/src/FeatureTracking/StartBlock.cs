using System.Runtime.Serialization;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The block that heads a feature track; it keeps the file the model was opened from.
    /// </summary>
    [DataContract]
    public class StartBlock : ScriptBlock, IStartBlock
    {
        public StartBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        [DataMember]
        public string ModelFileName { get; set; }

        public string BlockFileName => ModelFileName;

        public void SetFileName(string fileName, IFeatureTrackBlockContext context)
        {
            ModelFileName = fileName;
        }

        public void Initialize(string fileName, IFeatureTrackBlockContext context)
        {
            ModelFileName = fileName;
        }
    }
}
