/*
 * Holds the settings a new sketch curve is created with: name, layer, parent container,
 * construction and infinite flags, override colour, line style and line weight, and default
 * visibility. Values are either copied from an existing curve, with the parent, layer or colour
 * optionally replaced, or given as a parent and layer plus optional extras. Every field is
 * readonly and set only in the constructors, so an instance never changes after construction.
 * Fields that a constructor does not set keep their defaults: null, false or the default
 * LineWeight.
 */
namespace OblaLio.Sketch
{
    using System.Drawing;
    using Geometry;

    public class SketchCurveCreationInfo
    {
        public SketchCurveCreationInfo(ISketchCurve existingCurve)
        {
            this.layer = existingCurve.Layer;
            this.parent = existingCurve.Parent;
            this.isConstruction = existingCurve.IsConstruction;
            this.isInfinite = existingCurve.IsInfinite;
            // The override colour is read from the object that Occurrence.GetMaster returns for
            // the curve; when that object does not implement IHasMasterColor, no override colour
            // is kept.
            IHasMasterColor masterColor = Occurrence.GetMaster(existingCurve) as IHasMasterColor;
            this.overrideColor = (masterColor == null) ? null : masterColor.MasterOverrideColor;
            this.overrideLineStyle = existingCurve.OverrideLineStyle;
            this.overrideLineWeight = existingCurve.OverrideLineWeight;
            this.defaultVisibility = (existingCurve as IHasMasterVisibility).MasterOverrideVisibility;
            // A curve without a caption yields a null name.
            ICaption caption = CaptionHelper.GetCaption(existingCurve);
            this.name = (caption == null) ? null : caption.Name;
        }

        /// <summary>
        /// Copies everything from the existing curve first, then replaces only the parent.
        /// </summary>
        public SketchCurveCreationInfo(ISketchCurve existingCurve, ISketchCurveContainer newParent) : this(existingCurve)
        {
            this.parent = newParent;
        }

        public SketchCurveCreationInfo(ISketchCurve existingCurve, ISketchCurveContainer newParent, ILayer newLayer) : this(existingCurve)
        {
            this.parent = newParent;
            this.layer = newLayer;
        }

        /// <summary>
        /// The given colour replaces the copied one even when it is null, so passing null clears a
        /// colour the existing curve had.
        /// </summary>
        public SketchCurveCreationInfo(ISketchCurve existingCurve, ISketchCurveContainer newParent, ILayer newLayer, Color? overrideColor) : this(existingCurve)
        {
            this.parent = newParent;
            this.layer = newLayer;
            this.overrideColor = overrideColor;
        }

        /// <summary>
        /// The construction and infinite flags stay false, and the overrides, visibility and name
        /// stay null or default.
        /// </summary>
        public SketchCurveCreationInfo(ISketchCurveContainer parent, ILayer currentLayer)
        {
            this.layer = currentLayer;
            this.parent = parent;
        }

        public SketchCurveCreationInfo(ISketchCurveContainer parent, ILayer currentLayer, string name) : this(parent, currentLayer)
        {
            this.name = name;
        }

        public SketchCurveCreationInfo(ISketchCurveContainer parent, ILayer currentLayer, Color? overrideColor, bool? defaultVisibility)
            : this(parent, currentLayer)
        {
            this.overrideColor = overrideColor;
            this.defaultVisibility = defaultVisibility;
        }

        /// <summary>
        /// Chains to the four-argument constructor with no default visibility.
        /// </summary>
        public SketchCurveCreationInfo(ISketchCurveContainer parent, ILayer currentLayer, Color? overrideColor) : this(parent, currentLayer, overrideColor, null)
        {
        }

        /// <summary>
        /// Chains through the colour-only constructor, so default visibility stays null.
        /// </summary>
        public SketchCurveCreationInfo(ISketchCurveContainer parent, ILayer currentLayer, Color? overrideColor, ILineStyle overrideLineStyle, LineWeight overrideLineWeight) : this(parent, currentLayer, overrideColor)
        {
            this.overrideLineStyle = overrideLineStyle;
            this.overrideLineWeight = overrideLineWeight;
        }

        public string Name { get { return this.name; } }
        public ILayer Layer { get { return this.layer; } }
        public ISketchCurveContainer Parent { get { return this.parent; } }
        public bool IsConstruction { get { return this.isConstruction; } }
        public bool IsInfinite { get { return this.isInfinite; } }
        public Color? OverrideColor { get { return this.overrideColor; } }
        public ILineStyle OverrideLineStyle { get { return this.overrideLineStyle; } }
        public LineWeight OverrideLineWeight { get { return this.overrideLineWeight; } }
        public bool? DefaultVisibility { get { return this.defaultVisibility; } }

        private readonly ILayer layer;
        private readonly ISketchCurveContainer parent;
        private readonly bool isConstruction;
        private readonly bool isInfinite;
        private readonly Color? overrideColor;
        private readonly ILineStyle overrideLineStyle;
        private readonly LineWeight overrideLineWeight;
        private readonly bool? defaultVisibility;
        private readonly string name;
    }
}
