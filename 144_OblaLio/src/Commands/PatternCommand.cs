using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Patterns the selected objects with the transforms of a pattern generator. The member at the
    /// seed index stands for the selection itself; every other member not skipped gets copies of the
    /// selection moved by its transform. Faces are patterned lightweight: their members hold the
    /// template faces with the member transform.
    /// </summary>
    public sealed class PatternCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly IPatternGenerator generator;
        private readonly int seedIndex;
        private readonly ICollection<int> membersToSkip;
        private readonly string name;

        /// <summary>
        /// The pattern the command made, once it has run.
        /// </summary>
        public IEvaluationPattern Pattern { get; private set; }

        public PatternCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, IPatternGenerator generator, int seedIndex, ICollection<int> membersToSkip, string name)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            Argument.IsNotNull("generator", generator);
            this.evaluations = evaluations;
            this.generator = generator;
            this.seedIndex = seedIndex;
            this.membersToSkip = membersToSkip ?? EmptyCollection<int>.Default;
            this.name = name;
        }

        #region ICommand Members

        /// <summary>
        /// A null name falls back to the pattern's resource name.
        /// </summary>
        public string Name
        {
            get { return name ?? Properties.Resources.Pattern; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var templates = evaluations.Where(e => e != null && !e.IsDeleted).ToList();
            if (templates.Count == 0 || generator.Transforms.Count == 0)
                return;

            // Bodies are copied for each member; anything else is patterned lightweight.
            bool lightweight = !templates.All(e => e is INominalBody);
            IEvaluationPattern pattern = CreateEvaluationPattern(templates, generator, Matrix.Identity, lightweight, seedIndex, membersToSkip);
            if (pattern == null)
                throw CommandException.Create(Properties.Resources.Pattern);

            Pattern = pattern;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        /// <summary>
        /// Makes a pattern of the template objects in the part that holds them: one member a
        /// generator transform (applied after trans). The member at seedIndex holds the templates.
        /// A lightweight pattern's other members hold the templates too and show them moved by their
        /// transform; otherwise they hold moved copies of the template bodies.
        /// </summary>
        public static IEvaluationPattern CreateEvaluationPattern(ICollection<IEvaluation> templates, IPatternGenerator generator, Matrix trans, bool lightweight, int seedIndex)
        {
            return CreateEvaluationPattern(templates, generator, trans, lightweight, seedIndex, EmptyCollection<int>.Default);
        }

        private static IEvaluationPattern CreateEvaluationPattern(ICollection<IEvaluation> templates, IPatternGenerator generator, Matrix trans, bool lightweight, int seedIndex, ICollection<int> membersToSkip)
        {
            Argument.IsNotNull("templates", templates);
            Argument.IsNotNull("generator", generator);
            if (templates.Count == 0)
                return null;

            IPart part = templates.First().GetParent<IPart>();
            if (part == null)
                return null;

            IEvaluationPattern pattern = EvaluationPattern.Create(part, generator);
            pattern.IsLightweight = lightweight;

            IList<IEvaluation> templateList = templates.ToList();
            IList<Matrix> transforms = generator.Transforms;
            for (int i = 0; i < transforms.Count; i++)
            {
                if (membersToSkip.Contains(i))
                    continue;

                Matrix memberTrans = trans * transforms[i];
                IList<IEvaluation> memberEvals;
                if (i == seedIndex || lightweight)
                    memberEvals = templateList;
                else
                {
                    // The member's copies are moved from where the seed stands.
                    Matrix fromSeed = seedIndex >= 0 && seedIndex < transforms.Count
                        ? memberTrans * (trans * transforms[seedIndex]).Inverse
                        : memberTrans;
                    memberEvals = templateList
                        .Select(e => e is INominalBody body
                            ? (IEvaluation)NominalBody.CopyTransformNominalBody(body, fromSeed, part)
                            : null)
                        .ToList();
                }
                EvaluationPatternMember.Create(pattern, memberTrans, memberEvals);
            }
            return pattern;
        }

        /// <summary>
        /// Tests where the forms can be patterned: an entry a generator transform, false where the
        /// moved forms leave their body, true where they stay on it. Returns false when any member
        /// fails.
        /// </summary>
        public static bool TestPattern(ICollection<OblaLio.SheetMetal.ISheetMetalForm> forms, IPatternGenerator generator, int seedIndex, out bool?[] validPatternMembers)
        {
            var faces = new List<INominalFace>();
            foreach (var form in forms)
                faces.AddRange(form.Faces);
            return TestPattern(faces.GetMasters(), generator, seedIndex, false, out validPatternMembers);
        }

        /// <summary>
        /// Tests where the faces can be patterned: an entry a generator transform, false where the
        /// moved faces leave their body, true where they stay on it; the seed is always valid.
        /// Unless onlyGeometry, a member that puts the faces back where they are is not valid
        /// either. Returns false when any member fails.
        /// </summary>
        public static bool TestPattern(ICollection<INominalFace> faces, IPatternGenerator generator, int seedIndex, bool onlyGeometry, out bool?[] validPatternMembers)
        {
            IList<Matrix> transforms = generator.Transforms;
            validPatternMembers = new bool?[transforms.Count];
            if (faces.Count == 0)
                return false;

            Box facesBox = Box.Empty;
            Box bodiesBox = Box.Empty;
            foreach (INominalFace face in faces)
            {
                facesBox = Box.Unite(facesBox, face.GetBoundingBox(Matrix.Identity));
                bodiesBox = Box.Unite(bodiesBox, face.Parent.GetBoundingBox(Matrix.Identity));
            }
            bodiesBox = bodiesBox.Inflate(Accuracy.LengthAccuracy);

            Matrix seedTrans = seedIndex >= 0 && seedIndex < transforms.Count ? transforms[seedIndex] : Matrix.Identity;
            Matrix toSeed = seedTrans.Inverse;
            bool allValid = true;
            for (int i = 0; i < transforms.Count; i++)
            {
                if (i == seedIndex)
                {
                    validPatternMembers[i] = true;
                    continue;
                }
                Matrix fromSeed = transforms[i] * toSeed;
                Box moved = fromSeed * facesBox;
                bool valid = bodiesBox.Contains(moved) && (onlyGeometry || !fromSeed.IsIdentity);
                validPatternMembers[i] = valid;
                allValid &= valid;
            }
            return allValid;
        }

        /// <summary>
        /// The composite face objects of type T of the part (forms, holes...) whose faces lie in the
        /// pattern member, each with its faces there.
        /// </summary>
        public static IDictionary<T, ICollection<INominalFace>> GetCompositeFaceObjectInfo<T>(IPart part, IPatternMember member)
            where T : class, ICompositeFaceObject
        {
            var result = new Dictionary<T, ICollection<INominalFace>>();
            if (part == null || member == null)
                return result;

            var memberFaces = new HashSet<INominalFace>(member.Faces);
            foreach (T obj in part.GetChildren<T>())
            {
                var faces = obj.Faces.Where(memberFaces.Contains).ToList();
                if (faces.Count > 0 && faces.Count == obj.Faces.Count)
                    result[obj] = faces;
            }
            return result;
        }
    }
}
