using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Subdivides SubD bodies: the modeler subdivides each body's control cage the number of times
    /// given (each time every cage face is split), changing the body in place, and brings its cage
    /// bodies up to date. Bodies that are not SubD bodies are left as they are.
    /// </summary>
    public sealed class SubDSubdivideCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly int count;

        public SubDSubdivideCommand(IInteractionWindow window, ICollection<INominalBody> bodies, int count)
            : base(window)
        {
            this.bodies = (bodies ?? new List<INominalBody>()).Where(b => b != null).Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
            this.count = count;
        }

        public string Name
        {
            get { return "Subdivide SubD"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody body in bodies)
            {
                if (body.IsDeleted || !(body.Form.Body is ISubDivBody))
                    continue;
                for (int i = 0; i < count; i++)
                {
                    ICollection<ISolidBody> cageBodies = DefaultModeler.Modeler.GetSubDivisonControlCageBodies(body.Form.Body) ?? new List<ISolidBody>();
                    DefaultModeler.Modeler.SubDivisionSurfaceSubDivide(body.Form.Body, ref cageBodies, new BodyTracker(body));
                    if (cageBodies == null)
                        continue;
                    foreach (ISolidBody cage in cageBodies)
                        DefaultModeler.Modeler.UpdateControlCageBody(cage, new BodyTracker(body), true);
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
