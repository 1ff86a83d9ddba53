using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// An annotation plane of imported or exported product and manufacturing information: its
    /// origin and x and y directions (arrays of x, y and z), its name, whether its datum plane is
    /// shown and whether its layer is to be made visible, and the annotations on it.
    /// </summary>
    [System.Serializable]
    public class AnnotationView : List<PmiAnnotation>
    {
        private readonly double[] origin;
        private readonly double[] dirX;
        private readonly double[] dirY;
        private readonly string viewName;
        private readonly bool datumIsChecked;
        private readonly bool layerIsVisible;

        /// <summary>
        /// A view without a name whose datum plane is shown and whose layer is left as it is.
        /// </summary>
        public AnnotationView(double[] origin, double[] dirX, double[] dirY)
            : this(origin, dirX, dirY, null, true, false)
        {
        }

        public AnnotationView(double[] origin, double[] dirX, double[] dirY, string viewName, bool datumIsChecked, bool layerIsVisible)
        {
            this.origin = origin;
            this.dirX = dirX;
            this.dirY = dirY;
            this.viewName = viewName;
            this.datumIsChecked = datumIsChecked;
            this.layerIsVisible = layerIsVisible;
        }

        public double[] Origin
        {
            get { return origin; }
        }

        public double[] DirX
        {
            get { return dirX; }
        }

        public double[] DirY
        {
            get { return dirY; }
        }

        public string ViewName
        {
            get { return viewName; }
        }

        public bool DatumIsChecked
        {
            get { return datumIsChecked; }
        }

        public bool LayerIsVisible
        {
            get { return layerIsVisible; }
        }

        /// <summary>The first annotation on the view, or null when it has none.</summary>
        public PmiAnnotation GetFirstMember()
        {
            return Count > 0 ? this[0] : null;
        }
    }
}
