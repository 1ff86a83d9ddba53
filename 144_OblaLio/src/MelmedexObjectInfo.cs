using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{   
    /// <summary>
    /// Provides an internal representation of nominal bodies for comparison
    /// Defines the '==' operator so that nominal bodies are compared by value
    /// </summary>
    internal partial class MelmedexObjectInfo
    {        
        private IUpdateState UpdateState { get; set; }
        private string Name { get; set; }
        private bool IsSuppressed { get; set; }

        /// <summary>
        /// This is used to get an instance specific updating ID
        /// </summary>
        private string InstanceSuffix { get; set; }

        public MelmedexObjectInfo(IPart part)
        {
            UpdateState = part.UpdateState;
            Name = CaptionHelper.GetName(part, true);
            IsSuppressed = GetSuppressionSate(part);
        }

        public MelmedexObjectInfo(IPart part, IComponent ownerComponent)

            : this(part)
        {
            // A null owner gives an empty suffix, so a top-level part and one whose owner caption
            // is empty compare alike.
            InstanceSuffix = (ownerComponent == null) ? string.Empty : CaptionHelper.GetName(ownerComponent, true);
        }

        public override int GetHashCode()
        {
            // The hash uses only UpdateState and Name, so objects that differ only in suppression
            // or instance suffix share a hash code while still comparing unequal.
            return UpdateState.GetHashCode() ^ Name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a MelmedexObjectInfo, null included, is never equal.
            return obj is MelmedexObjectInfo && this == (MelmedexObjectInfo)obj;
        }

        public static bool operator ==(MelmedexObjectInfo first, MelmedexObjectInfo second)
        {
            // Equal only when update state, name, suppression and instance suffix all match, so
            // the same part under two owner components is two distinct objects.
            if ((object)first == null || (object)second == null) return ReferenceEquals(first, second);
            return first.UpdateState == second.UpdateState &&
                   first.Name == second.Name &&
                   first.IsSuppressed == second.IsSuppressed &&
                   first.InstanceSuffix == second.InstanceSuffix;
        }

        public static bool operator !=(MelmedexObjectInfo first, MelmedexObjectInfo second)
        {
            return !(first == second);
        }

        private bool GetSuppressionSate(IEvaluation evaluation)
        {
            return SuppressAttributeHelper.IsSuppressed(evaluation);
        }
    }
}
