using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves, imprints, copies or extrudes a set of edges along a direction by a distance.
    /// The edges go offset times the direction (a negative offset goes the other way), as the
    /// pull tool's edge pulls do. Move takes imprinted edges (edges between two faces of a body)
    /// to the new place on their faces; Imprint imprints them there and keeps the originals
    /// unless removeOriginEdges. The extrude and copy modes sweep the edges into surfaces: the
    /// extrude modes (and Add, CopyAdd, Copy, CopySecondarySelection) merge the new surfaces with
    /// the bodies they meet as the extrude type says, unless copy (the control key) keeps them as
    /// bodies of their own; ExtrudeOnly, CopyExtrudeOnly, ExtrudeWithCutout and CreateSheet keep
    /// them as new bodies. FigureItOut moves edges that lie between two faces and extrudes the
    /// others.
    /// </summary>
    public class MoveImprintEdgesCommand : ICommand
    {
        /// <summary>
        /// What a pull of edges does: FigureItOut lets the command choose from the edges; Move,
        /// Imprint and the extrude modes work on the edges themselves; the copy modes work on a copy
        /// of them (Add and CopyAdd add the copy to the faces, CopySecondarySelection copies onto the
        /// secondary selection); CreateSheet makes a sheet from the swept edges.
        /// </summary>
        public enum Mode
        {
            FigureItOut,
            Move,
            Imprint,
            Extrude,
            ExtrudeFull,
            ExtrudeOnly,
            ExtrudeWithCutout,
            Add,
            Copy,
            CopyAdd,
            CopyExtrudeOnly,
            CopySecondarySelection,
            CreateSheet
        }

        private readonly IRootContext rootContext;
        private readonly ICollection<INominalEdge> edges;
        private readonly Point3D location;
        private readonly INominalEdge edge;
        private readonly Direction direction;
        private readonly double offset;
        private readonly Mode mode;
        private readonly PullResults pullResults;
        private readonly MoveImprintEdgesOptions options;
        private readonly bool pullSymmetric;
        private readonly ExtrudeType extrudeType;
        private readonly bool copy;
        private readonly bool removeOriginEdges;
        private bool aborted;

        /// <summary>
        /// location is where the pull handle sits on edge; options carries the pivot ends and the
        /// modification options.
        /// </summary>
        public MoveImprintEdgesCommand(IRootContext rootContext, ICollection<INominalEdge> edges, Point3D location, INominalEdge edge, Direction direction,
            double offset, Mode mode, PullResults pullResults, MoveImprintEdgesOptions options, bool pullSymmetric, ExtrudeType extrudeType, bool copy,
            bool removeOriginEdges)
        {
            Argument.IsNotNull("rootContext", rootContext);
            this.rootContext = rootContext;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.location = location;
            this.edge = edge;
            this.direction = direction;
            this.offset = offset;
            this.mode = mode;
            this.pullResults = pullResults ?? new PullResults();
            this.options = options ?? new MoveImprintEdgesOptions(null, false, new ModificationOptions(true, true, true, false));
            this.pullSymmetric = pullSymmetric;
            this.extrudeType = extrudeType;
            this.copy = copy;
            this.removeOriginEdges = removeOriginEdges;
        }

        /// <summary>The same with the modification options alone (no pivot ends).</summary>
        public MoveImprintEdgesCommand(IRootContext rootContext, ICollection<INominalEdge> edges, Point3D location, INominalEdge edge, Direction direction,
            double offset, Mode mode, PullResults pullResults, bool pullSymmetric, ExtrudeType extrudeType, bool copy, bool removeOriginEdges,
            ModificationOptions modificationOptions)
            : this(rootContext, edges, location, edge, direction, offset, mode, pullResults, new MoveImprintEdgesOptions(null, false, modificationOptions),
                pullSymmetric, extrudeType, copy, removeOriginEdges)
        {
        }

        /// <summary>Where the pull handle sits.</summary>
        public Point3D Location
        {
            get { return location; }
        }

        /// <summary>The edge the pull handle sits on.</summary>
        public INominalEdge Edge
        {
            get { return edge; }
        }

        /// <summary>The options: pivot ends and modification options.</summary>
        public MoveImprintEdgesOptions Options
        {
            get { return options; }
        }

        /// <summary>The bodies the pull made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The bodies the command made, once it has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Move Imprint Edges"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = new List<INominalBody>();
            if (Accuracy.LengthIsZero(offset))
                return;
            List<INominalEdge> alive = edges.Where(e => e != null && !e.IsDeleted).ToList();
            if (alive.Count == 0)
                throw CommandException.Create(Name);

            switch (mode)
            {
                case Mode.Move:
                    MoveEdges(alive, true);
                    break;
                case Mode.Imprint:
                    MoveEdges(alive, removeOriginEdges);
                    break;
                case Mode.FigureItOut:
                    List<INominalEdge> inner = alive.Where(e => e.Faces.Count == 2).ToList();
                    if (inner.Count > 0)
                        MoveEdges(inner, !copy);
                    List<INominalEdge> outer = alive.Except(inner).ToList();
                    if (outer.Count > 0)
                        ExtrudeEdges(outer, !copy);
                    break;
                case Mode.ExtrudeOnly:
                case Mode.CopyExtrudeOnly:
                case Mode.ExtrudeWithCutout:
                case Mode.CreateSheet:
                    ExtrudeEdges(alive, false);
                    break;
                default:
                    ExtrudeEdges(alive, !copy);
                    break;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Imprints each edge's curve, moved, on its body; with removeOrigin the original edges
        /// are taken out (their faces joined).
        /// </summary>
        private void MoveEdges(IList<INominalEdge> nomEdges, bool removeOrigin)
        {
            Vector move = offset * direction.UnitVector;
            foreach (IGrouping<INominalBody, INominalEdge> group in nomEdges.GroupBy(e => e.Parent))
            {
                INominalBody master = Occurrence.GetMaster(group.Key);
                Matrix toMaster = TransformOcc.GetTransformFromMaster(group.Key).Inverse;
                Vector masterMove = toMaster * move;
                List<IEdge> modelerEdges = group.Select(e => Occurrence.GetMaster(e).ModelerEdge).ToList();
                List<ITrimmedCurve> moved = modelerEdges.Select(e => TrimmedCurve.Create(e, Matrix.CreateTranslation(masterMove))).ToList();

                var tracker = new BodyTracker(master);
                if (removeOrigin && !((IBodyWithFacesInternal)master.Form.Body).DeleteEdges(modelerEdges, tracker))
                    throw CommandException.Create(Name, group.Key);
                if (master.Form.Body.ImprintCurves(moved).ValueCount == 0)
                    throw CommandException.Create(Name, group.Key);
                pullResults.AddBody(group.Key);
            }
        }

        /// <summary>
        /// Sweeps the edges along the move into surfaces (both ways when symmetric), made new
        /// bodies; merged with the bodies they meet when merge is asked.
        /// </summary>
        private void ExtrudeEdges(IList<INominalEdge> nomEdges, bool merge)
        {
            IList<ITrimmedCurve> curves = PullHelper.GetCurvesFromSelection(new List<ISketchCurve>(), nomEdges.ToList());
            if (curves.Count == 0)
                throw CommandException.Create(Name);

            Direction sweepDirection = offset > 0 ? direction : -direction;
            double length = Math.Abs(offset);
            ICollection<ISolidBody> sheets = PullHelper.SweepCurves(curves, sweepDirection, pullSymmetric ? -length : 0, length,
                new MultiValueDictionary<ITrimmedCurve, IEdge>(), new MultiValueDictionary<ITrimmedCurve, IEdge>());
            if (sheets == null || sheets.Count == 0)
                throw CommandException.Create(Name);

            IDesignContext designContext = rootContext.GetActiveContext<IDesignContext>();
            ICollection<INominalBody> newBodies = PullHelper.CreateNominalBodiesFromSheets(designContext, PullHelper.GroupSheets(sheets));
            pullResults.ExtrudeType = extrudeType;
            foreach (INominalBody body in newBodies)
                pullResults.AddBody(body);
            if (merge)
                PullHelper.MergeEverything(designContext, newBodies, extrudeType, (INominalBodyTracker)null);
            foreach (INominalBody body in newBodies.Where(b => !b.IsDeleted))
                CreatedBodies.Add(body);
        }
    }
}
