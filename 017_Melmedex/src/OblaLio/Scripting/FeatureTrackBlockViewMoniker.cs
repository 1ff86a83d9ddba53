using System.Runtime.Serialization;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Names a block view of a feature track by its id, so that links between blocks (parent, children, previous
    /// and next) are kept and stored as ids and found again through the block tracker of the track's context.
    /// -1 names the root.
    /// </summary>
    [DataContract]
    public class FeatureTrackBlockViewMoniker : IFeatureTrackBlockViewMoniker
    {
        public FeatureTrackBlockViewMoniker(long id)
        {
            Id = id;
        }

        [DataMember]
        public long Id { get; private set; }

        public IFeatureTrackBlockViewBase Resolve(IFeatureTrackBlockContext context)
        {
            context.BlockTracker.TryGetView(this, out IFeatureTrackBlockViewBase view);
            return view;
        }

        public bool TryResolve(IFeatureTrackBlockContext context, out IFeatureTrackObject result)
        {
            bool found = context.BlockTracker.TryGetView(this, out IFeatureTrackBlockViewBase view);
            result = view;
            return found;
        }

        /// <summary>
        /// The script (block) of a view has the view's id.
        /// </summary>
        public IFeatureTrackScriptMoniker GetScriptMoniker()
        {
            return new FeatureTrackScriptMoniker(Id);
        }

        public override bool Equals(object obj)
        {
            return obj is FeatureTrackBlockViewMoniker other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
