using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extracts the volume that bodies enclose (the fluid inside a casing): for each seed face, the
    /// faces connected to it up to the cap edges are copied into a sheet, the cap faces and cap bodies
    /// are joined on, each remaining opening is capped and the whole is turned to face out of the
    /// volume. Each volume becomes a volume body that keeps what it was made from, so that
    /// RegenerateVolumeBodyCommand can make it again; with merge the volumes are made one body.
    /// Without createVolume nothing is made: the inside faces the volumes would be made of are given
    /// as preview graphics.
    /// </summary>
    public sealed class CreateVolumeExtractBodyCommand : WindowCommand, ICommand
    {
        /// <summary>The name of the command.</summary>
        public const string CommandName = "Volume Extract";

        private readonly ICollection<INominalFace> seedFaces;
        private readonly Point3D? seedPoint;
        private readonly ICollection<INominalFace> capFaces;
        private readonly ICollection<INominalEdge> capEdges;
        private readonly ICollection<INominalBody> capBodies;
        private readonly ICollection<INominalBody> extractedBodies;
        private readonly ICollection<INominalFace> statusFaces;
        private readonly bool merge;
        private readonly bool imprintCappingEdges;
        private readonly bool createShareTopology;
        private readonly bool select;
        private readonly bool createVolume;

        private readonly Dictionary<IEvaluation, IEvaluation> originalToMapped = new Dictionary<IEvaluation, IEvaluation>();
        private readonly Dictionary<INominalFace, INominalFace> mappedToOriginalFace = new Dictionary<INominalFace, INominalFace>();

        /// <summary>
        /// A volume for each seed face, bounded by the cap edges, closed by the cap faces (capFaces
        /// may be null). extractedBodies, when given, receives the volume bodies made; statusFaces,
        /// when given, the faces made to close the openings.
        /// </summary>
        public CreateVolumeExtractBodyCommand(IInteractionWindow window, ICollection<INominalFace> seedFaces, ICollection<INominalFace> capFaces,
            ICollection<INominalEdge> capEdges, ICollection<INominalBody> extractedBodies, ICollection<INominalFace> statusFaces,
            bool merge, bool imprintCappingEdges, bool createShareTopology)
            : this(window, seedFaces, null, capFaces, capEdges, null, extractedBodies, statusFaces, merge, imprintCappingEdges, createShareTopology, false, true)
        {
        }

        private CreateVolumeExtractBodyCommand(IInteractionWindow window, ICollection<INominalFace> seedFaces, Point3D? seedPoint,
            ICollection<INominalFace> capFaces, ICollection<INominalEdge> capEdges, ICollection<INominalBody> capBodies,
            ICollection<INominalBody> extractedBodies, ICollection<INominalFace> statusFaces,
            bool merge, bool imprintCappingEdges, bool createShareTopology, bool select, bool createVolume)
            : base(window)
        {
            this.seedFaces = (seedFaces ?? new List<INominalFace>()).Where(f => f != null).Distinct().ToList();
            this.seedPoint = seedPoint;
            this.capFaces = (capFaces ?? new List<INominalFace>()).Where(f => f != null).ToList();
            this.capEdges = (capEdges ?? new List<INominalEdge>()).Where(e => e != null).ToList();
            this.capBodies = (capBodies ?? new List<INominalBody>()).Where(b => b != null).ToList();
            this.extractedBodies = extractedBodies;
            this.statusFaces = statusFaces;
            this.merge = merge;
            this.imprintCappingEdges = imprintCappingEdges;
            this.createShareTopology = createShareTopology;
            this.select = select;
            this.createVolume = createVolume;
            ResultVolumeBodies = new List<INominalVolumeBody>();
            ResultInvolvedBodies = new List<IEvaluation>();
        }

        /// <summary>
        /// The command for a selection: the primary selection holds the cap edges, cap faces and
        /// cap bodies, the secondary selection the seed faces (a seed face's picked point, or
        /// seedPoint, is kept as the seed point). success tells whether the selection holds a seed
        /// and something to extract from; when it does not the command is null. With select the
        /// volume bodies are selected afterwards; without createVolume the command only previews.
        /// info is the script's command info, recorded by the initializer that runs the command.
        /// </summary>
        public static CreateVolumeExtractBodyCommand Create(IInteractionWindow window, ICollection<SelectionPoint> selection, ICollection<SelectionPoint> secondarySelection,
            bool mergeCreatedVolume, bool imprintCappingEdges, bool createShareTopology, bool select, bool createVolume, out bool success,
            Point3D? seedPoint, ICommandInfo info)
        {
            selection = selection ?? new List<SelectionPoint>();
            secondarySelection = secondarySelection ?? new List<SelectionPoint>();

            var capEdges = SelectionPoint.WalkEvaluations<INominalEdge>(selection).Distinct().ToList();
            var capFaces = SelectionPoint.WalkEvaluations<INominalFace>(selection).Distinct().ToList();
            var capBodies = SelectionPoint.WalkEvaluations<INominalBody>(selection).Distinct().ToList();
            var seedFaces = SelectionPoint.WalkEvaluations<INominalFace>(secondarySelection).Distinct().ToList();
            if (!seedPoint.HasValue)
            {
                foreach (SelectionPoint point in secondarySelection)
                {
                    if (point.Target is INominalFace && point.RefinedPoint.HasValue)
                    {
                        seedPoint = point.RefinedPoint;
                        break;
                    }
                }
            }

            success = (seedFaces.Count > 0 || seedPoint.HasValue) && (capEdges.Count > 0 || capFaces.Count > 0 || capBodies.Count > 0);
            if (!success)
                return null;
            return new CreateVolumeExtractBodyCommand(window, seedFaces, seedPoint, capFaces, capEdges, capBodies, null, null,
                mergeCreatedVolume, imprintCappingEdges, createShareTopology, select, createVolume);
        }

        /// <summary>
        /// The initializer that records and runs the command for a selection (the arguments as for
        /// Create).
        /// </summary>
        public static CreateVolumeExtractBodyCommandInitializer CreateInitializer(IInteractionWindow window, ICollection<SelectionPoint> selection,
            ICollection<SelectionPoint> secondarySelection, bool mergeCreatedVolume, bool imprintCappingEdges, bool createShareTopology, bool select,
            bool createVolume, out bool success, Point3D? seedPoint, ICommandInfo info)
        {
            selection = selection ?? new List<SelectionPoint>();
            secondarySelection = secondarySelection ?? new List<SelectionPoint>();
            bool hasSeed = secondarySelection.Any(p => p.Target is INominalFace) || seedPoint.HasValue;
            success = hasSeed && selection.Count > 0;
            return new CreateVolumeExtractBodyCommandInitializer(window, selection, secondarySelection, mergeCreatedVolume, imprintCappingEdges,
                createShareTopology, select, createVolume, seedPoint, info);
        }

        /// <summary>The volume body made (the first, when several were made), once the command has run.</summary>
        public INominalVolumeBody ResultVolumeBody
        {
            get { return ResultVolumeBodies.FirstOrDefault(); }
        }

        /// <summary>The volume bodies made, once the command has run.</summary>
        public ICollection<INominalVolumeBody> ResultVolumeBodies { get; private set; }

        /// <summary>
        /// The bodies the volumes were extracted from, the cap bodies and the volume bodies made,
        /// once the command has run.
        /// </summary>
        public ICollection<IEvaluation> ResultInvolvedBodies { get; private set; }

        /// <summary>The preview of the inside faces, when the command previews; else null.</summary>
        public VolumeExtractBodyGraphics VolumeExtractGraphics { get; private set; }

        /// <summary>The preview of inside facets of meshes; volumes are extracted from bodies, so null.</summary>
        public VolumeExtractMeshGraphics VolumeExtractMeshGraphics { get; private set; }

        public string Name
        {
            get { return CommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<INominalBody> contributing = GetContributingBodies();
            var seeds = new List<INominalFace>(seedFaces);
            if (seeds.Count == 0 && seedPoint.HasValue)
            {
                INominalFace nearest = NearestFace(contributing, seedPoint.Value);
                if (nearest != null)
                    seeds.Add(nearest);
            }
            if (seeds.Count == 0)
                throw CommandException.Create(Name);

            foreach (INominalBody body in contributing.Concat(capBodies))
                ResultInvolvedBodies.AddUnique(body);

            if (!createVolume)
            {
                VolumeExtractGraphics = CreatePreview(seeds);
                return;
            }

            IPart parent = Occurrence.GetMaster(seeds[0]).Parent.Parent;
            var made = new List<INominalVolumeBody>();
            var madeBodies = new List<ISolidBody>();
            var trackers = new List<CopyTracker>();
            foreach (INominalFace seed in seeds)
            {
                var tracker = new CopyTracker();
                ISolidBody body = Extract(seed, tracker);
                if (body == null)
                    continue;
                madeBodies.Add(body);
                trackers.Add(tracker);
            }
            if (madeBodies.Count == 0)
                throw CommandException.Create(Name, seeds[0]);

            if (merge && madeBodies.Count > 1)
            {
                var options = new MergeBodiesOptions { AllowDisjoint = true, AllowNonManifold = true };
                if (madeBodies[0].Merge(madeBodies.Skip(1).ToList(), options))
                    madeBodies.RemoveRange(1, madeBodies.Count - 1);
            }

            for (int i = 0; i < madeBodies.Count; i++)
            {
                INominalFace seed = seeds[System.Math.Min(i, seeds.Count - 1)];
                INominalVolumeBody volume = NominalVolumeBody.Create(parent, capEdges, capFaces, capBodies, contributing, seed,
                    seedPoint, merge, imprintCappingEdges, createShareTopology, madeBodies[i]);
                SetAssociations(volume, madeBodies.Count == 1 ? trackers : new List<CopyTracker> { trackers[i] });
                made.Add(volume);
            }

            if (statusFaces != null)
            {
                foreach (INominalVolumeBody volume in made)
                    statusFaces.AddRange(volume.Faces.Where(f => !IsMappedFace(volume, f)));
            }
            if (createShareTopology)
                parent.ShareTopology = ShareTopologyType.Share;
            if (extractedBodies != null)
                extractedBodies.AddRange(made.Cast<INominalBody>());
            if (select)
                ((IHasSelection)Window.RootContext).Selection = made.Cast<IEvaluation>().ToList();

            ResultVolumeBodies = made;
            foreach (INominalVolumeBody volume in made)
                ResultInvolvedBodies.AddUnique(volume);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// One body made of copies of the bodies the volume is extracted from, in the part of the
        /// first of them, merged where the modeler can merge them; the copies it cannot merge are
        /// unmergedBodies (null when all merged). The faces and edges of the originals are mapped
        /// to those of the copies (TryGetMappedEntityFromOriginal). Null when there is no body.
        /// </summary>
        public INominalBody GetMergedNomBody(out ICollection<INominalBody> unmergedBodies)
        {
            unmergedBodies = null;
            originalToMapped.Clear();
            mappedToOriginalFace.Clear();

            List<INominalBody> sources = GetContributingBodies().Concat(capBodies).Distinct().ToList();
            if (sources.Count == 0)
                return null;

            var copies = new List<ISolidBody>();
            var trackers = new List<CopyTracker>();
            foreach (INominalBody source in sources)
            {
                var tracker = new CopyTracker();
                ISolidBody copy = Occurrence.GetMaster(source).Form.Body.Copy(tracker);
                if (source is IOccurrence)
                    copy.Transform(TransformOcc.GetTransformFromMaster(source));
                copies.Add(copy);
                trackers.Add(tracker);
            }

            var unmerged = new List<ISolidBody>();
            if (copies.Count > 1)
            {
                var options = new MergeBodiesOptions { AllowDisjoint = true, AllowNonManifold = true, AllowPartialSuccess = true };
                if (!copies[0].Merge(copies.Skip(1).ToList(), options))
                    unmerged.AddRange(copies.Skip(1));
                else
                    unmerged.AddRange(copies.Skip(1).Where(c => !c.IsDeleted && c.Faces.Count > 0));
            }

            IPart parent = Occurrence.GetMaster(sources[0]).Parent;
            INominalBody merged = NominalBody.Create(parent, copies[0]);
            var unmergedNomBodies = new Dictionary<ISolidBody, INominalBody>();
            foreach (ISolidBody copy in unmerged)
                unmergedNomBodies[copy] = NominalBody.Create(parent, copy);

            for (int i = 0; i < sources.Count; i++)
            {
                INominalBody source = sources[i];
                CopyTracker tracker = trackers[i];
                INominalBody target = i > 0 && unmergedNomBodies.TryGetValue(copies[i], out INominalBody own) ? own : merged;
                foreach (INominalFace face in source.Faces)
                {
                    if (tracker.TryGetNewFace(Occurrence.GetMaster(face).ModelerFace, out IFace newFace) && !newFace.IsDeleted && newFace.Body == target.Form.Body)
                    {
                        INominalFace mapped = target.GetNominalFace(newFace);
                        originalToMapped[face] = mapped;
                        mappedToOriginalFace[mapped] = face;
                    }
                }
                foreach (INominalEdge edge in source.Edges)
                {
                    if (tracker.TryGetNewEdge(Occurrence.GetMaster(edge).ModelerEdge, out IEdge newEdge) && !newEdge.IsDeleted && newEdge.Body == target.Form.Body)
                        originalToMapped[edge] = target.GetNominalEdge(newEdge);
                }
            }

            if (unmergedNomBodies.Count > 0)
                unmergedBodies = unmergedNomBodies.Values.ToList();
            return merged;
        }

        /// <summary>
        /// The face or edge of the merged body (GetMergedNomBody) that the original face or edge
        /// was copied to.
        /// </summary>
        public bool TryGetMappedEntityFromOriginal(IEvaluation original, out IEvaluation mapped)
        {
            mapped = null;
            return original != null && originalToMapped.TryGetValue(original, out mapped) && mapped != null;
        }

        /// <summary>
        /// The original face that a face of the merged body (GetMergedNomBody) was copied from.
        /// </summary>
        public bool TryGetOriginalFaceFromMappedFace(INominalFace mappedFace, out INominalFace originalFace)
        {
            originalFace = null;
            return mappedFace != null && mappedToOriginalFace.TryGetValue(mappedFace, out originalFace);
        }

        /// <summary>
        /// The bodies the volume is extracted from: those of the seed faces, cap edges and cap faces.
        /// </summary>
        private ICollection<INominalBody> GetContributingBodies()
        {
            var bodies = new List<INominalBody>();
            foreach (INominalFace face in seedFaces.Concat(capFaces))
                bodies.AddUnique(face.Parent);
            foreach (INominalEdge edge in capEdges)
                bodies.AddUnique(edge.Parent);
            return bodies;
        }

        /// <summary>
        /// The faces connected to the seed face up to the cap edges, with the cap faces: the faces the
        /// volume is bounded by, in master space.
        /// </summary>
        private ICollection<IFace> GetInsideFaces(INominalFace seed)
        {
            INominalFace masterSeed = Occurrence.GetMaster(seed);
            var splitEdges = capEdges.Select(e => Occurrence.GetMaster(e).ModelerEdge).ToList();
            var faces = CombineHelper.FindConnectedFacesWithSplitEdges(masterSeed.ModelerFace, splitEdges);
            foreach (INominalFace capFace in capFaces)
                faces.Add(Occurrence.GetMaster(capFace).ModelerFace);
            return faces;
        }

        /// <summary>
        /// The volume of one seed face, placed where the seed face stands; null when the modeler
        /// makes nothing of it. tracker maps the seed body's faces and edges to the volume's.
        /// </summary>
        private ISolidBody Extract(INominalFace seed, CopyTracker tracker)
        {
            ISolidBody sourceBody = Occurrence.GetMaster(seed).Parent.Form.Body;
            ICollection<IFace> faces = GetInsideFaces(seed);

            ISolidBody body = sourceBody.CopyFaces(faces.Where(f => f.Body == sourceBody).ToList(), tracker);
            if (body == null)
                return null;

            var tools = capBodies.Select(b => Occurrence.GetMaster(b).Form.Body.Copy()).ToList();
            foreach (var otherBodyFaces in faces.Where(f => f.Body != sourceBody).GroupBy(f => f.Body).ToList())
                tools.Add(((ISolidBody)otherBodyFaces.Key).CopyFaces(otherBodyFaces.ToList()));
            if (tools.Count > 0)
                CombineHelper.StitchBodies(body, tools, Accuracy.LengthAccuracy * 10, null);

            foreach (IList<IEdge> loop in body.GetLaminarEdgeChains().ToList())
                body.CapOpening(loop, null, false, null);
            body.Reverse();

            if (seed is IOccurrence)
                body.Transform(TransformOcc.GetTransformFromMaster(seed));
            return body;
        }

        /// <summary>
        /// Links the faces and edges of the bodies extracted from to those of the volume body that
        /// were copied from them.
        /// </summary>
        private void SetAssociations(INominalVolumeBody volume, ICollection<CopyTracker> trackers)
        {
            var faceMap = new MultiValueDictionary<INominalFace, INominalFace>();
            var edgeMap = new MultiValueDictionary<INominalEdge, INominalEdge>();
            ISolidBody volumeBody = volume.Form.Body;
            foreach (INominalBody source in GetContributingBodies())
            {
                foreach (INominalFace face in source.Faces)
                {
                    IFace modelerFace = Occurrence.GetMaster(face).ModelerFace;
                    foreach (CopyTracker tracker in trackers)
                    {
                        if (tracker.TryGetNewFace(modelerFace, out IFace newFace) && !newFace.IsDeleted && newFace.Body == volumeBody)
                            faceMap.Add(face, volume.GetNominalFace(newFace));
                    }
                }
                foreach (INominalEdge edge in source.Edges)
                {
                    IEdge modelerEdge = Occurrence.GetMaster(edge).ModelerEdge;
                    foreach (CopyTracker tracker in trackers)
                    {
                        if (tracker.TryGetNewEdge(modelerEdge, out IEdge newEdge) && !newEdge.IsDeleted && newEdge.Body == volumeBody)
                            edgeMap.Add(edge, volume.GetNominalEdge(newEdge));
                    }
                }
            }
            volume.SetFaceEdgeAssociations(faceMap, edgeMap);
        }

        /// <summary>Whether a face of the volume was copied from a face of the bodies extracted from.</summary>
        private static bool IsMappedFace(INominalVolumeBody volume, INominalFace face)
        {
            return volume.GetOriginalFaces().Any(original => volume.GetVolumeFaces(original).Contains(face));
        }

        /// <summary>
        /// The preview: the inside faces of every seed, as displayed, each placed where its body
        /// stands; null when none of them is displayed.
        /// </summary>
        private VolumeExtractBodyGraphics CreatePreview(ICollection<INominalFace> seeds)
        {
            var faceInfos = new List<Pair<FaceInfo, Matrix>>();
            foreach (INominalFace seed in seeds)
            {
                Matrix transform = seed is IOccurrence ? TransformOcc.GetTransformFromMaster(seed) : null;
                foreach (IGrouping<IBody, IFace> bodyFaces in GetInsideFaces(seed).GroupBy(f => f.Body))
                {
                    INominalBody master = Occurrence.GetMaster(seed).Parent;
                    if (bodyFaces.Key != master.Form.Body)
                        continue;
                    IBodyDisplay display = GraphicsSceneContext.GetBodyDisplay(master);
                    if (display == null)
                        continue;
                    foreach (IFace face in bodyFaces)
                    {
                        if (display.PerFaceInfo.TryGetValue(face, out IFaceInfo faceInfo))
                            faceInfos.Add(new Pair<FaceInfo, Matrix>((FaceInfo)faceInfo, transform));
                    }
                }
            }
            return faceInfos.Count == 0 ? null : VolumeExtractBodyGraphics.Create(faceInfos.ToArray());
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
