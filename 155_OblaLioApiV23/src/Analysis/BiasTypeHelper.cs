using BriveVik.MeshModeler;

namespace OblaLio.Api.V23.Analysis
{
    ///<summary>
    ///Maps the <see cref="BiasType"/> enumeration to and from BriveVik.MeshModeler' enumeration.
    ///</summary>
    internal static class BiasTypeHelper
    {
        ///<summary>
        ///Converts BriveVik.MeshModeler.AnalysisMeshControlBiasType enumeration to <see cref="BiasType"/> Bias type enumeration.
        ///</summary>
        ///<param name="biasType">BriveVik.MeshModeler.AnalysisMeshControlBiasType enumeration to convert</param>
        ///<returns>New BiasType representing input enumeration</returns>
        public static BiasType ToExternal(this BriveVik.MeshModeler.AnalysisMeshControlBiasType biasType)
        {
            // Any value not listed falls back to Right, so an unmapped mesh-modeler bias type
            // reads as Right instead of failing.
            switch (biasType)
            {
                case AnalysisMeshControlBiasType.None:
                    return BiasType.None;

                case AnalysisMeshControlBiasType.Right:
                    return BiasType.Right;

                case AnalysisMeshControlBiasType.Left:
                    return BiasType.Left;

                case AnalysisMeshControlBiasType.Out:
                    return BiasType.Out;

                case AnalysisMeshControlBiasType.In:
                    return BiasType.In;

                case AnalysisMeshControlBiasType.Edge:
                    return BiasType.Edge;
                // Uses the same fallback as ToInternal, so both directions agree on Right.
                default:
                    return BiasType.Right;
            }
        }

        // must NEVER change
        ///<summary>
        ///Converts <see cref="BiasType"/> Bias type enumeration to BriveVik.MeshModeler.AnalysisMeshControlBiasType enumeration.
        ///</summary>
        ///<param name="biasValue">BiasType to convert</param>
        ///<returns>BriveVik.MeshModeler.AnalysisMeshControlBiasType representing input enumeration</returns>
        public static BriveVik.MeshModeler.AnalysisMeshControlBiasType ToInternal(this BiasType biasValue)
        {
            // Mirrors ToExternal case for case, so the six listed values round-trip unchanged. An
            // unlisted BiasType is written as Right.
            switch (biasValue)
            {
                case BiasType.None:
                    return AnalysisMeshControlBiasType.None;

                case BiasType.Right:
                    return AnalysisMeshControlBiasType.Right;

                case BiasType.Left:
                    return AnalysisMeshControlBiasType.Left;

                case BiasType.Out:
                    return AnalysisMeshControlBiasType.Out;

                case BiasType.In:
                    return AnalysisMeshControlBiasType.In;

                case BiasType.Edge:
                    return AnalysisMeshControlBiasType.Edge;
                default:
                    return AnalysisMeshControlBiasType.Right;
            }
        }
    }
}
