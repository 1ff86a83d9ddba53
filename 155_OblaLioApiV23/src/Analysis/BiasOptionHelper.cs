using BriveVik.MeshModeler;

namespace OblaLio.Api.V23.Analysis
{
    ///<summary>
    ///Maps the <see cref="BiasOption"/> enumeration to and from BriveVik.MeshModeler' enumeration.
    ///</summary>
    internal static class BiasOptionHelper
    {
        // must NEVER change
        ///<summary>
        /// Converts BriveVik.MeshModeler BiasOptions enumeration to <see cref="BiasOption"/> Bias option enumeration.
        ///</summary>
        ///<param name="biasOption">BriveVik.MeshModeler BiasOptions enumeration to convert.</param>
        ///<returns>New BiasOption representing input enumeration.</returns>
        public static BiasOption ToExternal(this BiasOptions biasOption)
        {
            // Any option other than the two listed reads as BiasFactor.
            switch (biasOption)
            {
                case BiasOptions.BiasFactor:
                    return BiasOption.BiasFactor;

                case BiasOptions.SmoothTransition:
                    return BiasOption.SmoothTransition;

                // Uses the same fallback as ToInternal, so an unknown value written and read back
                // stays BiasFactor.
                default:
                    return BiasOption.BiasFactor;
            }
        }

        // must NEVER change
        ///<summary>
        /// Converts <see cref="BiasOption"/> enumeration to BriveVik.MeshModeler BiasOptions enumeration.
        ///</summary>
        ///<param name="biasValue">BiasOption enumeration to convert.</param>
        ///<returns>New BiasOptions representing input enumeration.</returns>
        public static BiasOptions ToInternal(this BiasOption biasValue)
        {
            // Mirrors ToExternal. The fallback is BiasFactor, which is also the option
            // EdgeSizeControlStatic gives new controls.
            switch (biasValue)
            {
                case BiasOption.BiasFactor:
                    return BiasOptions.BiasFactor;

                case BiasOption.SmoothTransition:
                    return BiasOptions.SmoothTransition;

                default:
                    return BiasOptions.BiasFactor;
            }
        }
    }
}
