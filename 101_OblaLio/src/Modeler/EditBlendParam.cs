/*
 * Holds a start and end surface parameter with a trimmed curve, and reports which parameter, U or
 * V, stays fixed between the two points.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public struct EditBlendParam
    {
        /// <summary>
        /// Returned when U and V both match or both differ.
        /// </summary>
        private const UorV InvalidAlignment = unchecked((UorV)int.MinValue);

        public ParamUV Start;
        public ParamUV End;
        public ITrimmedCurve Curve;
        public EditBlendParam(ParamUV start, ParamUV end, ITrimmedCurve curve)
        {
            Start = start;
            End = end;
            Curve = curve;
        }

        public UorV UVAlignment
        {
            get
            {
                // The loop body returns on its first pass. For example, Start (0.5, 0.1) and End
                // (0.5, 0.9) have equal U and different V, so U is returned.
                for (; ; )
                {
                    bool uEqual = Accuracy.EqualDoubles(Start.U, End.U);
                    bool vEqual = Accuracy.EqualDoubles(Start.V, End.V);
                    if (uEqual && !vEqual)
                    {
                        return UorV.U;
                    }
                    else
                    {
                        if (vEqual && !uEqual)
                        {
                            return UorV.V;
                        }
                        else
                        {
                            return InvalidAlignment;
                        }
                    }
                }

            }
        }
    }
}
