using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the baseline of the thin walls (offset relationships) the given faces belong to:
    /// the face itself, the other face of its relationship or the midplane between them; None
    /// leaves the baselines as they are. Without faces it takes the faces selected in the window.
    /// </summary>
    public sealed class AssignThinBaselineCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly BaselineOptions options;

        public AssignThinBaselineCommand(IInteractionWindow window, BaselineOptions options)
            : this(window, null, options)
        {
        }

        public AssignThinBaselineCommand(IInteractionWindow window, ICollection<INominalFace> faces, BaselineOptions options)
            : base(window)
        {
            this.faces = faces;
            this.options = options;
        }

        public string Name
        {
            get { return "Assign Thin Baseline"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<INominalFace> thinFaces = this.faces ?? Window.RootContext.FilterSelection<INominalFace>();
            IDictionary<IOffsetRelationship, INominalFace> relationships = ThinCommandHelper.GetSelectedThinFaceRelationships(thinFaces);
            if (relationships.Count == 0)
                throw CommandException.Create(Name);
            foreach (KeyValuePair<IOffsetRelationship, INominalFace> pair in relationships)
            {
                IOffsetRelationship relationship = pair.Key;
                INominalFace face = Occurrence.GetMaster(pair.Value);
                switch (this.options)
                {
                    case BaselineOptions.ThisFace:
                        relationship.BaselineFace = face;
                        break;
                    case BaselineOptions.OtherFace:
                        relationship.BaselineFace = relationship.GetOtherFace(face);
                        break;
                    case BaselineOptions.Center:
                        relationship.Baseline = OffsetRelationshipBaseline.Center;
                        break;
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
