using Frame = OblaLio.Api.V17.Geometry.Frame;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options specific to the <see cref="EnclosureCommand"/>. 
    /// </summary>
    public class EnclosureOptions
    {
        /// <summary>
        /// Whether to subtract the Enclosure from the underlying body, or to return a new result body. Defaults to True.
        /// </summary>
        public bool Subtract { get; set; }

        /// <summary>
        /// What type of enclosure to create. Defaults to <see cref="EnclosureType.Box"/>
        /// </summary>
        public EnclosureType EnclosureType { get; set; }

        /// <summary>
        /// The proportion by which to extend the cushion when creating a default axis aligned minimal box or cylinder. Defaults to 0.25.
        /// </summary>
        /// <value>
        /// The size of the cushion.
        /// </value>
        public double CushionProportion { get; set; }

        /// <summary>
        /// An explicit set of cushion values for creating a box, cylinder or sphere.
        /// </summary>
        public IEnclosureCushion EnclosureCushion { get; set; }

        /// <summary>
        /// Frame along which the principal axes of the enclosure are placed. Defaults to <see cref="Frame.World"/>. 
        /// if the underlying body is a component instance then the Frame will use the Frame of the components 
        /// master / reference component.
        /// </summary>
        public Frame Frame { get; set; }

        /// <summary>
        /// Body to be used for the custom enclosure. Defaults to null.
        /// </summary>
        public IDesignBody CustomBody { get; set; }

        /// <summary>
        /// Creates and initializes a new EnclosureCommandOptions with defaults. 
        /// </summary>
        public EnclosureOptions()
        {
            // Subtract defaults to true, so the enclosure is taken from the body and no separate
            // result body is returned.
            Subtract = true;
            EnclosureType = CommandOptions.EnclosureType.Box;
            // CushionProportion 0.25 is used only for the default axis-aligned minimal box or
            // cylinder; an explicit EnclosureCushion supplies its own values.
            CushionProportion = 0.25;
            Frame = Frame.World;
            // EnclosureCushion is left null, so the proportion-based cushion applies until one is
            // set.
            CustomBody = null;
        }
    }
}
