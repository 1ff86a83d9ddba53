using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Embosses regions of planar sheet faces: each region is raised from its face by the height
    /// of the options. The regions are the selected faces, or the regions that outline curves cut
    /// out of a face.
    /// </summary>
    public class EmbossSheetMetalCommand : ICommand
    {
        /// <summary>
        /// How the sheet's thickness follows the embossed region: the faces on both sides are
        /// shifted, or the region's faces are offset; PreserveSolid keeps the sheet solid under
        /// the region. Shift and Preserve are the API's spellings of ShiftFaces and OffsetFaces.
        /// </summary>
        public enum FormThicknessTreatment
        {
            ShiftFaces,
            OffsetFaces,
            PreserveSolid,
            Shift = ShiftFaces,
            Preserve = OffsetFaces,
        }

        /// <summary>
        /// The part an outline curve plays in the form: its profile or a vent, the axis of a louver,
        /// a wall or a line of the form, an inner, straight or curved segment.
        /// </summary>
        public enum TrimmedCurveType
        {
            Normal,
            Profile,
            Vent,
            FeatureAxis,
            CoPlanarInwards,
            Inner,
            Embossed,
            Line,
            Wall,
            Straight,
            Curve,
        }

        /// <summary>
        /// The radius of a round along the top or the bottom edges of the emboss, on the inside of
        /// the sheet.
        /// </summary>
        public class RoundRadius
        {
            public RoundRadius(double inner)
            {
                Inner = inner;
            }

            public double Inner { get; private set; }
        }

        public struct EmbossOptions
        {
            public double Height { get; set; }
            public double? DraftAngle { get; set; }
            public RoundRadius TopRoundRadius { get; set; }
            public RoundRadius BottomRoundRadius { get; set; }
            public FormThicknessTreatment ThicknessTreatment { get; set; }
            public bool RemoveTopFace { get; set; }
            public bool ChamferHoles { get; set; }
        }

        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalEdge> edges;
        private readonly EmbossOptions options;

        public EmbossSheetMetalCommand(IInteractionWindow window, ICollection<INominalFace> faces, ICollection<INominalEdge> edges, EmbossOptions options)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            this.faces = faces;
            this.edges = edges ?? new List<INominalEdge>();
            this.options = options;
        }

        /// <summary>
        /// A planar face of a sheet metal part.
        /// </summary>
        public static bool IsValidArgument(INominalFace nomFace)
        {
            return nomFace != null && !nomFace.IsDeleted
                && nomFace.ModelerFace.GetSurface<IPlane>() != null
                && SheetMetalHelper.IsSheetFace(nomFace);
        }

        /// <summary>
        /// The valid faces and the edges of the context's selection; false when no face is valid.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<INominalFace> faces, out ICollection<INominalEdge> edges)
        {
            faces = new List<INominalFace>();
            edges = new List<INominalEdge>();
            if (context == null)
                return false;
            foreach (IEvaluation selected in context.Selection)
            {
                INominalFace face = selected as INominalFace;
                if (face != null && IsValidArgument(face))
                    faces.Add(face);
                INominalEdge edge = selected as INominalEdge;
                if (edge != null && !edge.IsDeleted)
                    edges.Add(edge);
            }
            return faces.Count > 0;
        }

        /// <summary>
        /// Cuts the regions that <paramref name="curves"/> outline out of <paramref name="face"/>
        /// and embosses them; the faces of the emboss are returned. False when the face is not a
        /// valid argument, the curves split nothing off, or the emboss fails.
        /// </summary>
        public static bool Emboss(IInteractionWindow window, IDesignContext context, INominalFace face, IDictionary<ITrimmedCurve, TrimmedCurveType> curves, EmbossOptions options, out ICollection<INominalFace> embossedFaces)
        {
            embossedFaces = new List<INominalFace>();
            if (!IsValidArgument(face) || curves == null || curves.Count == 0)
                return false;

            ICollection<INominalFace> resultFaces;
            SplitFaceHelper.SplitFaceWithCurves(face, new List<ITrimmedCurve>(curves.Keys), null, out resultFaces);
            List<INominalFace> regions = new List<INominalFace>();
            foreach (INominalFace resultFace in resultFaces)
            {
                if (resultFace != face && !resultFace.IsDeleted)
                    regions.Add(resultFace);
            }
            return EmbossFaces(regions, options, embossedFaces);
        }

        /// <summary>
        /// A round dimple: the circle of diameter Radius (the parameter holds the diameter) about
        /// the frame's origin, embossed by H.
        /// </summary>
        public static bool CreateDimple(INominalFace face, IFrame frame, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out ICollection<INominalFace> createdFaces)
        {
            createdFaces = new List<INominalFace>();
            double diameter, height;
            if (frame == null
                || !FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.Radius, out diameter)
                || !FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.H, out height))
                return false;

            ITrimmedCurve circle = ArcFactory.CreateCircle(frame.Origin, diameter / 2 * frame.DirX, frame.DirZ);
            Dictionary<ITrimmedCurve, TrimmedCurveType> curves = new Dictionary<ITrimmedCurve, TrimmedCurveType>();
            curves[circle] = TrimmedCurveType.Normal;
            EmbossOptions options = new EmbossOptions { Height = height, ThicknessTreatment = FormThicknessTreatment.ShiftFaces };
            return Emboss(InteractionWindow.ActiveWindow, null, face, curves, options, out createdFaces);
        }

        /// <summary>
        /// A rounded louver: the rectangle L by Width about the frame's origin (L along the frame's
        /// X), embossed by H, its round radii TopRadius and BottomRadius. The edge along X at
        /// the negative Y side is the louver's axis.
        /// </summary>
        public static bool CreateRoundedLouver(INominalFace face, IFrame frame, SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, out ICollection<INominalFace> createdFaces)
        {
            createdFaces = new List<INominalFace>();
            double length, width, height, topRadius, bottomRadius;
            if (frame == null
                || !FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.L, out length)
                || !FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.Width, out width)
                || !FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.H, out height))
                return false;

            Point3D p0 = frame.Origin - length / 2 * frame.DirX - width / 2 * frame.DirY;
            Point3D p1 = frame.Origin + length / 2 * frame.DirX - width / 2 * frame.DirY;
            Point3D p2 = frame.Origin + length / 2 * frame.DirX + width / 2 * frame.DirY;
            Point3D p3 = frame.Origin - length / 2 * frame.DirX + width / 2 * frame.DirY;
            Dictionary<ITrimmedCurve, TrimmedCurveType> curves = new Dictionary<ITrimmedCurve, TrimmedCurveType>();
            curves[LineSegment.Create(p0, p1)] = TrimmedCurveType.FeatureAxis;
            curves[LineSegment.Create(p1, p2)] = TrimmedCurveType.Normal;
            curves[LineSegment.Create(p2, p3)] = TrimmedCurveType.Normal;
            curves[LineSegment.Create(p3, p0)] = TrimmedCurveType.Normal;

            EmbossOptions options = new EmbossOptions { Height = height, ThicknessTreatment = FormThicknessTreatment.ShiftFaces };
            if (FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.TopRadius, out topRadius))
                options.TopRoundRadius = new RoundRadius(topRadius);
            if (FormShapeFactory.TryGetNumericParameterValue(parameters, SheetMetalFormParameterType.BottomRadius, out bottomRadius))
                options.BottomRoundRadius = new RoundRadius(bottomRadius);
            return Emboss(InteractionWindow.ActiveWindow, null, face, curves, options, out createdFaces);
        }

        /// <summary>
        /// One rail of a card guide: the outlined rectangle embossed with the card guide options.
        /// </summary>
        public static bool CreateSingleCardGuide(IDesignContext context, INominalFace face, IDictionary<ITrimmedCurve, TrimmedCurveType> curves, EmbossOptions options, out ICollection<INominalFace> createdFaces)
        {
            return Emboss(InteractionWindow.ActiveWindow, context, face, curves, options, out createdFaces);
        }

        /// <summary>
        /// Raises the faces by the height of the options (offsets each along its normal) and tapers
        /// the faces beside them by the draft angle; the moved faces are added to
        /// <paramref name="embossedFaces"/>.
        /// </summary>
        internal static bool EmbossFaces(ICollection<INominalFace> regions, EmbossOptions options, ICollection<INominalFace> embossedFaces)
        {
            if (regions.Count == 0 || !Accuracy.LengthIsPositive(options.Height))
                return false;

            Dictionary<INominalBody, List<KeyValuePair<INominalFace, double>>> offsetsByBody = new Dictionary<INominalBody, List<KeyValuePair<INominalFace, double>>>();
            foreach (INominalFace region in regions)
            {
                List<KeyValuePair<INominalFace, double>> offsets;
                if (!offsetsByBody.TryGetValue(region.Parent, out offsets))
                    offsetsByBody[region.Parent] = offsets = new List<KeyValuePair<INominalFace, double>>();
                offsets.Add(new KeyValuePair<INominalFace, double>(region, options.Height));
            }

            foreach (KeyValuePair<INominalBody, List<KeyValuePair<INominalFace, double>>> pair in offsetsByBody)
            {
                ICollection<INominalBody> additionalBodies;
                if (!FaceRelationship.OffsetFaces(pair.Key, OffsetMode.IgnoreRelationships, false, false, pair.Value, out additionalBodies).Success)
                    return false;
                if (options.DraftAngle != null && Accuracy.AngleIsPositive(options.DraftAngle.Value))
                {
                    List<INominalFace> sideFaces = new List<INominalFace>();
                    foreach (KeyValuePair<INominalFace, double> offset in pair.Value)
                    {
                        foreach (INominalFace adjacent in offset.Key.AdjacentFaces)
                        {
                            if (!regions.Contains(adjacent) && !sideFaces.Contains(adjacent))
                                sideFaces.Add(adjacent);
                        }
                    }
                    IPlane plane = SheetMetalFormHelper.GetPlane(CollectionHelper.GetFirstMember(pair.Value).Key);
                    if (sideFaces.Count > 0 && plane != null)
                        SheetMetalFormHelper.DraftFaces(pair.Key, sideFaces, plane, options.DraftAngle.Value);
                }
                foreach (KeyValuePair<INominalFace, double> offset in pair.Value)
                {
                    if (!offset.Key.IsDeleted)
                        embossedFaces.Add(offset.Key);
                }
            }
            return true;
        }

        public string Name
        {
            get { return Properties.Resources.SmtEmbossToolOptionsTitle; }
        }

        public void Prepare()
        {
            if (faces.Count == 0)
                throw CommandException.Create(Properties.Resources.SmtEmbossToolSelectFace);
        }

        public void Apply()
        {
            List<INominalFace> regions = new List<INominalFace>();
            foreach (INominalFace face in faces)
            {
                if (IsValidArgument(face))
                    regions.Add(face);
            }
            ICollection<INominalFace> embossedFaces = new List<INominalFace>();
            if (!EmbossFaces(regions, options, embossedFaces))
                throw CommandException.Create(Properties.Resources.SmtEmbossToolOptionsTitle);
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
    }
}
