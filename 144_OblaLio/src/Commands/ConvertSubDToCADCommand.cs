using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts SubD bodies to CAD bodies (their faces as stitched patches) in the same part, with
    /// the SubD body's name, layer and appearance (SubDivHelper.ConvertSubDBodyToCAD). With
    /// preserveCage the SubD body (and its control cage) stays beside the CAD body; otherwise the
    /// CAD body takes its place. Bodies that are not SubD bodies are left as they are. The
    /// modeler's conversion has no fillet or convert-back option: addFillets and convertBack are
    /// taken as the callers give them and change nothing here.
    /// </summary>
    public sealed class ConvertSubDToCADCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly bool preserveCage;

        public ConvertSubDToCADCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool addFillets = false, bool preserveCage = false,
            bool convertBack = false)
            : base(window)
        {
            this.bodies = (bodies ?? new List<INominalBody>()).Where(b => b != null).Distinct().ToList();
            this.preserveCage = preserveCage;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The CAD bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Convert SubD to Solid"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody body in bodies)
            {
                if (body.IsDeleted)
                    continue;
                INominalBody cadBody;
                if (SubDivHelper.ConvertSubDBodyToCAD(Occurrence.GetMaster(body), out cadBody, !preserveCage))
                    CreatedBodies.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(body, cadBody));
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
