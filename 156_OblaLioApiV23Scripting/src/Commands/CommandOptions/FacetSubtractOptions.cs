/*
 * Carries two scripting flags for facet subtraction.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetSubtractOptions
    {
        [OblaLio.Scripting.LocalizedParameterAttribute("KeepOriginal", "ScriptKeepOriginal")]
        public bool KeepOriginal
        {
            get;
            set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("KeepCutter", "ScriptKeepCutter")]
        public bool KeepCutter
        {
            get;
            set;
        }

        /// <summary>
        /// Only KeepOriginal is assigned; KeepCutter keeps the bool default, so both flags still
        /// start false.
        /// </summary>
        public FacetSubtractOptions()
        {
            KeepOriginal = false;
        }
    }
}
