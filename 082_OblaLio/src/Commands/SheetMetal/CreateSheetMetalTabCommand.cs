using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates sheet metal tabs on edges where two flanges meet: for each placement, a tab between
    /// the two faces of the edge (the first group is the face the sense picks), framed at the start
    /// of the placement on the edge. A placement with an interval is one tab over that part of the
    /// edge; a placement on the whole edge is a row of tabs of the given length and spacing.
    /// </summary>
    public class CreateSheetMetalTabCommand : ICommand
    {
        /// <summary>
        /// Where a tab goes: the edge, which of its faces carries the tab (Sense reverses the
        /// faces), and the part of the edge (Interval, in the edge's parameters; empty for the
        /// whole edge).
        /// </summary>
        public class PlacementInfo
        {
            public PlacementInfo()
            {
                Interval = Interval.Empty;
            }

            public INominalEdge Edge { get; set; }

            public bool Sense { get; set; }

            public Interval Interval { get; set; }
        }

        private readonly IInteractionWindow window;
        private readonly ICollection<PlacementInfo> placements;
        private readonly SheetMetalTabParameters parameters;
        private readonly SheetMetalTabOverlap overlap;
        private readonly List<ISheetMetalTab> createdTabs = new List<ISheetMetalTab>();

        public CreateSheetMetalTabCommand(IInteractionWindow window, ICollection<PlacementInfo> placements, SheetMetalTabParameters parameters, SheetMetalTabOverlap overlap)
        {
            Argument.IsNotNull("placements", placements);
            this.window = window;
            this.placements = placements;
            this.parameters = parameters;
            this.overlap = overlap;
        }

        /// <summary>
        /// The tabs the command made.
        /// </summary>
        public ICollection<ISheetMetalTab> CreatedTabs
        {
            get { return createdTabs; }
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalTabs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            createdTabs.Clear();
            foreach (PlacementInfo info in placements)
            {
                if (info == null)
                    continue;
                ISheetMetalTab tab = CreateTab(info.Edge, info.Sense, info.Interval, parameters, overlap);
                if (tab != null)
                    createdTabs.Add(tab);
            }
            if (createdTabs.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// The outline the tabs of the edge would have, for the preview: each tab's span along the
        /// edge (the interval as one tab, or the row of tabs over the whole edge). False when the
        /// edge does not lie between two faces of a sheet metal part.
        /// </summary>
        public static bool TryCreateTabPreviewCurves(IPart part, KeyValuePair<INominalEdge, bool> edgeAndSense, Interval? interval, SheetMetalTabParameters parameters,
                                                     SheetMetalTabOverlap overlap, out ICollection<ITrimmedCurve> curves)
        {
            curves = new List<ITrimmedCurve>();
            INominalEdge edge = edgeAndSense.Key;
            if (part == null || !IsTabEdge(edge))
                return false;
            if (SheetMetalBehavior.GetBehavior(part) == null)
                return false;
            ITrimmedCurve edgeCurve = edge.TrimmedCurve;
            foreach (Interval span in GetTabSpans(edgeCurve, interval.HasValue ? interval.Value : Interval.Empty, parameters))
                curves.Add(TrimmedCurve.Create(edgeCurve.Curve, span));
            return curves.Count > 0;
        }

        private static bool IsTabEdge(INominalEdge edge)
        {
            return edge != null && !edge.IsDeleted && edge.Faces.Count == 2;
        }

        private static bool IsEmpty(Interval interval)
        {
            return double.IsNaN(interval.Start) || double.IsNaN(interval.End) || interval.Span <= 0;
        }

        /// <summary>
        /// The parameter spans of the tabs on the edge curve: the interval itself when one is given;
        /// otherwise as many tabs of the tab length, the tab space apart, as fit on the edge,
        /// centred on it (one tab over the whole edge when even one does not fit).
        /// </summary>
        private static IList<Interval> GetTabSpans(ITrimmedCurve edgeCurve, Interval interval, SheetMetalTabParameters parameters)
        {
            List<Interval> spans = new List<Interval>();
            if (!IsEmpty(interval))
            {
                spans.Add(interval);
                return spans;
            }
            Interval bounds = edgeCurve.Interval;
            double length = edgeCurve.Length;
            if (length <= 0 || bounds.Span <= 0)
                return spans;
            double tabLength = parameters.tabLength;
            double tabSpace = Math.Max(0, parameters.tabSpace);
            if (tabLength <= 0 || tabLength >= length)
            {
                spans.Add(bounds);
                return spans;
            }
            int count = Math.Max(1, (int)Math.Floor((length + tabSpace) / (tabLength + tabSpace)));
            double used = count * tabLength + (count - 1) * tabSpace;
            double start = (length - used) / 2;
            ICurve curve = edgeCurve.Curve;
            for (int i = 0; i < count; i++)
            {
                double s = start + i * (tabLength + tabSpace);
                double tabStart, tabEnd;
                if (curve.TryGetLengthParam(bounds.Start, s, out tabStart) && curve.TryGetLengthParam(bounds.Start, s + tabLength, out tabEnd))
                    spans.Add(Interval.CreatePositive(tabStart, tabEnd));
            }
            return spans;
        }

        /// <summary>
        /// One tab on the edge between its two faces: the face group the sense picks first, each
        /// framed at the start of the placement on the edge, with its face's normal as the frame's
        /// Z direction. A placement with an interval is a single tab as long as the interval.
        /// </summary>
        private static ISheetMetalTab CreateTab(INominalEdge edge, bool sense, Interval interval, SheetMetalTabParameters parameters, SheetMetalTabOverlap overlap)
        {
            if (!IsTabEdge(edge))
                return null;
            IPart part = edge.GetParent<IPart>();
            if (part == null || SheetMetalBehavior.GetBehavior(part) == null)
                return null;

            List<INominalFace> faces = new List<INominalFace>(edge.Faces);
            INominalFace face1 = sense ? faces[1] : faces[0];
            INominalFace face2 = sense ? faces[0] : faces[1];

            ITrimmedCurve edgeCurve = edge.TrimmedCurve;
            bool single = !IsEmpty(interval);
            double startParam = single ? interval.Start : edgeCurve.Interval.Start;
            Point3D origin = edgeCurve.Curve.Evaluate(startParam).Point;

            IFrame frame1 = new Frame(origin, FaceGeometry.Normal(face1.GetMaster().ModelerFace, origin));
            IFrame frame2 = new Frame(origin, FaceGeometry.Normal(face2.GetMaster().ModelerFace, origin));

            double tabLength = parameters.tabLength;
            if (single)
                tabLength = edgeCurve.Curve.GetLength(interval);

            return SheetMetalTab.Create(part, single ? SheetMetalTabType.Single : SheetMetalTabType.Multiple, overlap,
                                        CollectionHelper.Collection(face1), CollectionHelper.Collection(face2), frame1, frame2,
                                        tabLength, parameters.tabSpace, parameters.tabClearance, parameters.tabHeight,
                                        parameters.roundRadius, parameters.chamferDist, parameters.tabDepthClearance);
        }
    }
}
