using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes an Icepak enclosure of each body with the modeler's enclosure operation: each of the
    /// six sides (min and max X, Y, Z) is a thin boundary (thickened face and split) or not (trim
    /// and stitch). The enclosure is a new body marked as an Icepak enclosure (a shelled box);
    /// the original is deleted unless it is preserved.
    /// </summary>
    public sealed class IcepakEnclosureCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly IList<bool> thinOptions;
        private readonly bool preserveOriginal;

        public IcepakEnclosureCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool minXThin, bool maxXThin, bool minYThin, bool maxYThin,
            bool minZThin, bool maxZThin, bool preserveOriginal)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            thinOptions = new List<bool> { minXThin, maxXThin, minYThin, maxYThin, minZThin, maxZThin };
            this.preserveOriginal = preserveOriginal;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>The enclosures made.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        /// <summary>Whether the modeler warned that a side could not be trimmed and stitched.</summary>
        public bool WarningNeeded { get; private set; }

        public string Name
        {
            get { return "Icepak Enclosure"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (INominalBody master in bodies.Where(b => b != null && !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList())
            {
                bool warningNeeded;
                ISolidBody enclosure = ((ISolidBodyInternal)master.Form.Body).IcepakEnclosure(new CopyTracker(TrackerOptions.None), thinOptions, out warningNeeded);
                WarningNeeded |= warningNeeded;
                if (enclosure == null)
                    continue;
                INominalBody nomBody = NominalBody.Create(master.Parent, enclosure);
                IcepakBodyAspect.Create(nomBody, IcepakObjectType.IcepakEnclosure, IcepakGeometryType.ShelledBox);
                CreatedBodies.Add(nomBody);
                if (!preserveOriginal)
                    master.Delete();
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
