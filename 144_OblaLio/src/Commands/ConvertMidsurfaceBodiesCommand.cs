using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Converts bodies into midsurface bodies of a uniform thickness: each body is replaced by a
    /// midsurface body of the same shape that takes over its identity (its faces and edges keep
    /// their references). Midsurface bodies already, and bodies the thickness can't be given to,
    /// are left as they are.
    /// </summary>
    public sealed class ConvertMidsurfaceBodiesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly double thickness;
        private readonly bool select;

        public ConvertMidsurfaceBodiesCommand(IInteractionWindow window, ICollection<INominalBody> bodies, double thickness, bool select)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.thickness = thickness;
            this.select = select;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>
        /// The midsurface body made from the body, of the thickness given; null when the thickness
        /// is too small to be a thickness.
        /// </summary>
        public static INominalMidsurfaceBody ConvertToMidSurfaceBody(INominalBody nomBody, double thickness)
        {
            return NominalMidsurfaceBody.CreateFrom(nomBody, thickness);
        }

        /// <summary>The midsurface bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Convert to Midsurface"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<INominalBody>();
            foreach (INominalBody body in bodies.Where(b => b != null && !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList())
            {
                if (body is INominalMidsurfaceBody)
                    continue;
                INominalMidsurfaceBody midsurface = ConvertToMidSurfaceBody(body, thickness);
                if (midsurface != null)
                    created.Add(midsurface);
            }
            if (select && created.Count > 0)
                ((IHasSelection)Window.RootContext).Selection = created.Cast<IEvaluation>().ToList();
            CreatedBodies = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
