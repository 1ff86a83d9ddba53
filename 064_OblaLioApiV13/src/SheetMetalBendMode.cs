namespace OblaLio.Api.V13
{
    using UI = OblaLio.UserInterface;

    /// <summary>
    /// Describes the mode used when creating a sheet metal bend.
    /// </summary>
    public enum SheetMetalBendToolMode
    {
        /// <summary>
        /// Specifies a bend left the material in the same surface.
        /// </summary>
        Bend,

        /// <summary>
        /// Specifies a joggle, whose S-shape causes a region of the material to be
        /// lifted out of the current surface
        /// </summary>
        Joggle,

        /// <summary>
        /// Specifies a bead that lifts a region out of the surface towards a single direction.
        /// 
        /// Example use might include stiffening a panel.
        /// </summary>
        Bead,

        /// <summary>
        /// Specifies a cross break, that creates depressed/raised slashes in a material.
        /// 
        /// Example use might include creating surface textures.
        /// </summary>
        CrossBreak,
    };

    static class SheetMetalBendModeHelper
    {
        /// <summary>
        /// Maps modes one to one; any unlisted internal value falls back to Bend instead of
        /// throwing.
        /// </summary>
        public static SheetMetalBendToolMode ToExternal(this UI.SheetMetalBendToolMode mode)
        {
            switch (mode)
            {
                case UI.SheetMetalBendToolMode.Bend:
                    return SheetMetalBendToolMode.Bend;
                case UI.SheetMetalBendToolMode.Joggle:
                    return SheetMetalBendToolMode.Joggle;
                case UI.SheetMetalBendToolMode.Bead:
                    return SheetMetalBendToolMode.Bead;
                case UI.SheetMetalBendToolMode.CrossBreak:
                    return SheetMetalBendToolMode.CrossBreak;
                default:
                    return SheetMetalBendToolMode.Bend;
            }
        }

        /// <summary>
        /// An out-of-range public value also becomes Bend, so an invalid mode passes silently
        /// rather than failing.
        /// </summary>
        public static UI.SheetMetalBendToolMode ToInternal(this SheetMetalBendToolMode mode)
        {
            switch (mode)
            {
                case SheetMetalBendToolMode.Bend:
                    return UI.SheetMetalBendToolMode.Bend;
                case SheetMetalBendToolMode.Joggle:
                    return UI.SheetMetalBendToolMode.Joggle;
                case SheetMetalBendToolMode.Bead:
                    return UI.SheetMetalBendToolMode.Bead;
                case SheetMetalBendToolMode.CrossBreak:
                    return UI.SheetMetalBendToolMode.CrossBreak;
                default:
                    return UI.SheetMetalBendToolMode.Bend;
            }
        }
    }
}
