using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Toggles a pattern of holes between its two forms. A cutout pattern is lightweight: its lead
    /// member holds the hole faces, the other members only place copies of the hole (shown as
    /// punches, see <see cref="CutoutPatternInfo"/>). A regular pattern is a pattern of faces whose
    /// every member holds hole faces cut into the body. The command turns the one into the other;
    /// <see cref="Result"/> is the new pattern.
    /// </summary>
    public sealed class ToggleCutoutPatternCommand : WindowCommand, ICommand
    {
        private readonly IPatternBase pattern;

        public ToggleCutoutPatternCommand(IInteractionWindow window, IPatternBase pattern)
            : base(window)
        {
            Argument.IsNotNull("pattern", pattern);
            this.pattern = pattern;
        }

        /// <summary>
        /// The pattern the toggle made, once the command has run.
        /// </summary>
        public IPatternBase Result { get; private set; }

        /// <summary>
        /// The command for the one pattern the selection names (the pattern itself, or faces of
        /// its members), or null when it names none or several, or none can be toggled.
        /// isCutout says whether that pattern is a cutout pattern now.
        /// </summary>
        public static ToggleCutoutPatternCommand TryCreate(IInteractionWindow window, ICollection<IEvaluation> selection, out bool isCutout)
        {
            isCutout = false;
            if (window == null || selection == null || selection.Count == 0)
                return null;

            var patterns = new Set<IPatternBase>();
            foreach (IEvaluation eval in selection)
            {
                IPatternBase found = eval as IPatternBase ?? TryGetPattern(eval as INominalFace);
                if (found == null)
                    return null;
                patterns.Add(found);
            }

            IPatternBase single;
            if (!patterns.TryGetSingleMember(out single) || single.IsDeleted)
                return null;

            var evalPattern = single as IEvaluationPattern;
            if (evalPattern != null)
            {
                if (evalPattern.CutoutPatternInfo == null)
                    return null;
                isCutout = true;
            }
            else
            {
                var regular = single as IPattern;
                if (regular == null || regular.Members.Count < 2 || regular.Members[0].Faces.Count == 0)
                    return null;
            }
            return new ToggleCutoutPatternCommand(window, single);
        }

        /// <summary>
        /// The pattern of the part whose members hold the face, or null.
        /// </summary>
        private static IPatternBase TryGetPattern(INominalFace face)
        {
            if (face == null)
                return null;
            IPart part = face.GetParent<IPart>();
            if (part == null)
                return null;
            foreach (IEvaluationPattern evalPattern in part.GetChildren<IEvaluationPattern>())
            {
                if (evalPattern.Members.Any(member => member.Evaluations.Contains(face)))
                    return evalPattern;
            }
            foreach (IPattern regular in part.GetChildren<IPattern>())
            {
                if (regular.Members.Any(member => member.Faces.Contains(face)))
                    return regular;
            }
            return null;
        }

        #region ICommand Members

        public string Name
        {
            get { return Properties.Resources.Pattern; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var evalPattern = pattern as IEvaluationPattern;
            if (evalPattern != null)
            {
                IPattern regular;
                if (!CutoutToRegular(Window, evalPattern, out regular))
                    throw CommandException.Create(Properties.Resources.Pattern, evalPattern);
                Result = regular;
                return;
            }

            IEvaluationPattern cutout;
            if (!RegularToCutout((IPattern)pattern, out cutout))
                throw CommandException.Create(Properties.Resources.Pattern, pattern);
            Result = cutout;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        /// <summary>
        /// Cuts a copy of the cutout pattern's hole at each of its other members into the body of
        /// its punch faces, and makes a regular pattern of the holes (the lead member's faces
        /// first), in place of the cutout pattern. False when the hole cannot be built or a cut
        /// fails.
        /// </summary>
        public static bool CutoutToRegular(IInteractionWindow window, IEvaluationPattern pattern, out IPattern regular)
        {
            regular = null;
            CutoutPatternInfo info = pattern.CutoutPatternInfo;
            IEvaluationPatternMember lead = CutoutPatternInfo.GetLeadMember(pattern);
            if (info == null || lead == null || info.PunchFace1 == null || info.PunchFace1.IsDeleted)
                return false;

            List<INominalFace> leadFaces = lead.Evaluations.OfType<INominalFace>().Where(face => !face.IsDeleted).ToList();
            INominalBody body = info.PunchFace1.Parent;
            IPart part = body.Parent;
            IPatternGenerator generator = pattern.GetGenerator();

            var memberFaces = new List<ICollection<INominalFace>> { leadFaces };
            ISolidBody holeBody = CutoutPatternInfo.TryGetHoleBody(pattern);
            if (holeBody == null)
                return false;
            try
            {
                foreach (Matrix trans in CutoutPatternInfo.GetTransforms(pattern))
                {
                    ICollection<INominalFace> holeFaces;
                    if (!CutHole(body, holeBody, trans, out holeFaces))
                        return false;
                    memberFaces.Add(OrderLike(leadFaces, holeFaces, trans));
                }
            }
            finally
            {
                holeBody.Dispose();
            }

            pattern.Delete();
            info.SetModified();

            regular = Pattern.Create(part, generator);
            foreach (ICollection<INominalFace> faces in memberFaces)
                PatternMember.Create(regular, faces);
            return true;
        }

        /// <summary>
        /// Cuts the holes of a cutout pattern that lies in a folded sheet metal part into the
        /// unfolded body of the flat part, placed as the flat part shows the punches. False when
        /// the punch faces have no unfolded face or a cut fails.
        /// </summary>
        public static bool CutSheetMetalUnfoldedPart(IPart part, IEvaluationPattern pattern)
        {
            CutoutPatternInfo info = pattern.CutoutPatternInfo;
            ISheetMetalUnfoldInfo unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            if (info == null || unfoldInfo == null)
                return false;

            INominalFace flatFace = unfoldInfo.GetUnfoldedNominalFaces(info.PunchFace1).FirstOrDefault();
            if (flatFace == null || flatFace.IsDeleted)
                return false;
            INominalBody flatBody = flatFace.Parent;
            Matrix unfold = unfoldInfo.GetTransform(flatBody);

            ISolidBody holeBody = CutoutPatternInfo.TryGetHoleBody(pattern);
            if (holeBody == null)
                return false;
            try
            {
                foreach (Matrix trans in CutoutPatternInfo.GetTransforms(pattern))
                {
                    ICollection<INominalFace> holeFaces;
                    if (!CutHole(flatBody, holeBody, unfold * trans, out holeFaces))
                        return false;
                }
            }
            finally
            {
                holeBody.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Turns a regular pattern of holes back into a cutout pattern: the holes of all members
        /// but the first are deleted from the body (which heals it), and a lightweight pattern
        /// keeps the first member's faces with every member's transform. False when the result is
        /// not a cutout pattern.
        /// </summary>
        private static bool RegularToCutout(IPattern regular, out IEvaluationPattern cutout)
        {
            cutout = null;
            IList<IPatternMember> members = regular.Members;
            List<INominalFace> seedFaces = members[0].Faces.Where(face => face != null && !face.IsDeleted).ToList();
            if (seedFaces.Count == 0)
                return false;

            IPart part = seedFaces[0].Parent.Parent;
            IList<Matrix> transforms = regular.Transforms.ToList();
            IPatternGenerator generator = regular.GetGenerator();
            var otherFaces = members.Skip(1).SelectMany(member => member.Faces).Where(face => face != null && !face.IsDeleted).Cast<IEvaluation>().ToList();

            regular.Delete();
            DeleteHelper.DeleteObjects(otherFaces);

            cutout = EvaluationPattern.Create(part, generator);
            cutout.IsLightweight = true;
            for (int i = 0; i < transforms.Count; i++)
                EvaluationPatternMember.Create(cutout, transforms[i], i == 0 ? seedFaces.Cast<IEvaluation>().ToList() : new List<IEvaluation>());

            cutout.RefreshCutoutPatternInfo();
            return cutout.CutoutPatternInfo != null;
        }

        /// <summary>
        /// Subtracts a copy of the hole body, moved by trans, from the body; holeFaces are the faces
        /// the cut made.
        /// </summary>
        private static bool CutHole(INominalBody body, ISolidBody holeBody, Matrix trans, out ICollection<INominalFace> holeFaces)
        {
            holeFaces = EmptyCollection<INominalFace>.Default;
            ISolidBody tool = holeBody.Copy();
            tool.Transform(trans);
            var tracker = new BodyTracker(body);
            BooleanOperation operation = BooleanOperation.Subtract;
            var options = new BooleanOptions { AllowDisjoint = NominalBody.GetAllowDisjoint(operation) };
            bool cut = ((ISolidBody)body.Form.Body).Boolean(tool, operation, options, tracker);
            if (!tool.IsDeleted)
                tool.Dispose();
            if (!cut)
                return false;
            holeFaces = body.GetNominalFaces(tracker.CreatedFaces);
            return holeFaces.Count > 0;
        }

        /// <summary>
        /// Puts the faces of a copy in the order of the faces it copies: each lead face takes the
        /// copy face whose box centre lies nearest its own, moved by trans.
        /// </summary>
        private static ICollection<INominalFace> OrderLike(IList<INominalFace> leadFaces, ICollection<INominalFace> copyFaces, Matrix trans)
        {
            var left = new List<INominalFace>(copyFaces);
            var ordered = new List<INominalFace>(leadFaces.Count);
            foreach (INominalFace leadFace in leadFaces)
            {
                Point3D centre = trans * leadFace.GetBoundingBox(Matrix.Identity).Center;
                INominalFace nearest = left
                    .OrderBy(face => (face.GetBoundingBox(Matrix.Identity).Center - centre).MagnitudeSquared)
                    .FirstOrDefault();
                ordered.Add(nearest);
                if (nearest != null)
                    left.Remove(nearest);
            }
            return ordered;
        }
    }
}
