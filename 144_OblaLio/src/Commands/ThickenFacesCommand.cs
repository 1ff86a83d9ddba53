using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Thickens faces by a distance into solids: a surface body whose faces are all picked is
    /// thickened itself; other faces are copied into a sheet that is thickened and merged with
    /// the bodies it meets as the extrude type says. The thickness goes along the faces' normals,
    /// or, with a direction the user picked, to the side of the faces that direction points to;
    /// both sides splits it evenly about the faces.
    /// </summary>
    public sealed class ThickenFacesCommand : ContextCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly double distance;
        private readonly Direction direction;
        private readonly bool isDirectionUserDefined;
        private readonly bool thickenBothSides;
        private readonly GeometryCommandOptions options;
        private readonly ExtrudeType extrudeType;
        private readonly PullResults results;
        private readonly bool doRBI;

        /// <summary>
        /// doRBI checks the thickened body for faces meeting faces far from them (the final
        /// apply); results, when given, receives the bodies made or changed.
        /// </summary>
        public ThickenFacesCommand(IRootContext context, ICollection<INominalFace> faces, double distance, Direction direction, bool isDirectionUserDefined,
            bool thickenBothSides, GeometryCommandOptions options, ExtrudeType extrudeType, PullResults results, bool doRBI)
            : base(context)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
            this.distance = distance;
            this.direction = direction;
            this.isDirectionUserDefined = isDirectionUserDefined;
            this.thickenBothSides = thickenBothSides;
            this.options = options;
            this.extrudeType = extrudeType;
            this.results = results ?? new PullResults();
            this.doRBI = doRBI;
        }

        /// <summary>The bodies made or changed, once the command has run.</summary>
        public PullResults Results
        {
            get { return results; }
        }

        public string Name
        {
            get { return "Thicken Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.LengthIsZero(distance))
                return;
            results.ExtrudeType = extrudeType;
            var changed = new List<INominalBody>();
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).GroupBy(f => f.Parent))
            {
                INominalBody master = group.Key;
                ICollection<IFace> modelerFaces = group.Select(f => f.ModelerFace).ToList();
                double thickness = GetThickness(modelerFaces.First(), TransformOcc.GetTransformFromMaster(faces.First(f => Occurrence.GetMaster(f).Parent == master)));

                ISolidBody body = master.Form.Body;
                if (!body.IsClosedBody && modelerFaces.Count == master.Faces.Count)
                {
                    if (!Thicken(body, thickness))
                        throw CommandException.Create(Name, master);
                    changed.Add(master);
                    continue;
                }

                ISolidBody sheet = ((ISolidBodyInternal)body).CopyFaces(modelerFaces, null);
                if (sheet == null || !Thicken(sheet, thickness))
                    throw CommandException.Create(Name, master);
                INominalBody thickened = NominalBody.Create(master.Parent, sheet);
                if (extrudeType != ExtrudeType.ForceIndependent && extrudeType != ExtrudeType.ForceNewSurface)
                    PullHelper.MergeNomBody(Context, thickened, extrudeType, null);
                changed.Add(thickened.IsDeleted ? master : thickened);
            }

            List<INominalBody> alive = changed.Where(b => !b.IsDeleted).Distinct().ToList();
            foreach (INominalBody body in alive)
                results.AddBody(body);
            if (options != null && options.Select)
                Context.Selection = alive.Cast<IEvaluation>().ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The signed thickness along the face's normal: with a picked direction, negative when
        /// the direction points against the normal (as the face stands in the world).
        /// </summary>
        private double GetThickness(IFace face, Matrix fromMaster)
        {
            if (!isDirectionUserDefined)
                return distance;
            Direction normal = fromMaster * FaceGeometry.Normal(face);
            return Vector.Dot(normal, direction) < 0 ? -distance : distance;
        }

        private bool Thicken(ISolidBody body, double thickness)
        {
            return ((IBodyWithFacesInternal)body).Thicken(thickness, thickenBothSides, null, new ModelerStatus(false), doRBI, true);
        }
    }
}
