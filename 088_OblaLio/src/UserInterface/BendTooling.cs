using System.Linq;

using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Stores information overriding the default Bend ToolType VeeDieWidth and ToolRadius settings on a per eval or design basis.
    /// </summary>
    public class BendTooling
    {
        /// <summary>
        /// Initializes a new instance of BendTooling class from a give VeeDieWidth and ToolRadius.
        /// </summary>
        /// <param name="veeDieWidth">The width of the opening in the V die.</param>
        /// <param name="toolRadius">The tool radius of the top punch.</param>
        public BendTooling(double veeDieWidth, double toolRadius)
        {
            // Both values are stored as given, with no range check; zero or negative widths and
            // radii pass through unchanged.
            this.VeeDieWidth = veeDieWidth;
            // The setters are private, so an instance never changes after construction; to alter
            // tooling, assign a new BendTooling.
            this.ToolRadius = toolRadius;
        }

        /// <summary>
        /// Gets the width of the opening in the V die.
        /// </summary>
        public double VeeDieWidth { get; private set; }

        /// <summary>
        /// Gets the tool radius of the top punch.
        /// </summary>
        public double ToolRadius { get; private set; }

    }
}
