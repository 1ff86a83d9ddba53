/*
 * Carries the scripting options for facet thickening, with a thickness seeded from a mutable
 * static default, an inward starting direction and self-intersection handling switched on.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetThickenOptions
    {
        /// <summary>
        /// At 1e-4 this default is one tenth of FacetShellOptions.DefaultThickness (1e-3) and equal
        /// to its DefaultInFillThickness.
        /// </summary>
        internal static double DefaultThickness = 1e-4;
        
        [OblaLio.Scripting.ValueParameterAttribute("Thickness", OblaLio.ScriptValueType.ModelPhysicalLength, double.MinValue, double.MaxValue, true, "ScriptThickness")]
        public double Thickness
        {
            get;
            set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("Direction", "ScriptDirection")]
        public ThickenDirection Direction
        {
            get;
            set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("FixSelfIntersections", "ScriptFixSelfIntersections")]
        public bool FixSelfIntersections
        {
            get;
            set;
        }

        public FacetThickenOptions()
        {
            Thickness = DefaultThickness;
            FixSelfIntersections = true;
            Direction = ThickenDirection.Inward;
        }
    }
}
