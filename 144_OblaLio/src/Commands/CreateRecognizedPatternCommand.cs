using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a pattern of features power selection recognized as a pattern in a body: the faces of
    /// the seed feature (the one whose transform is the identity, else the first) are the template,
    /// and each recognized feature is a member at its transform. The features are already in the
    /// body, so the pattern is lightweight: its members hold the template faces.
    /// </summary>
    public sealed class CreateRecognizedPatternCommand : ICommand
    {
        private readonly INominalBody nomBody;
        private readonly IList<MatchingFeature> features;

        public CreateRecognizedPatternCommand(INominalBody nomBody, IList<MatchingFeature> features)
        {
            Argument.IsNotNull("nomBody", nomBody);
            Argument.IsNotNull("features", features);
            this.nomBody = nomBody;
            this.features = features;
        }

        /// <summary>The pattern made, once the command has run.</summary>
        public IEvaluationPattern Pattern { get; private set; }

        public string Name
        {
            get { return Properties.Resources.Pattern; }
        }

        public void Prepare()
        {
            if (nomBody.IsDeleted || features.Count < 2)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            int seedIndex = 0;
            for (int i = 0; i < features.Count; i++)
            {
                if (features[i].Transform == null || features[i].Transform.IsIdentity)
                {
                    seedIndex = i;
                    break;
                }
            }

            // The features' faces are faces of the master body.
            INominalBody master = Occurrence.GetMaster(nomBody);
            List<IEvaluation> templates = master.GetNominalFaces(features[seedIndex].Faces)
                .Where(f => f != null && !f.IsDeleted).Cast<IEvaluation>().ToList();
            if (templates.Count == 0)
                throw CommandException.Create(Name);

            IList<Matrix> transforms = features.Select(f => f.Transform ?? Matrix.Identity).ToList();
            IEvaluationPattern pattern = PatternCommand.CreateEvaluationPattern(templates, new TransformCommand.JumbledPatternGenerator(transforms),
                Matrix.Identity, true, seedIndex);
            if (pattern == null)
                throw CommandException.Create(Name);
            Pattern = pattern;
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
