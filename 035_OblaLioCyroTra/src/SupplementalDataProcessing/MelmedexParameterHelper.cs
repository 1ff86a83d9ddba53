/*
 * Builds a parameter definition for the Melmedex part manager from a selection that drives a
 * parameter. The group information provider supplies the dimension value, its dimension kind and
 * its value type. The kind and value type choose the parameter type, the selection supplies the
 * name, and count values are rounded to whole numbers. The type mapping and the naming rule are
 * also public on their own, and the parameter reference class reuses the naming rule.
 */
using System;
using CyroTra.SupplementalDataProcessing.ExtensionData;
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public static class MelmedexParameterHelper
    {
        #region API

        public static IMelmedexParameterDefinition CreateParameter(IStoredSelection drivenParameter, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            DimensionType dimType;
            DimensionValueType dimValueType;
            double dimValue;
            // If the provider cannot resolve the dimension, no PmParameter is built and null is
            // returned, so callers must handle a null definition.
            if (!groupInformationProvider.TryGetDimensionValue(drivenParameter, out dimValue, out dimType, out dimValueType))
            {
                return null;
            }

            var parm = new Melmedex.Common.Interop.DSPartMgr.PmParameter
                {
                    Type = GetParameterType(dimType, dimValueType),
                    Name = GetDrivenParameterName(drivenParameter)
                };

            // Count values are rounded half up by adding 0.5 and flooring: 2.5 gives 3, 2.49 gives
            // 2, and -2.5 gives -2.
            if (dimValueType == DimensionValueType.Count)
            {
                parm.Value = (int)Math.Floor(dimValue + 0.5);
            }
            else
            {
                // Every other value type keeps the provider's double unchanged.
                parm.Value = dimValue;
            }

            // The definition keeps the built parameter together with the selection it came from.
            return new MelmedexParameterDefinition(parm, drivenParameter);
        }

        #endregion API

        #region Helper Function

        public static IMelmedexParameterDefinition CreateReplayParameter(IReplayParameterItem replayParameter, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            return null;
        }

        /// <summary>
        /// Uses the same provider lookup as CreateParameter but returns only the success flag and
        /// the value, and discards the dimension kind and value type.
        /// </summary>
        public static bool TryGetParameterValue(IEvaluation drivenParameter, IMelmedexGroupInformationProvider groupInformationProvider, out double value)
        {
            DimensionType dimType;
            DimensionValueType dimValueType;

            return groupInformationProvider.TryGetDimensionValue(drivenParameter, out value, out dimType, out dimValueType);
        }

        /// <summary>
        /// The dimension kind is checked first. The value type only matters for None and for any
        /// kind not listed, so Linear with a Count value type still yields LENGTH.
        /// </summary>
        public static eParameterType GetParameterType(DimensionType dimType, DimensionValueType dimValueType)
        {
            switch (dimType)
            {
                case DimensionType.Linear:
                    return eParameterType.LENGTH;
                case DimensionType.Angular:
                    return eParameterType.ANGLE;
                case DimensionType.Offset:
                    // Offset maps to INPUT rather than to one of the numeric types.
                    return eParameterType.INPUT;
                case DimensionType.None:
                default:
                    if (dimValueType == DimensionValueType.Count)
                    {
                        return eParameterType.INTEGERNUMBER;
                    }

                    return eParameterType.REALNUMBER;
            }
        }

        public static string GetDrivenParameterName(IStoredSelection storedSelection)
        {
            // Named selections are checked first, so an object that is both kinds gets its named
            // selection name.
            if (storedSelection is INamedSelection namedSelection)
            {
                return namedSelection.Name;
            }

            if (storedSelection is INamedScriptParameter parameter)
            {
                return parameter.Name;
            }

            // This should never happen
            return "InvalidName";
        }

        /// <summary>
        /// Maps a nullable script value type to a parameter type. Null and every listed or unlisted
        /// type other than Angle, Double, Int32 and Length give INVALID_PARAMETER, and Length maps
        /// to REALNUMBER rather than LENGTH.
        /// </summary>
        private static eParameterType convertReplayParameterTypeToPmParameterType
            (ScriptValueType? type)
        {
            if (!type.HasValue) return eParameterType.INVALID_PARAMETER;

            if (type.HasValue)
            {
                switch (type.GetValueOrDefault())
                {
                    case ScriptValueType.Angle:
                        return eParameterType.ANGLE;
                    case ScriptValueType.Area:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.Bool:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.BooleanValue:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.Color:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.ColorUI8:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.Double:
                        return eParameterType.REALNUMBER;
                    case ScriptValueType.Frame:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.GeometryCurvature:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.Int32:
                        return eParameterType.INTEGERNUMBER;
                    case ScriptValueType.Int64:
                        return eParameterType.INVALID_PARAMETER;
                    case ScriptValueType.Length:
                        return eParameterType.REALNUMBER;
                    case ScriptValueType.Quaternion:
                        return eParameterType.INVALID_PARAMETER;
                }
            }
            return eParameterType.INVALID_PARAMETER;
        }
        #endregion Helper Functions
    }
}
