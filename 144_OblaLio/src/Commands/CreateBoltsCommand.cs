using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Creates bolts through holes of the design.
    /// </summary>
    public static class CreateBoltsCommand
    {
        /// <summary>
        /// Creates the bolt through the hole faces from head to tail, in the root part of the
        /// context's design. Its head and tail sit on the given edge loops; a blind bolt ends in the
        /// material at the tail. The bolt's properties are held by a new bolt source part named
        /// boltSourceName. Returns the bolts created.
        /// </summary>
        public static ICollection<IBolt> CreateBolts(IDesignContext context, ICollection<INominalFace> faces, BoltPropertyPack boltProperties,
            Geometry.Point3D head, Geometry.Point3D tail, ICollection<INominalEdge> headEdgeLoop, ICollection<INominalEdge> tailEdgeLoop,
            bool isBlind, string name, string boltSourceName)
        {
            IPart parent = context.RootPart;
            IPart boltSource = Part.Create(parent.Parent, boltSourceName, PartType.Bolt);
            BoltProperties.Create(boltSource, boltProperties);

            IBolt bolt = Bolt.Create(parent, faces, head, tail, headEdgeLoop, tailEdgeLoop, isBlind, boltSource, name);
            return new List<IBolt> { bolt };
        }
    }
}
