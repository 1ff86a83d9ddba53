using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Creates sheet metal hinges on edges where two flanges meet: for each edge, a hinge between
    /// the edge's two faces (the flag reverses which face is the first group), each framed at the
    /// start of the edge with its face's normal as the frame's Z direction.
    /// </summary>
    public class CreateSheetMetalHingeCommand : ICommand
    {
        /// <summary>
        /// The hinge's sizes: pin diameter, pitch (from the start of one knuckle to the next),
        /// knuckle length, end play (the gap left at each end of the edge) and paint clearance.
        /// </summary>
        public class CreationInfo
        {
            public double PinDiameter { get; set; }

            public double Pitch { get; set; }

            public double KnuckleLength { get; set; }

            public double EndPlay { get; set; }

            public double PaintClearance { get; set; }
        }

        private readonly IInteractionWindow window;
        private readonly IDictionary<INominalEdge, bool> edges;
        private readonly CreationInfo info;
        private readonly List<ISheetMetalHinge> createdHinges = new List<ISheetMetalHinge>();

        public CreateSheetMetalHingeCommand(IInteractionWindow window, IDictionary<INominalEdge, bool> edges, CreationInfo info)
        {
            Argument.IsNotNull("edges", edges);
            Argument.IsNotNull("info", info);
            this.window = window;
            this.edges = edges;
            this.info = info;
        }

        /// <summary>
        /// The hinges the command made.
        /// </summary>
        public ICollection<ISheetMetalHinge> CreatedHinges
        {
            get { return createdHinges; }
        }

        /// <summary>
        /// True when every size is positive (the tool reports "only positive values" otherwise).
        /// </summary>
        public static bool IsValidHingeCreationInfo(CreationInfo info)
        {
            return info != null && info.PinDiameter > 0 && info.Pitch > 0 && info.KnuckleLength > 0 && info.EndPlay > 0 && info.PaintClearance > 0;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalHinges; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            createdHinges.Clear();
            if (!IsValidHingeCreationInfo(info))
                throw CommandException.Create(Name);
            foreach (KeyValuePair<INominalEdge, bool> pair in edges)
            {
                ISheetMetalHinge hinge = CreateHinge(pair.Key, pair.Value, info);
                if (hinge != null)
                    createdHinges.Add(hinge);
            }
            if (createdHinges.Count == 0)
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
        /// The knuckles the hinge would have on the edge, for the preview: from the end play at the
        /// start of the edge, one knuckle of the knuckle length each pitch, up to the end play at its
        /// end. False when the edge does not lie between two faces of a sheet metal part or the
        /// sizes are not valid.
        /// </summary>
        public static bool TryCreateHingePreviewCurves(IPart part, KeyValuePair<INominalEdge, bool> edgeAndSense, CreationInfo info, out ICollection<ITrimmedCurve> curves)
        {
            curves = new List<ITrimmedCurve>();
            INominalEdge edge = edgeAndSense.Key;
            if (part == null || !IsHingeEdge(edge) || !IsValidHingeCreationInfo(info))
                return false;
            if (SheetMetalBehavior.GetBehavior(part) == null)
                return false;
            ITrimmedCurve edgeCurve = edge.TrimmedCurve;
            ICurve curve = edgeCurve.Curve;
            Interval bounds = edgeCurve.Interval;
            double length = edgeCurve.Length;
            for (double s = info.EndPlay; s + info.KnuckleLength <= length - info.EndPlay; s += info.Pitch)
            {
                double start, end;
                if (curve.TryGetLengthParam(bounds.Start, s, out start) && curve.TryGetLengthParam(bounds.Start, s + info.KnuckleLength, out end))
                    curves.Add(TrimmedCurve.Create(curve, Interval.CreatePositive(start, end)));
            }
            return curves.Count > 0;
        }

        private static bool IsHingeEdge(INominalEdge edge)
        {
            return edge != null && !edge.IsDeleted && edge.Faces.Count == 2;
        }

        private static ISheetMetalHinge CreateHinge(INominalEdge edge, bool reverse, CreationInfo info)
        {
            if (!IsHingeEdge(edge))
                return null;
            IPart part = edge.GetParent<IPart>();
            if (part == null || SheetMetalBehavior.GetBehavior(part) == null)
                return null;

            List<INominalFace> faces = new List<INominalFace>(edge.Faces);
            INominalFace face1 = reverse ? faces[1] : faces[0];
            INominalFace face2 = reverse ? faces[0] : faces[1];

            Point3D origin = edge.TrimmedCurve.StartPoint;
            IFrame frame1 = new Frame(origin, FaceGeometry.Normal(face1.GetMaster().ModelerFace, origin));
            IFrame frame2 = new Frame(origin, FaceGeometry.Normal(face2.GetMaster().ModelerFace, origin));

            return SheetMetalHinge.Create(part, CollectionHelper.Collection(face1), CollectionHelper.Collection(face2), frame1, frame2,
                                          info.PinDiameter, info.Pitch, info.KnuckleLength, info.EndPlay, info.PaintClearance, null);
        }
    }
}
