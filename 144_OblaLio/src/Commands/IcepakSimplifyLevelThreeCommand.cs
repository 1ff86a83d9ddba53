using System.Collections.Generic;
using System.Linq;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Icepak simplify, level three: each body is kept as faceted CAD, its Icepak geometry set to
    /// the tet mesh of the facet quality (1 very coarse, 2 coarse, 3 normal, 4 fine, 5 very fine).
    /// A body that is not an Icepak body yet becomes an Icepak CAD object.
    /// </summary>
    public sealed class IcepakSimplifyLevelThreeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly int facetQuality;

        public IcepakSimplifyLevelThreeCommand(IInteractionWindow window, ICollection<INominalBody> bodies, int facetQuality)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.facetQuality = facetQuality;
        }

        public string Name
        {
            get { return Resources.IcepakSimplifyLevelThreeCommand; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IcepakGeometryType geometryType = GetGeometryType(facetQuality);
            foreach (INominalBody body in bodies.Where(b => b != null && !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList())
            {
                IIcepakBodyAspect aspect;
                if (body.TryGetIcepakBodyAspect(out aspect))
                    aspect.Definition.GeometryType = geometryType;
                else
                    IcepakBodyAspect.Create(body, IcepakObjectType.IcepakCAD, geometryType);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The tet mesh kind of a facet quality, 1 (very coarse) to 5 (very fine); 3 outside that range.</summary>
        internal static IcepakGeometryType GetGeometryType(int facetQuality)
        {
            switch (facetQuality)
            {
                case 1:
                    return IcepakGeometryType.TetMeshVeryCoarse;
                case 2:
                    return IcepakGeometryType.TetMeshCoarse;
                case 4:
                    return IcepakGeometryType.TetMeshFine;
                case 5:
                    return IcepakGeometryType.TetMeshVeryFine;
                default:
                    return IcepakGeometryType.TetMesh;
            }
        }
    }
}
