using System.Runtime.Serialization;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Names the script block of a feature track by the id of its block view (FeatureTrackBlockViewMoniker), found
    /// again through the block tracker of the track's context.
    /// </summary>
    [DataContract]
    public class FeatureTrackScriptMoniker : IFeatureTrackScriptMoniker
    {
        public FeatureTrackScriptMoniker(long id)
        {
            Id = id;
        }

        [DataMember]
        public long Id { get; private set; }

        public IBlockBase Resolve(IFeatureTrackBlockContext context)
        {
            context.BlockTracker.TryGetBlock(this, out IBlockBase block);
            return block;
        }

        public bool TryResolve(IFeatureTrackBlockContext context, out IFeatureTrackObject result)
        {
            bool found = context.BlockTracker.TryGetBlock(this, out IBlockBase block);
            result = block;
            return found;
        }

        public IFeatureTrackBlockViewMoniker GetBlockMoniker()
        {
            return new FeatureTrackBlockViewMoniker(Id);
        }

        public override bool Equals(object obj)
        {
            return obj is FeatureTrackScriptMoniker other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
