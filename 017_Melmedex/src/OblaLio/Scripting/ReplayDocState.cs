using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
    /// <summary>
    /// The start state the feature track manager takes from the active window once the document is complete: its
    /// section plane, its section mode and the part being edited. Stored with the start block's replay data.
    /// </summary>
    [DataContract]
    public class ReplayDocState : IReplayState
    {
        public ReplayDocState(IPlane plane, SectionMode sectionMode, IMoniker<IPart> part)
        {
            Plane = plane;
            SectionMode = sectionMode;
            Part = part;
        }

        [DataMember]
        public IPlane Plane { get; private set; }

        [DataMember]
        public SectionMode SectionMode { get; private set; }

        [DataMember]
        public IMoniker<IPart> Part { get; private set; }
    }
}
