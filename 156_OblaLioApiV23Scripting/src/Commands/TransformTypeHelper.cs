/*
 * Translates between the internal MoveType enum and the scripting API's TransformType enum, with
 * one extension method for each direction. Each method maps the three rotations about X, Y and Z
 * and the six translations along one axis or a pair of axes to the member of the same name. As a
 * result, GetInternal(GetExternal(m)) returns m for each of those nine values.
 */
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Api.V23;
using System;

namespace OblaLio.Api.V23.Scripting.Commands
{
    [ScriptEnumConverter]
    static class TransformTypeHelper
    {
        /// <summary>
        /// Any MoveType value other than the nine listed members falls through the switch to the
        /// exception rather than returning a default.
        /// </summary>
        public static TransformType GetExternal(this MoveType type)
        {
            switch (type)
            {
                case MoveType.RotateX:
                    return TransformType.RotateX;
                case MoveType.RotateY:
                    return TransformType.RotateY;
                case MoveType.RotateZ:
                    return TransformType.RotateZ;
                case MoveType.TranslateX:
                    return TransformType.TranslateX;
                case MoveType.TranslateY:
                    return TransformType.TranslateY;
                case MoveType.TranslateZ:
                    return TransformType.TranslateZ;
                case MoveType.TranslateXY:
                    return TransformType.TranslateXY;
                case MoveType.TranslateXZ:
                    return TransformType.TranslateXZ;
                case MoveType.TranslateYZ:
                    return TransformType.TranslateYZ;
            }
            throw new ArgumentOutOfRangeException("type", type, null);
        }

        public static MoveType GetInternal(this TransformType type)
        {
            switch (type)
            {
                case TransformType.RotateX:
                    return MoveType.RotateX;
                case TransformType.RotateY:
                    return MoveType.RotateY;
                case TransformType.RotateZ:
                    return MoveType.RotateZ;
                case TransformType.TranslateX:
                    return MoveType.TranslateX;
                case TransformType.TranslateY:
                    return MoveType.TranslateY;
                case TransformType.TranslateZ:
                    return MoveType.TranslateZ;
                case TransformType.TranslateXY:
                    return MoveType.TranslateXY;
                case TransformType.TranslateXZ:
                    return MoveType.TranslateXZ;
                case TransformType.TranslateYZ:
                    return MoveType.TranslateYZ;
            }
            // An unmapped value such as (TransformType)99 ends here, and the exception reports the
            // parameter name and that value.
            throw new ArgumentOutOfRangeException("type", type, null);
        }
    }
}
