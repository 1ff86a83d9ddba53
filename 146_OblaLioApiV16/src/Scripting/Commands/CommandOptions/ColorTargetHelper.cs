/*
 * Converts face and edge color targets in both directions, as extension methods, between the
 * OblaLio-level FaceColorTarget and EdgeColorTarget enums and the unqualified enums of the same
 * names. Each method is a one-to-one switch over Undefined, one specific target (Face or Edge) and
 * Body, so converting a value one way and back returns the starting value. Any value outside the
 * listed members, such as an integer cast to the enum, throws ArgumentOutOfRangeException and is
 * never mapped to a default.
 */
using System;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    internal static class ColorTargetHelper
    {
        /// <summary>
        /// Maps member by member by name, not by numeric value: Undefined stays Undefined, Face
        /// stays Face and Body stays Body.
        /// </summary>
        public static FaceColorTarget GetExternal(this OblaLio.FaceColorTarget type)
        {
            switch (type)
            {
                case OblaLio.FaceColorTarget.Undefined:
                    return FaceColorTarget.Undefined;
                case OblaLio.FaceColorTarget.Face:
                    return FaceColorTarget.Face;
                case OblaLio.FaceColorTarget.Body:
                    return FaceColorTarget.Body;
                default:
                    // The exception names the parameter "type" and carries the rejected value, so
                    // a member added to one enum but not to this switch fails at its first
                    // conversion.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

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

        public static EdgeColorTarget GetExternal(this OblaLio.EdgeColorTarget type)
        {
            switch (type)
            {
                case OblaLio.EdgeColorTarget.Undefined:
                    return EdgeColorTarget.Undefined;
                case OblaLio.EdgeColorTarget.Edge:
                    return EdgeColorTarget.Edge;
                case OblaLio.EdgeColorTarget.Body:
                    return EdgeColorTarget.Body;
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
