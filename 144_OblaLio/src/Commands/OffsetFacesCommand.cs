using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Offsets faces by a distance, as the pull tool does: on their bodies, keeping the face
    /// relationships the offset mode says; with a copy the offset is pulled out of the faces as
    /// new material (the faces stay) and merged as the extrude type says. The pull tool applies it
    /// again at each drag step and lastly with repair of body intersections (doRBI).
    /// </summary>
    public sealed class OffsetFacesCommand : WindowCommand, ICommand
    {
        private readonly double distance;
        private readonly Direction? direction;
        private readonly OffsetMode mode;
        private readonly ICollection<INominalFace> faces;
        private readonly bool copyFaces;
        private readonly ExtrudeType extrudeType;

        /// <summary>Whether the offset repairs the body intersections it makes (the final apply).</summary>
        public bool doRBI;

        /// <summary>
        /// direction is the direction of the handle dragged (null from a script); the faces move
        /// by the distance along their normals.
        /// </summary>
        public OffsetFacesCommand(IInteractionWindow window, double distance, Direction? direction, OffsetMode mode, ICollection<INominalFace> faces,
            bool copyFaces, ExtrudeType extrudeType)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.distance = distance;
            this.direction = direction;
            this.mode = mode;
            this.faces = faces;
            this.copyFaces = copyFaces;
            this.extrudeType = extrudeType;
            this.doRBI = !IncubatorOptions.PullWithoutRBI;
        }

        /// <summary>Offsets one face.</summary>
        public OffsetFacesCommand(IInteractionWindow window, double distance, OffsetMode mode, INominalFace face, bool copyFaces, ExtrudeType extrudeType)
            : this(window, distance, null, mode, new List<INominalFace> { face }, copyFaces, extrudeType)
        {
        }

        /// <summary>The distance the faces are offset by.</summary>
        public double Distance
        {
            get { return distance; }
        }

        /// <summary>The direction of the handle dragged, or null.</summary>
        public Direction? Direction
        {
            get { return direction; }
        }

        /// <summary>The bodies the offset made or changed, once it has run.</summary>
        public PullResults Results { get; private set; }

        public string Name
        {
            get { return "Offset Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Results = new PullResults();
            ModificationOptions modification = ((IInteractionContext)Window.RootContext).ModificationOptions;
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).GroupBy(f => f.Parent))
            {
                List<INominalFace> bodyFaces = group.ToList();
                if (copyFaces)
                {
                    Results.ExtrudeType = extrudeType;
                    if (!PullHelper.OffsetFacesByExtruding(bodyFaces, new List<INominalEdge>(), distance, Results))
                        throw CommandException.Create(Name, group.Key);
                    continue;
                }

                ICollection<INominalBody> additionalBodies;
                var offsets = bodyFaces.Select(f => new KeyValuePair<INominalFace, double>(f, distance)).ToList();
                ModificationResult result = FaceRelationship.OffsetFaces(group.Key, mode, modification.MaintainMirrorRelationships, doRBI, offsets, out additionalBodies);
                Session.Current.StatusQueue.ReportStatus(result);
                if (!result.Success)
                    throw CommandException.Create(Name, group.Key);
                foreach (INominalFace face in bodyFaces.Where(f => !f.IsDeleted))
                    Results.AddFace(group.Key, face.ModelerFace);
                foreach (INominalBody body in additionalBodies)
                    Results.AddBody(body);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
