using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a volume body (the volume extracted from inside bodies) again from what it was
    /// extracted with: the faces around the seed face (or the face nearest the seed point), up to
    /// the cap edges, with the cap bodies joined on and the openings capped, turned to face out of
    /// the volume. The body keeps its identity; its contents are replaced.
    /// </summary>
    public sealed class RegenerateVolumeBodyCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// Why the volume is made again. GlueToBodyTransform makes it where the contributing body
        /// stands in the assembly (in context); every other kind makes it in the master space of the
        /// contributing body.
        /// </summary>
        public enum RegenerationType
        {
            /// <summary>Now, as asked from the API.</summary>
            UpdateNow,
            /// <summary>In context: following the contributing body's placement.</summary>
            GlueToBodyTransform,
            /// <summary>In the contributing body's master space.</summary>
            IgnoreBodyTransform,
            /// <summary>After parameters of the source bodies changed.</summary>
            Parameters,
            /// <summary>Made again from scratch.</summary>
            Rebuild,
            /// <summary>After the simulation cells' bounds changed.</summary>
            BoundingBoxOfCells,
        }

        /// <summary>The name of the command.</summary>
        public const string CommandName = "Regenerate Volume";

        private readonly INominalVolumeBody volumeBody;
        private readonly RegenerationType regenerationType;

        public RegenerateVolumeBodyCommand(IInteractionWindow window, INominalVolumeBody volumeBody, RegenerationType regenerationType)
            : base(window)
        {
            Argument.IsNotNull("volumeBody", volumeBody);
            this.volumeBody = volumeBody;
            this.regenerationType = regenerationType;
        }

        public string Name
        {
            get { return CommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            INominalVolumeBody master = Occurrence.GetMaster(volumeBody);
            ISolidBody newBody = Extract(master, regenerationType == RegenerationType.GlueToBodyTransform);
            if (newBody == null)
                throw CommandException.Create(Name, volumeBody);

            // A temporary definition under the same part supplies the new contents and is deleted
            // once they have moved into the volume body's definition.
            INominalBodyDef bodyDef = master.Definition;
            INominalBodyDef newBodyDef = NominalBodyDef.Create((IPartDef)((IDefinition)bodyDef).Parent, newBody, LabelOptions.Default);
            bodyDef.ReplaceContents(newBodyDef);
            ((IDefinition)newBodyDef).Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The volume: the seed's connected faces up to the cap edges copied into a sheet, the cap
        /// bodies stitched on, each remaining opening capped, and the whole turned inside out so
        /// it faces out of the volume. Null when there is no seed face.
        /// </summary>
        private static ISolidBody Extract(INominalVolumeBody volume, bool inContext)
        {
            INominalFace seed = volume.SeedFace;
            if (seed == null && volume.SeedPoint.HasValue)
                seed = NearestFace(volume.ContributingBodies, volume.SeedPoint.Value);
            if (seed == null)
                return null;

            INominalFace masterSeed = Occurrence.GetMaster(seed);
            ISolidBody sourceBody = masterSeed.Parent.Form.Body;
            var capEdges = volume.CapEdges.Where(e => e != null).Select(e => Occurrence.GetMaster(e).ModelerEdge).ToList();
            var faces = CombineHelper.FindConnectedFacesWithSplitEdges(masterSeed.ModelerFace, capEdges);
            foreach (INominalFace capFace in volume.CapFaces.Where(f => f != null))
                faces.Add(Occurrence.GetMaster(capFace).ModelerFace);

            ISolidBody body = sourceBody.CopyFaces(faces.Where(f => f.Body == sourceBody).ToList());
            if (body == null)
                return null;

            var capBodies = volume.CapBodies.Where(b => b != null).Select(b => Occurrence.GetMaster(b).Form.Body.Copy()).ToList();
            foreach (var otherBodyFaces in faces.Where(f => f.Body != sourceBody).GroupBy(f => f.Body).ToList())
                capBodies.Add(((ISolidBody)otherBodyFaces.Key).CopyFaces(otherBodyFaces.ToList()));
            if (capBodies.Count > 0)
                CombineHelper.StitchBodies(body, capBodies, Accuracy.LengthAccuracy * 10, null);

            foreach (IList<IEdge> loop in body.GetLaminarEdgeChains().ToList())
                body.CapOpening(loop, null, false, null);
            body.Reverse();

            if (inContext && seed is IOccurrence)
                body.Transform(TransformOcc.GetTransformFromMaster(seed));
            return body;
        }

        /// <summary>
        /// The face of the bodies that the point lies nearest to.
        /// </summary>
        private static INominalFace NearestFace(ICollection<INominalBody> bodies, Point3D point)
        {
            INominalFace nearest = null;
            double distance = double.MaxValue;
            foreach (INominalBody nomBody in bodies.Where(b => b != null))
            {
                INominalBody master = Occurrence.GetMaster(nomBody);
                ITopology topology;
                Point3D onBody = master.Form.Body.ProjectPoint(point, out topology);
                IFace face = topology as IFace ?? (topology as IEdge)?.Faces.FirstOrDefault();
                double d = (onBody - point).Magnitude;
                if (face != null && d < distance)
                {
                    distance = d;
                    nearest = master.GetNominalFace(face);
                }
            }
            return nearest;
        }
    }
}
