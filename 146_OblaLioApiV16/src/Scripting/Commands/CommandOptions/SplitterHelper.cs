/*
 * Converts SplitterType values between the scripting enum and OblaLio.Commands.SplitterType, with
 * one extension method per direction. Both switches cover the same four members (EdgeOrFacePoint,
 * OneEdgePerpendicular, TwoEdge and FaceOrCurves), so a value converted one way and back is
 * unchanged.
 */
using System;
using OblaLio.Commands;
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Helper class to convert between SplitterType enums.
    /// </summary>
    internal static class SplitterHelper
    {
        internal static OblaLio.Commands.SplitterType GetInternalInfillType(this SplitterType type)
        {
            switch (type)
            {
                case SplitterType.EdgeOrFacePoint:
                    return OblaLio.Commands.SplitterType.EdgeOrFacePoint;
                case SplitterType.OneEdgePerpendicular:
                    return OblaLio.Commands.SplitterType.OneEdgePerpendicular;
                case SplitterType.TwoEdge:
                    return OblaLio.Commands.SplitterType.TwoEdge;
                case SplitterType.FaceOrCurves:
                    return OblaLio.Commands.SplitterType.FaceOrCurves;
                default:
                    // There is no fallback: an unmapped value throws ArgumentOutOfRangeException,
                    // with the parameter name taken from nameof. A new member in either enum must
                    // be added to both switches.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// This is the reverse of the method above, with the same four cases and the same exception
        /// for anything else.
        /// </summary>
        internal static SplitterType GetExternalInfillType(this OblaLio.Commands.SplitterType type)
        {
            switch (type)
            {
                case OblaLio.Commands.SplitterType.EdgeOrFacePoint:
                    return SplitterType.EdgeOrFacePoint;
                case OblaLio.Commands.SplitterType.OneEdgePerpendicular:
                    return SplitterType.OneEdgePerpendicular;
                case OblaLio.Commands.SplitterType.TwoEdge:
                    return SplitterType.TwoEdge;
                case OblaLio.Commands.SplitterType.FaceOrCurves:
                    return SplitterType.FaceOrCurves;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

    }
}
