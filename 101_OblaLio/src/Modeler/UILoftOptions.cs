/*
 * Keeps the loft choices made in a user interface: twelve per-instance flags that start false, and
 * three view settings (CenterLine, ShowUVgrid, UVscale) backed by static fields, so every instance
 * reads and writes the same three values. The copy constructor copies the instance flags one by
 * one, and the static settings need no copying because the copy already shares them.
 */
namespace OblaLio.Modeler
{
    public class UILoftOptions
    {
        public UILoftOptions()
        {
        }

        /// <summary>
        /// A copy of the other options' per-instance settings.
        /// </summary>
        public UILoftOptions(UILoftOptions other)
        {
            // Passing null throws NullReferenceException on this first read. Any new instance
            // property must also be added here, or copies will keep its default.
            RuledSegments = other.RuledSegments;
            Periodic = other.Periodic;
            LocalGuide = other.LocalGuide;
            Solid = other.Solid;
            RotationalSegments = other.RotationalSegments;
            PreferSkinning = other.PreferSkinning;
            ClockIt = other.ClockIt;
            MergeWireCoedges = other.MergeWireCoedges;
            SheetMetalBlend = other.SheetMetalBlend;
            NormalToCenterlineBlend = other.NormalToCenterlineBlend;
            OptimizeTolerance = other.OptimizeTolerance;
            TightSurfaceTolerance = other.TightSurfaceTolerance;
        }

        public bool RuledSegments { get; set; }
        public bool Periodic { get; set; }
        public bool LocalGuide { get; set; }
        public bool Solid { get; set; }
        public bool RotationalSegments { get; set; }
        public bool PreferSkinning { get; set; } // Desired method: Skinning
        public bool ClockIt { get; set; }
        public bool MergeWireCoedges { get; set; }
        public bool SheetMetalBlend { get; set; }
        public bool NormalToCenterlineBlend { get; set; }
        /// <summary>
        /// Setting this on any instance changes it for all instances, including copies made
        /// earlier.
        /// </summary>
        public bool CenterLine { 
            get 
            {
                return centerLine; 
            } 
            set
            {
                centerLine = value;
            }
        }
        public bool ShowUVgrid
        {
            get
            {
                return showUVgrid;
            }
            set
            {
                showUVgrid = value;
            }
        }
        public float UVscale
        {
            get
            {
                return uvScale;
            }
            set
            {
                uvScale = value;
            }
        }
        public bool OptimizeTolerance { get; set; }
        public bool TightSurfaceTolerance { get; set; }

        /// <summary>
        /// These start at true, true and 1 and then keep whatever value was last set through any
        /// instance.
        /// </summary>
        private static bool centerLine = true;
        private static bool showUVgrid = true;
        private static float uvScale = 1;
    }
}
