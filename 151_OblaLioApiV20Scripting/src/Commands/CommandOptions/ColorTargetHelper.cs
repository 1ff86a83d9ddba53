using System;

namespace OblaLio.Api.V20.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Converts the V20 colour-target enums to the program's by name, as V17's ColorTargetHelper;
    /// a value with no counterpart throws ArgumentOutOfRangeException.
    /// </summary>
    internal static class ColorTargetHelper
    {
        public static OblaLio.FaceColorTarget GetInternal(this FaceColorTarget type)
        {
            switch (type)
            {
                case FaceColorTarget.Undefined:
                    return OblaLio.FaceColorTarget.Undefined;
                case FaceColorTarget.Face:
                    return OblaLio.FaceColorTarget.Face;
                case FaceColorTarget.Body:
                    return OblaLio.FaceColorTarget.Body;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        public static OblaLio.EdgeColorTarget GetInternal(this EdgeColorTarget type)
        {
            switch (type)
            {
                case EdgeColorTarget.Undefined:
                    return OblaLio.EdgeColorTarget.Undefined;
                case EdgeColorTarget.Edge:
                    return OblaLio.EdgeColorTarget.Edge;
                case EdgeColorTarget.Body:
                    return OblaLio.EdgeColorTarget.Body;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
