/*
 * Represents a beam whose shape comes from an IBeamDef: the centerline is derived from the
 * definition's path source, and the cross-section comes from an internal part's BeamProfileAspect.
 * A solid body is built by copying the profile's section face, moving it from its profile frame to
 * a frame at the start of the path, and extruding it along the path. That frame is placed by the
 * anchor, the path reversal, the orientation and a derived Y direction. The path and body are
 * cached and rebuilt lazily; Update clears both, and most property setters call Update only when
 * the assignment changes the definition's UpdateState. Computing a section frame writes the chosen
 * Y direction back into the definition, so later frames reuse it, while the IGeometric and
 * ISegment queries all work on the path curve rather than the body.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System.Diagnostics;


namespace OblaLio
{
    public class Beam : Evaluation, IBeam, IGeometric
    {
        /// <summary>
        /// Refreshed on every Layer read; LayerHelper is given the previous value so it can return
        /// it or a replacement.
        /// </summary>
        private ILayer cachedLayer;
        /// <summary>
        /// Refreshed on every OverrideMaterial read through BodyMaterial.GetSuitableMaterial, which
        /// receives the previous value.
        /// </summary>
        private IMaterial material;

        /// <summary>
        /// Becomes true once the first-encounter event has been raised to a subscriber; because it
        /// is static, it covers every beam for the rest of the process.
        /// </summary>
        private static bool beamLogged = false; // for logging, ignore thread safety concerns

        /// <summary>
        /// Read only in CompleteBeamCreationHelper; with its value true, every Beam instance takes
        /// the first naming branch there, and the caption-based branches apply only to items that
        /// are not Beam.
        /// </summary>
        private static bool neufname = true;

        /// <summary>
        /// Instances come from a definition's GetEvaluation, as in Create, rather than from direct
        /// construction by callers.
        /// </summary>
        protected internal Beam(IEvalContext context, IBeamDef def)
            : base(context, def) { }

        /// <summary>
        /// Builds a new BeamDef under the parent's definition with the given path, then evaluates
        /// it in the parent's context. The parent must not be null; the path is passed on
        /// unchecked.
        /// </summary>
        public static IBeam Create(IPart parent, IDerivedTrimmedCurveGeometry path, bool iFromImport = false)
        {
            Argument.IsNotNull("parent", parent);

            ISegment _tmpSegment;
            BeamReferenceHelper.TryGetSegmentFromBeamPathSource(parent.Context, path, out _tmpSegment);

            var newBeamDef = new BeamDef(parent.Definition, path);

            if (iFromImport)
            {
                // With this flag and no stored YDir, GetDirY(Direction) falls back to
                // GetDirY2020R2 instead of using the projected or world-axis conventions.
                newBeamDef.SetYDirAsNotRestored();
            }

            var beam = newBeamDef.GetEvaluation(parent.Context);
            // Raises BeamFirstEncountered at most once per process, and only if a handler is
            // attached.
            LogBeamFirstEncountered();
            return beam;
        }

        /// <summary>
        /// Does nothing unless both beams are alive. A null SectionSource on the source is not
        /// copied, so the target keeps its own section. The assignments go through the target's
        /// setters, so each one that changes the definition's UpdateState triggers Update.
        /// </summary>
        public static void CopyBeamProperties(IBeam sourceBeam, IBeam targetBeam)
        {
            if (NominalHelper.IsAlive(targetBeam) && NominalHelper.IsAlive(sourceBeam))
            {
                if (sourceBeam.SectionSource != null)
                { targetBeam.SectionSource = sourceBeam.SectionSource; }
                targetBeam.SectionAnchor = sourceBeam.SectionAnchor;
                targetBeam.AnchorLocation = sourceBeam.AnchorLocation;
                targetBeam.IsPathReversed = sourceBeam.IsPathReversed;
                targetBeam.Orientation = sourceBeam.Orientation;
                targetBeam.IsRigid = sourceBeam.IsRigid;
                targetBeam.BeamType = sourceBeam.BeamType;
                // The YDir setter does no UpdateState check, so this assignment alone never calls
                // Update.
                targetBeam.YDir = sourceBeam.YDir;
                ICaption sourceCaption = CaptionHelper.GetCaption(sourceBeam);
                // The name is copied only when the source has a caption, and the caption's
                // mutability is copied with it.
                if (sourceCaption is object)
                { CaptionHelper.SetName(targetBeam, CaptionHelper.GetName(sourceCaption, true), sourceCaption.IsMutable, false); }
            }
        }

        /// <summary>
        /// Gives a moniker typed as IBeam relative to the caller's context; the Moniker property
        /// below uses the beam's own context.
        /// </summary>
        public IMoniker<IBeam> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBeam>(sourceContext);
        }

        public IMoniker<IBeam> Moniker
        {
            get { return this.GetMoniker<IBeam>(this.Context); }
        }

        /// <summary>
        /// Hides the base property with a typed view; the cast requires the base definition to
        /// implement IBeamDef.
        /// </summary>
        public new IBeamDef Definition
        {
            get
            {
                return (IBeamDef)base.Definition;
            }
        }

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method from builds without DEBUG. When
        /// the Beam debug key is set, it writes a traceback with a three-space indent.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugOnSectionSourceChanging(IPart oldSectionSource, IPart newSectionSource)
        {
            if (DebugKeys.ContainsKey(DebugKeys.GetDebugKeyName(typeof(Beam))))
            {
                DebugKeys.CheckWriteTraceback(DebugKeys.GetDebugKeyName(typeof(Beam)), "   ");
            }
        }

        /// <summary>
        /// Rotates the beam about its section Z so that its section Y matches the expected frame's
        /// Y. It returns early when both Y directions point the same way. Otherwise it measures the
        /// clockwise angle from the current Y to the expected Y, viewed along the section Z, and
        /// assigns that angle to Orientation, which fires the setter's update check.
        /// </summary>
        public static void AdjustOrientationTo(IBeam beam, IFrame expectedFrame)
        {
            IFrame beamSectionFrame = beam.SectionFrame;
            Direction dirY = beamSectionFrame.DirY;
            // Parallel but not opposite means the same direction; opposite directions fall through
            // and get a half-turn angle.
            if (dirY.IsParallelTo(expectedFrame.DirY) && !dirY.IsOppositeTo(expectedFrame.DirY))
                return;

            double angle;
            if (Vector.TryGetAngleClockwiseViewedInDir(beamSectionFrame.DirY, expectedFrame.DirY, beamSectionFrame.DirZ, out angle))
            {
                // A zero angle is skipped so that Orientation is not rewritten and no update is
                // triggered.
                if (!Accuracy.AngleIsZero(angle))
                {
                    beam.Orientation = angle;
                }
            }
        }

        /// <summary>
        /// Create a copy of an existing beam with a given transform
        /// </summary>
        /// <param name="beam"> The original beam with all imporatant properties </param>
        /// <param name="transform"> The transformation matrix to apply </param>
        /// <returns> A new IBeam created from the original </returns>
        public static IBeam CreateTransformedCopy(IBeam beam, Matrix transform)
        {
            ISegment segment;
            // Only beams whose path resolves to a sketch curve segment can be copied; for any
            // other path the copy returns null before anything is created.
            if (!BeamReferenceHelper.TryGetSegmentFromBeam(beam, out segment))
                return null;
            ISketchCurve segCurve = segment as ISketchCurve;
            if (segCurve == null)
                return null;

            IFrame origSectionFrame = beam.SectionFrame;

            // The original section frame is transformed now, because the new beam derives its own
            // section frame from its new path and that frame can differ from the transformed
            // original.
            IFrame transSectionFrame = origSectionFrame.CreateTransformedCopy(transform);

            // The cast requires the beam's definition to be a BeamDef; a clone result that is not
            // an IBeamDef ends the copy with null.
            var newBeamDef = ((BeamDef)beam.Definition).CloneAndAdd() as IBeamDef;
            if (newBeamDef == null)
                return null;

            // The transformed curve is wrapped in a new complete sketch curve that reuses the
            // original curve's creation info, and the segment built on it becomes the copy's path
            // source.
            var newTrimmedCurve = TrimmedCurve.Create(segCurve.TrimmedCurve, transform);
            var newSketchCurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(segCurve), newTrimmedCurve);
            var newSegment = CurveOfSegment.TryCreate(newSketchCurve, null);

            newBeamDef.PathSource = newSegment;

            // The copy is evaluated in the new sketch curve's context, not in the original beam's.
            IBeam newBeam = newSketchCurve.Context.GetEvaluation(newBeamDef) as IBeam;
            if (newBeam == null)
                return null;

            CaptionHelper.SetName(newBeam, CaptionHelper.GetName(beam, true), false, true);

            // Rotates the copy so that its section Y lines up with the transformed original frame.
            // For example, a rotated path can make GetDirY pick a different default Y, and this
            // step corrects that.
            AdjustOrientationTo(newBeam, transSectionFrame);

            return newBeam;
        }

        /// <summary>
        /// Adds SectionSource to the debug string only for live beams whose definition asks for it.
        /// An exception raised while reading it becomes text in the output, so formatting never
        /// throws.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat sf = base.StringFormat;
                try
                {
                    if (this.IsDeleted == false &&
                        ((BeamDef)Definition).DebugIncludeSectionSourceDataInToString &&
                        SectionSource != null)
                    {
                        sf.AddProperty("SectionSource", SectionSource);
                    }
                }
                catch (Exception e)
                {
                    sf.AddStatement(e.Message);
                }
                return sf;
            }
        }

        /// <summary>
        /// Called at the start of TryGetPath and TryGetBody, before the cached path or body is
        /// read.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Supplies the beam points used by GetChildren, GetCurvePoint and GetEndPoints; every call
        /// passes this beam in.
        /// </summary>
        private BeamPoint.BeamPointCache beamPoints;

        private CachedDataState cachedDataState;

        /// <summary>
        /// Built lazily by TryGetBody and owned by the beam; Update disposes it, so a body taken
        /// from TryGetBody should not be kept across changes.
        /// </summary>
        private ISolidBody cachedBody;

        /// <summary>
        /// Filled lazily by TryGetPath from PathSource and cleared by Update; a null result is not
        /// cached.
        /// </summary>
        private ITrimmedCurve cachedPath;

        /// <summary>
        /// Runs the base update, then drops both caches so that the next TryGetPath or TryGetBody
        /// rebuilds them from the current definition.
        /// </summary>
        public void Update()
        {
            base.Update();
            cachedBody?.Dispose();
            cachedBody = null;
            cachedPath = null;
        }

        /// <summary>
        /// When TChild is a supertype of IBeamPoint, the beam points are appended after the base
        /// children. The cast through object relies on reference-array covariance: an IBeamPoint[]
        /// can be viewed as a TChild[] when TChild is a reference type assignable from IBeamPoint.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            if (typeof(TChild).IsAssignableFrom(typeof(IBeamPoint)))
            {
                IBeamPoint[] beamPts = beamPoints.GetAllPoints(this);
                if (beamPts.Length != 0)
                {
                    return CompoundList<TChild>.Create(base.GetChildren<TChild>(), (TChild[])(object)beamPts);
                }
            }
            return base.GetChildren<TChild>();
        }

        /// <summary>
        /// Scans every beam point and returns the first one whose Point equals the given point
        /// under Point3D's == operator; returns null when none matches.
        /// </summary>
        public IBeamPoint GetCurvePoint(Point3D point)
        {
            foreach (IBeamPoint pt in beamPoints.GetAllPoints(this))
            {
                if (pt.Point == point)
                    return pt;
            }
            return null;
        }

        public IBeamPoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return beamPoints.GetCurvePoint(this, curveEval);
        }

        public ICollection<IBeamPoint> GetEndPoints()
        {
            return beamPoints.GetEndPoints(this);
        }

        /// <summary>
        /// CheckUpdate comes before the cache read so that a stale path is not returned. When
        /// derivation yields null, the cache stays empty and the next call derives again.
        /// </summary>
        public bool TryGetPath(out ITrimmedCurve path)
        {
            CheckUpdate();
            LogBeamFirstEncountered();
            if (cachedPath == null)
            {
                cachedPath = PathSource.GetDerivedGeometry(Context, false);
            }
            path = cachedPath;
            return path != null;
        }

        /// <summary>
        /// Passes straight through to the definition; there is no UpdateState comparison or Update
        /// call here.
        /// </summary>
        public IDerivedTrimmedCurveGeometry PathSource
        {
            get { return Definition.PathSource; }
            set { Definition.PathSource = value; }
        }

        /// <summary>
        /// Returns null when the definition holds an empty id or the id no longer resolves in the
        /// context's document; otherwise it returns the part evaluated in this beam's context.
        /// </summary>
        public IPart SectionSource
        {
            get
            {
                var context = this.Context;
                var sectionSource = Definition.SectionSource;
                if (sectionSource.IsEmpty)
                    return null;

                var def = sectionSource.Resolve(context.Document);
                return def?.GetEvaluation(context);
            }
            set
            {
                // A non-null section part must share this beam's context, be an internal part and
                // not be a root part; null is accepted and stores an empty id.
                if (value is object)
                {
                    if (value.Context != this.Context
                        ||
                        value.Type != PartType.Internal
                        || Part.IsRootPart(value))
                        throw new ArgumentException("Cross section part must be an internal part.");
                }

                // The UpdateState is compared before and after the assignment, and Update runs
                // only when the definition reports a change, so assigning an unchanged value keeps
                // the cached path and body.
                var origUpdateState = this.Definition.UpdateState;
                this.Definition.SectionSource = value is object ? new ObjectId<IPartDef>(value.Id) : ObjectId<IPartDef>.Empty;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }
        /// <summary>
        /// Chooses which point of the profile GetAnchorPoint returns and so where the section sits
        /// relative to the path.
        /// </summary>
        public SectionAnchor SectionAnchor
        {
            get { return Definition.SectionAnchor; }
            set
            {
                var origUpdateState = this.Definition.UpdateState;
                Definition.SectionAnchor = value;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }

        /// <summary>
        /// Read only when SectionAnchor is Location, as a U,V offset added to the profile frame
        /// origin.
        /// </summary>
        public ParamUV AnchorLocation
        {
            get { return Definition.AnchorLocation; }
            set
            {
                var origUpdateState = this.Definition.UpdateState;
                Definition.AnchorLocation = value;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }

        /// <summary>
        /// Fixed at false and independent of IsPathReversed.
        /// </summary>
        public bool IsReversed => false;

        /// <summary>
        /// When true, GetSectionFrame places the section at the path end and flips the tangent
        /// there.
        /// </summary>
        public bool IsPathReversed
        {
            get { return Definition.IsPathReversed; }
            set
            {
                var origUpdateState = this.Definition.UpdateState;
                Definition.IsPathReversed = value;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }

        public bool IsRigid
        {
            get { return Definition.IsRigid; }
            set
            {
                var origUpdateState = this.Definition.UpdateState;
                Definition.IsRigid = value;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }

        /// <summary>
        /// Also provides the fallback name returned by GetName when no name is set.
        /// </summary>
        public BeamType BeamType
        {
            get { return Definition.BeamType; }
            set
            {
                var origUpdateState = this.Definition.UpdateState;
                Definition.BeamType = value;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }

        /// <summary>
        /// Rotation of the section about the path tangent, applied to the derived Y in
        /// GetSectionFrame unless it is zero within tolerance.
        /// </summary>
        public double Orientation
        {
            get { return Definition.Orientation; }
            set
            {
                var origUpdateState = this.Definition.UpdateState;
                Definition.Orientation = value;
                var newUpdateState = this.Definition.UpdateState;
                if (newUpdateState != origUpdateState)
                    this.Update();
            }
        }

        /// <summary>
        /// Written by GetDirY each time a section frame is computed; this setter does no
        /// UpdateState check and never calls Update.
        /// </summary>
        public Direction? YDir
        {
            get { return Definition.YDir; }
            set
            { Definition.YDir = value; }
        }

        /// <summary>
        /// Compiled only into DEBUG builds and returns at once unless the "DebugBeam.CreateBody"
        /// key is set. The catch-all keeps the diagnostics from ever breaking body creation.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugOnCreateBody(
            IFace sectionFace, Point3D anchor, IFrame sourceFrame,
                ITrimmedCurve path, IFrame targetFrame, bool isPathReversed,
                double orientation, ISolidBody section)
        {
            try
            {
                if (!DebugKeys.ContainsKey("DebugBeam.CreateBody"))
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();
                string indent = "   ";
                sb.Append(ToString());
                sb.Append(", Creating solid body: ");
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("isPathReversed=");
                sb.Append(isPathReversed);
                sb.Append(", orientation=");
                sb.Append(orientation);
                sb.Append(", yDir=");
                sb.Append(YDir);
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("anchor=");
                sb.Append(anchor.ToString("G"));
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("sourceFrame=");
                sb.Append(sourceFrame);
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("path=");
                sb.Append(path);
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("sectionFace=");
                sb.Append(sectionFace);
                if (sectionFace != null)
                {
                    string moreIndent = "      ";
                    sb.Append(sectionFace.Surface);
                    foreach (IEdge edge in sectionFace.Edges)
                    {
                        sb.AppendLine();
                        sb.Append(moreIndent);
                        sb.Append(edge);
                        sb.Append(", StartPoint=");
                        sb.Append(edge.StartPoint.ToString());
                        sb.Append(", EndPoint=");
                        sb.Append(edge.EndPoint.ToString());
                        sb.Append(", ");
                        sb.Append(edge.Curve);
                    }
                }
                sb.AppendLine();
                sb.Append(indent);
                sb.Append("section=");
                sb.Append(section);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the single face into a new body through the owning body's internal interface; the
        /// caller owns the result and disposes it.
        /// </summary>
        private static ISolidBody CopyFace(IFace face)
        {
            return ((ISolidBodyInternal)face.Body).CopyFaces(CollectionHelper.Create(new IFace[] { face }), null);
        }

        /// <summary>
        /// Same extrusion as the parameterless CreateBody, but it uses a face and frame computed
        /// once by the caller. The frame is used exactly as passed, and the anchor only feeds the
        /// debug trace. Returns null when the face, the path or the target frame is missing.
        /// </summary>
        private ISolidBody CreateBody(BeamCreateBodyReference precomputedInfo)
        {
            IFace sectionFace = precomputedInfo.face;
            IFrame sourceFrame = precomputedInfo.frame;
            Point3D anchor = precomputedInfo.anchor;
            if (sectionFace == null) { return null; }

            ITrimmedCurve path;
            if (!TryGetPath(out path)) { return null; }
            IFrame targetFrame = GetSectionFrame(path, IsPathReversed, Orientation);
            if (targetFrame == null) { return null; }

            // The copied section is temporary and is disposed when the block ends; only the
            // extruded body is returned.
            using (ISolidBody section = CopyFace(sectionFace))
            {
                // Maps the section from its profile frame to the frame at the path start, so that
                // the profile lies across the path.
                section.Transform(Matrix.CreateTransformFromFrameToFrame(sourceFrame, targetFrame));

                var retBody = DefaultModeler
                    .Modeler
                    .CreateModel()
                    .ExtrudeSketch(CollectionHelper.Collection(path), section, null, true, 1e-8, true, null);

                DebugOnCreateBody(sectionFace, anchor, sourceFrame, path,
                    targetFrame, IsPathReversed, Orientation,
                    section);

                return retBody;
            }
        }

        /// <summary>
        /// Resolves the profile aspect and its section face, re-centres the profile frame on the
        /// anchor point, places the face at the path start and extrudes it along the path. Each
        /// missing piece (no section source, no face, no path or no target frame) makes it return
        /// null.
        /// </summary>
        private ISolidBody CreateBody()
        {
            BeamProfileAspect aspect = BeamProfileAspect;
            if (aspect is null)
                return null;

            IFrame sourceFrame;
            IFace sectionFace = aspect.GetSectionFace(out sourceFrame);
            if (sectionFace == null)
                return null;

            // Moving the frame origin to the anchor makes the anchor land on the path start; for
            // example, with Centroid the face's center of mass is placed on the path.
            sourceFrame = new Frame(GetAnchorPoint(aspect, sectionFace, sourceFrame), sourceFrame.DirX, sourceFrame.DirY);
            ITrimmedCurve path;
            if (!this.TryGetPath(out path))
                return null;

            IFrame targetFrame = GetSectionFrame(path, IsPathReversed, Orientation);
            if (targetFrame == null)
                return null;

            // The Partition.Body setting applies only inside this using block.
            using (new SetPartition(Partition.Body))
            {
                using (ISolidBody section = CopyFace(sectionFace))
                {
                    section.Transform(Matrix.CreateTransformFromFrameToFrame(sourceFrame, targetFrame));

                    var retBody = Modeler.DefaultModeler
                        .Modeler
                        .CreateModel()
                        .ExtrudeSketch(CollectionHelper.Collection(path), section, null, true, 1e-8, true, null);

                    DebugOnCreateBody(sectionFace, sourceFrame.Origin, sourceFrame, path, targetFrame, IsPathReversed, Orientation, section);
                    return retBody; 
                }
            }
        }

        /// <summary>
        /// Holds the section face, its frame and its anchor, read once from one beam and reused for
        /// every beam in a batch.
        /// </summary>
        struct BeamCreateBodyReference
        {
            public IFace face;
            public IFrame frame;
            public Point3D anchor;
        }
        /// <summary>
        /// Three passes over iBeams, so the sequence must be re-enumerable. The first names each
        /// beam. The second, under Partition.IP, derives and caches each path. The third, only when
        /// createBodies is set, reads the section data from the first beam and builds a body for
        /// each beam from it. An empty sequence returns after the first pass.
        /// </summary>
        public static void CompleteBeamCreationHelper(IPart profilePart, IEnumerable<IBeam> iBeams, string resourceName, bool createBodies)
        {
            int cntBeams = 0;
            // pass one: calls in the "part scope"
            //  - set names
            foreach (var iBeam in iBeams)
            {
                Beam beam = iBeam as Beam;
                // A Beam here needs a non-null resourceName, because Equals is called on it.
                if (neufname && beam != null)
                {
                    string oldName = beam.Name;
                    if (!resourceName.Equals(oldName))
                    {
                        beam.Name = resourceName;
                    }
                }
                else
                    if (LegacyBehavior.IsCurrent(1.238))
                {
                    string oldName = CaptionHelper.GetName(iBeam, true);
                    
                    if (!resourceName.Equals(oldName))
                    {
                        CaptionHelper.SetName(iBeam, resourceName, false, true);
                    }
                }
                else if (profilePart is object)
                {
                    string oldName = CaptionHelper.GetName(profilePart, true);

                    if (!string.IsNullOrEmpty(oldName))
                    {
                        CaptionHelper.SetName(iBeam, oldName, true, true);
                    }
                }

                ++cntBeams;
            }
            if (cntBeams == 0)
            {
                return;
            }
            {
                using (new SetPartition(Partition.IP))
                {
                    foreach (var iBeam in iBeams)
                    {
                        ITrimmedCurve path;
                        // Only the side effect matters here: each beam's path is derived and
                        // cached under the IP partition.
                        iBeam.TryGetPath(out path);
                    }
                }

                // pass two: make the body in the "sibling scope" of the beams
                if (!createBodies)
                {
                    return;
                }
                using (new SetPartition(Partition.Body))
                {
                    IBeam oneBeam = null;
                    // The earlier count check guarantees at least one member, so oneBeam is set
                    // here.
                    CollectionHelper.TryGetFirstMember<IBeam>(iBeams, out oneBeam);
                    if (oneBeam.SectionFace is object)
                    {
                        BeamCreateBodyReference bcbr;
                        bcbr = new BeamCreateBodyReference();
                        bcbr.face = oneBeam.SectionFace;
                        bcbr.frame = oneBeam.SectionFaceFrame;
                        bcbr.anchor = oneBeam.SectionFaceAnchor;
                        int cntBodies = 0;
                        foreach (var iBeam in iBeams)
                        {
                            // The cast requires every element to be a Beam, because CreateBody
                            // with precomputed data is private to this class.
                            var body = (iBeam as Beam).CreateBody(bcbr);
                            if (body != null)
                            {
                                ++cntBodies;
                            }
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Raised once by LogBeamFirstEncountered, with a null sender and empty arguments.
        /// </summary>
        public static event EventHandler BeamFirstEncountered;

        /// <summary>
        /// Without subscribers the flag stays false, so later calls try again; after one raise to a
        /// subscriber, it never fires again.
        /// </summary>
        internal static void LogBeamFirstEncountered()
        {
            if (beamLogged)
            {
                return;
            }
            if (BeamFirstEncountered != null)
            {
                BeamFirstEncountered(null, EventArgs.Empty);
                beamLogged = true;
            }
        }

        /// <summary>
        /// Null without a path; otherwise the frame at the path start, and computing it also writes
        /// YDir through GetDirY.
        /// </summary>
        public IFrame SectionFrame
        {
            get
            {
                ITrimmedCurve path;
                if (TryGetPath(out path))
                    return GetSectionFrame(path, IsPathReversed, Orientation);
                return null;
            }
        }

        /// <summary>
        /// Null without a section source; the frame that GetSectionFace also returns is discarded
        /// here.
        /// </summary>
        public IFace SectionFace
        {
            get
            {
                var aspect = BeamProfileAspect;
                if (aspect == null)
                    return null;
                IFrame sourceFrame;
                return aspect.GetSectionFace(out sourceFrame);
            }
        }

        /// <summary>
        /// The section face's frame in the profile's own coordinates, before any anchor shift or
        /// placement on the path.
        /// </summary>
        public IFrame SectionFaceFrame
        {
            get
            {
                var aspect = BeamProfileAspect;
                if (aspect == null)
                    return null;
                IFrame sourceFrame;
                aspect.GetSectionFace(out sourceFrame);
                return sourceFrame;
            }
        }

        /// <summary>
        /// Returns the section frame at the start of the path, using the default orientation as a rough guideline
        /// </summary>
        /// <param name="path"> The path of the beam </param>
        /// <param name="reversed"> Whether the path is reversed or not </param>
        /// <param name="orientation"> Rotation of the section about the path direction </param>
        public IFrame GetSectionFrame(ITrimmedCurve path, bool reversed, double orientation)
        {
            // Evaluates the path at proportion 1 when reversed and at 0 otherwise, so the frame
            // sits where traversal begins.
            ICurveEvaluation eval0 = path.EvalProportion(reversed ? 1 : 0);
            Direction dirZ = eval0.Tangent;
            // A zero tangent cannot define the section plane, so no frame is returned.
            if (dirZ.IsZero)
                return null;

            if (reversed)
                dirZ = -dirZ;
            Direction dirY = GetDirY(path, dirZ);
            if (!Accuracy.AngleIsZero(orientation))
                dirY = dirZ.RotateVector(dirY.UnitVector, orientation).Direction;

            // X = Y × Z, which gives the right-handed frame (X, Y, Z) with Z along the path.
            Direction dirX = Direction.Cross(dirY, dirZ);
            Frame frame = new Frame(eval0.Point, dirX, dirY);
            return frame;
        }

        /// <summary>
        /// Returns the section frame on the reference plane, using the default orientation as a rough guideline
        /// </summary>
        /// <param name="path"> The path of the beam </param>
        /// <param name="planeRef"> The reference plane </param>
        /// <param name="reversed"> Whether the path is reversed or not </param>
        /// <param name="orientation"> Rotation of the section about the path direction </param>
        public IFrame GetSectionFrame(ITrimmedCurve path, Plane planeRef, bool reversed, double orientation)
        {
            // Unlike the other overload, Z is the plane's normal and the origin is the plane's
            // origin, and this overload never returns null.
            Direction dirZ = planeRef.DirZ;
            if (reversed)
                dirZ = -dirZ;
            Direction dirY = GetDirY(path, dirZ);
            if (!Accuracy.AngleIsZero(orientation))
                dirY = dirZ.RotateVector(dirY.UnitVector, orientation).Direction;

            Direction dirX = Direction.Cross(dirY, dirZ);
            Frame frame = new Frame(planeRef.Origin, dirX, dirY);
            return frame;
        }

        /// <summary>
        /// For a planar path, Y is the plane normal, flipped so that its world Z component is not
        /// negative within tolerance; other paths use the convention in GetDirY(Direction). The
        /// stored YDir means later calls through that overload reuse this choice.
        /// </summary>
        private Direction GetDirY(ITrimmedCurve path, Direction dirZ)
        {
            Direction dirY;
            // first try to find a new Y from the curve
            IPlane plane;
            if (TrimmedCurve.IsPlanarTrimmedCurve(path, out plane))
            {
                dirY = plane.DirZ;
                if (Accuracy.LengthIsNegative(dirY.Z))
                    dirY = -dirY;
            }
            // otherwise use some convention
            else
                dirY = GetDirY(dirZ);

            // make sure yDir gets persisted
            YDir = dirY;

            return dirY;
        }

        /// <summary>
        /// Projects world Z onto the plane perpendicular to dirZ: dirZ × (worldZ × dirZ). For dirZ
        /// = X, worldZ × X = Y and X × Y = Z, so Y is world Z. For a vertical dirZ the cross
        /// product is zero and world Y is returned.
        /// </summary>
        internal static Direction GetDirY2020R2(Direction dirZ)
        {
            Direction dir = Direction.Cross(Direction.DirZ, dirZ);
            if (!dir.IsZero)
                return Direction.Cross(dirZ, dir);
            else
                return Direction.DirY;
        }

        /// <summary>
        /// Three tiers. With the legacy flag, or with no YDir after an import, the older projection
        /// is used. With a stored YDir that is not parallel to dirZ, that YDir is projected onto
        /// the section plane. Otherwise Y is built from world axes.
        /// </summary>
        private Direction GetDirY(Direction dirZ)
        {
            if (!Definition.YDir.HasValue && (Definition as BeamDef).YDirWasNotRestored ||
                LegacyBehavior.IsLegacy(1.337))
                return GetDirY2020R2(dirZ);

            if (Definition.YDir.HasValue)
            {
                if (!YDir.Value.IsParallelTo(dirZ))
                {
                    // Projection via two cross products: axis = Y × Z, then Z × axis. For example,
                    // YDir = (0,0,1) and dirZ = (1,0,0) give axis = (0,1,0) and a result of
                    // (0,0,1).
                    var axis = Direction.Cross(YDir.Value, dirZ);
                    var projectedDirY = Direction.Cross(dirZ, axis);
                    if (!projectedDirY.IsZero)
                        return projectedDirY;
                }
            }

            Direction dirX = Direction.DirX;   // choose
            // Example for dirZ = (1,0,0): dot is 0, so X × Z = (0,-1,0), whose dot with world X is
            // below 0.34, giving Z × X = (0,1,0). After the negation below this becomes (0,-1,0),
            // and Y = dirZ × X = (0,0,-1).
            if (dirZ != Direction.DirZ)
            {
                double dot = Vector.Dot(Direction.DirZ, dirZ);
                const double maxDot = 0.34;   // magic
                if (Math.Abs(dot) < maxDot)
                {
                    dirX = Direction.Cross(dirZ, Direction.DirZ);
                    if (Math.Abs(Vector.Dot(Direction.DirX, dirX)) < maxDot)
                        dirX = Direction.Cross(Direction.DirZ, dirZ);
                }
                else if (dot > 0)
                    dirX = Direction.Cross(dirZ, Direction.DirY);
                else
                    dirX = Direction.Cross(Direction.DirY, dirZ);
            }
            dirX = new Direction(-dirX.X, -dirX.Y, -dirX.Z); // for backward compatibility
            Direction dirY = Direction.DirY;   // choose
            // Y = Z × X completes a frame perpendicular to dirZ; world Y is kept only if X came
            // out zero.
            if (!dirX.IsZero)
                dirY = Direction.Cross(dirZ, dirX);
            return dirY;
        }

        /// <summary>
        /// Builds the body on first use and caches it until Update. A failed build is not cached,
        /// so each call retries it.
        /// </summary>
        public bool TryGetBody(out ISolidBody body)
        {
            CheckUpdate();
            if (cachedBody == null)
                cachedBody = CreateBody();

            body = cachedBody;
            return body is object;
        }

        /// <summary>
        /// Null when there is no section source; otherwise the aspect the profile part provides.
        /// </summary>
        public BeamProfileAspect BeamProfileAspect
        {
            get
            {
                IPart sectionPart = this.SectionSource;
                return sectionPart is null ? null : BeamProfileAspect.GetBeamProfileAspect(sectionPart);
            }
        }

        /// <summary>
        /// Reads the aspect without a null check, so the beam needs a section source before this
        /// property is used.
        /// </summary>
        public Point3D SectionFaceAnchor
        {
            get
            {
                var aspect = BeamProfileAspect;
                IFrame sourceFrame;
                var sectionFace = aspect.GetSectionFace(out sourceFrame);
                return GetAnchorPoint(aspect, sectionFace, sourceFrame);
            }
        }

        /// <summary>
        /// ShearCenter offsets the frame origin along the frame's X and Y by the profile's
        /// shear-center values. Location adds U and V to the origin's world X and Y and keeps Z;
        /// for example, origin (1,2,3) with location (0.5,0.25) gives (1.5,2.25,3). Centroid and
        /// any other value return the face's center of mass.
        /// </summary>
        public Point3D GetAnchorPoint(BeamProfileAspect aspect, IFace sectionFace, IFrame frame)
        {
            switch (SectionAnchor)
            {
                case SectionAnchor.ShearCenter:
                    {
                        BeamProperties props = aspect.BeamProperties;
                        return frame.Origin +
                            props.ShearCenterX * frame.DirX +
                            props.ShearCenterY * frame.DirY;
                    }
                case SectionAnchor.Location:
                    {
                        var origin = frame.Origin;
                        var loc = AnchorLocation;
                        return new Point3D(origin.X + loc.U, origin.Y + loc.V, origin.Z);
                    }
                case SectionAnchor.Centroid:
                default:
                    return sectionFace.GetCenterOfMass();
            }
        }

        /// <summary>
        /// Works only for straight-line paths. It returns the aspect's unit body, the path length
        /// and a transform that places the unit body on the beam; the length is not part of the
        /// transform. Every failure resets all outputs through TryGetHelper.Failed.
        /// </summary>
        public bool TryGetUnitBody(out ISolidBody body, out double length, out Matrix transToBeam)
        {
            ITrimmedCurve path;
            if (!TryGetPath(out path))
            {
                TryGetHelper.Failed(out body, out length, out transToBeam);
                return false;
            }
            ILine path_line = path.GetGeometry<ILine>();
            if (path_line is null)
            {
                TryGetHelper.Failed(out body, out length, out transToBeam);
                return false;
            }
            var aspect = this.BeamProfileAspect;
            if (aspect is null)
            {
                TryGetHelper.Failed(out body, out length, out transToBeam);
                return false;
            }

            IFrame sourceFrame;
            IFace sectionFace = aspect.GetSectionFace(out sourceFrame);
            if (sectionFace == null)
            {
                TryGetHelper.Failed(out body, out length, out transToBeam);
                return false;
            }

            length = path.Length;
            Point3D anchor = GetAnchorPoint(aspect, sectionFace, sourceFrame);
            // Expresses the anchor in the profile frame's local coordinates, so that it can be
            // moved to the origin.
            anchor = Matrix.CreateTransformToFrame(sourceFrame).Inverse * anchor;

            IFrame targetFrame = GetSectionFrame(path, IsPathReversed, Orientation);
            if (targetFrame == null)
            {
                TryGetHelper.Failed(out body, out length, out transToBeam);
                return false;
            }

            // transformation back to the beam
            transToBeam = Matrix.CreateTransformToFrame(targetFrame) * Matrix.CreateTranslation(Point3D.Origin - anchor);

            // --- create the body ---
            body = aspect.UnitBody;
            return body is object;
        }

        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        public bool IsLayerReadOnly => false;

        /// <summary>
        /// Always reports unlocked; setting it throws NotSupportedException.
        /// </summary>
        public bool IsLocked { get => false; set => throw Error.NotSupportedException(this); }

        public IMaterial OverrideMaterial
        {
            get
            {
                // A material named with the unknown-material name is reported as no override,
                // which makes EffectiveMaterial fall back to the parent's material.
                this.material = BodyMaterial.GetSuitableMaterial(this.material, this);
                return this.material.Name != BodyMaterial.UnknownMaterialName ? this.material : (IMaterial)null;
            }
            set => this.material = BodyMaterial.AssignMaterial(value, this);
        }

        public IMaterial EffectiveMaterial => this.OverrideMaterial ?? this.Parent.EffectiveMaterial;

        /// <summary>
        /// Line style and weight come from the beam's layer; both setters throw
        /// NotSupportedException.
        /// </summary>
        public ILineStyle LineStyle { get => ((IHasLayer)this.Layer).LineStyle; set => throw Error.NotSupportedException((object)this); }
        public LineWeight LineWeight { get => ((IHasLayer)this.Layer).LineWeight; set => throw Error.NotSupportedException((object)this); }
        /// <summary>
        /// Stored on the definition with no UpdateState check.
        /// </summary>
        public Color? MasterOverrideColor
        {
            get => this.Definition.MasterOverrideColor;
            set => this.Definition.MasterOverrideColor = value;
        }

        public bool CanSuppress => true;

        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new BeamOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Adds the update states of the path source's determinants and, when there is a profile,
        /// its section state, so that changes to either one show up in the recorded state.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (var eval in this.PathSource.Determinants(this.Context))
            {
                state.AddState(eval.UpdateState);
            }
            BeamProfileAspect profileAspect = this.BeamProfileAspect;
            if (profileAspect == null)
                return;
            state.AddState(profileAspect.SectionUpdateState);
        }

        /// <summary>
        /// Separate from the caption name; set through Name, for example by
        /// CompleteBeamCreationHelper.
        /// </summary>
        private string name;

        /// <summary>
        /// Falls back to the BeamType enum name when no name is set, and always returns true.
        /// </summary>
        public bool GetName(out string oName)
        {
            if (String.IsNullOrEmpty(name))
            {
                oName = BeamType.ToString();
            }
            else
            {
                oName = name;
            }
            return true;
        }

        private bool SetName(string iname)
        {
            name = iname;
            return true;
        }

        public string Name
        {
            get
            {
                string str;
                GetName(out str);
                return str;
            }
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// The bounded geometry is the path itself, so extreme points, projection, containment and
        /// bounds all work on the centerline, not on the extruded body.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = null;

            ITrimmedCurve path;
            if (!TryGetPath(out path))
                return false;
            boundedSpatial = path;
            return boundedSpatial != null;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            if (!this.TryGetBoundedGeometry(out var boundedGeometry))
            {
                return TryGetHelper.Failed<Point3D>(out extremePoint);
            }
            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            if (!this.TryGetBoundedGeometry(out var boundedGeometry))
            {
                return TryGetHelper.Failed<Point3D>(out extremePoint);
            }
            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        public Point3D ProjectPoint(Point3D point)
        {
            // Without a path there is nothing to project onto, so NotPossibleException is thrown.
            return !this.TryGetBoundedGeometry(out var boundedGeometry)
                ? throw new NotPossibleException()
                : boundedGeometry.ProjectPoint(point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return this.TryGetBoundedGeometry(out var boundedGeometry) && boundedGeometry.ContainsPoint(point);
        }

        /// <summary>
        /// Bounds the path only, and returns Box.Empty when there is no path.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            ITrimmedCurve path;
            if (!TryGetPath(out path))
            {
                return Box.Empty;
            }
            return path.GetBoundingBox(trans);
        }

        public IGeometry Geometry
        {
            get
            {
                if (TryGetGeometry(out var result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the path's underlying curve rather than the trimmed curve; false when there is
        /// no path.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;

            ITrimmedCurve path;
            if (TryGetPath(out path))
            {
                geometry = path.Curve;
            }
            return geometry != null;
        }

        /// <summary>
        /// Each explicit moniker member returns a moniker typed for its interface, taken from
        /// either the caller's context or the beam's own Context.
        /// </summary>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => this.GetMoniker<IGeometric>(this.Context);

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            ITrimmedCurve path;
            return TryGetPath(out path) && path.IsGeometry<TGeometry>();
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            ITrimmedCurve path;
            if (!TryGetPath(out path))
            {
                return null;
            }
            return path.GetGeometry<TGeometry>();
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker => this.GetMoniker<IGeometric>(this.Context);

        /// <summary>
        /// ISegment adapters forward to the IBeamPoint members; end points are exposed through a
        /// converting view over the beam points.
        /// </summary>
        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            return GetCurvePoint(point);
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return GetCurvePoint(curveEval);
        }

        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            return new CollectionConverter<IBeamPoint, ISegmentPoint>(GetEndPoints());
        }

        /// <summary>
        /// The segment's trimmed curve is the beam path, with the same caching and null handling as
        /// TryGetPath.
        /// </summary>
        bool ISegment.TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
        {
            return TryGetPath(out trimmedCurve);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker => this.GetMoniker<ISegment>(this.Context);

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker => GetMoniker<ISegment>(Context);

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => this.GetMoniker<IBoundedGeometric>(this.Context);

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => this.GetMoniker<IBoundedGeometric>(this.Context);
    }
}
