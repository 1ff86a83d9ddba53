using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Punches regions of planar sheet faces: each region is pushed into the sheet by the depth
    /// (through the whole thickness for a through hole), its side faces tapered by the angle when
    /// one is given.
    /// </summary>
    public class PunchSheetMetalCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly bool throughHole;
        private readonly double depth;
        private readonly double? angle;

        public PunchSheetMetalCommand(IInteractionWindow window, ICollection<INominalFace> faces, bool throughHole, double depth, double? angle, double? countersinkRadius)
        {
            Argument.IsNotNull("faces", faces);
            this.window = window;
            this.faces = faces;
            this.throughHole = throughHole;
            this.depth = depth;
            this.angle = angle;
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
        /// Cuts the regions that <paramref name="profile"/> outlines out of <paramref name="face"/>
        /// and punches them; the punched faces are returned. False when the face is not a valid
        /// argument, the profile splits nothing off, or the punch fails. The side faces of the
        /// punch are tapered by <paramref name="angle"/> over the whole depth, whether or not a
        /// countersink radius is given.
        /// </summary>
        public static bool Punch(INominalFace face, ICollection<ITrimmedCurve> profile, bool throughHole, double depth, double? angle, double? countersinkRadius, out ICollection<INominalFace> punchedFaces)
        {
            punchedFaces = new List<INominalFace>();
            if (!IsValidArgument(face) || profile == null || profile.Count == 0)
                return false;

            ICollection<INominalFace> resultFaces;
            SplitFaceHelper.SplitFaceWithCurves(face, profile, null, out resultFaces);
            List<INominalFace> regions = new List<INominalFace>();
            foreach (INominalFace resultFace in resultFaces)
            {
                if (resultFace != face && !resultFace.IsDeleted)
                    regions.Add(resultFace);
            }
            return PunchFaces(regions, throughHole, depth, angle, punchedFaces);
        }

        internal static bool PunchFaces(ICollection<INominalFace> regions, bool throughHole, double depth, double? angle, ICollection<INominalFace> punchedFaces)
        {
            if (regions.Count == 0)
                return false;

            Dictionary<INominalBody, List<KeyValuePair<INominalFace, double>>> offsetsByBody = new Dictionary<INominalBody, List<KeyValuePair<INominalFace, double>>>();
            foreach (INominalFace region in regions)
            {
                double distance = throughHole ? SheetMetalFormHelper.GetThickness(region) : depth;
                if (!Accuracy.LengthIsPositive(distance))
                    return false;
                List<KeyValuePair<INominalFace, double>> offsets;
                if (!offsetsByBody.TryGetValue(region.Parent, out offsets))
                    offsetsByBody[region.Parent] = offsets = new List<KeyValuePair<INominalFace, double>>();
                offsets.Add(new KeyValuePair<INominalFace, double>(region, -distance));
            }

            foreach (KeyValuePair<INominalBody, List<KeyValuePair<INominalFace, double>>> pair in offsetsByBody)
            {
                ICollection<INominalBody> additionalBodies;
                if (!FaceRelationship.OffsetFaces(pair.Key, OffsetMode.IgnoreRelationships, false, false, pair.Value, out additionalBodies).Success)
                    return false;
                if (angle != null && Accuracy.AngleIsPositive(angle.Value))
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
                        SheetMetalFormHelper.DraftFaces(pair.Key, sideFaces, plane, angle.Value);
                }
                foreach (KeyValuePair<INominalFace, double> offset in pair.Value)
                {
                    if (!offset.Key.IsDeleted)
                        punchedFaces.Add(offset.Key);
                }
            }
            return true;
        }

        public string Name
        {
            get { return Properties.Resources.SmtPunchToolOptionsTitle; }
        }

        public void Prepare()
        {
            if (faces.Count == 0)
                throw CommandException.Create(Properties.Resources.SmtPunchToolSelectFace);
        }

        public void Apply()
        {
            List<INominalFace> regions = new List<INominalFace>();
            foreach (INominalFace face in faces)
            {
                if (IsValidArgument(face))
                    regions.Add(face);
            }
            ICollection<INominalFace> punchedFaces = new List<INominalFace>();
            if (!PunchFaces(regions, throughHole, depth, angle, punchedFaces))
                throw CommandException.Create(Properties.Resources.SmtPunchToolOptionsTitle);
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
