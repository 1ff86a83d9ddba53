using System;
using System.Collections.Generic;
using V17Helper = OblaLio.Api.V17.Scripting.Internal.ScriptingHelper;

namespace OblaLio.Api.V18.Scripting.Internal
{
    /// <summary>
    /// Turns recorded selections and command parameters into script text for the V18 commands and
    /// script generators. The V18 scripts use the same selection, unit and value syntax as the
    /// previous version's, so each member writes its text through the V17 scripting helper.
    /// </summary>
    public static class ScriptingHelper
    {
        /// <summary>
        /// Writes a selection of plain evaluations in the given mode (the recorder's mode when null).
        /// </summary>
        public static string GenerateSelection(IEnumerable<IEvaluation> evals, ScriptSelectionMode? scriptSelectionMode = null)
        {
            return V17Helper.GenerateSelection(evals, scriptSelectionMode);
        }

        /// <summary>
        /// Writes one SelectionPoint.Create call for an evaluation, at the given curve or surface
        /// parameters (none: the object itself).
        /// </summary>
        public static string GenerateSelectionPoint(IEvaluation eval, double?[] parameters = null, ScriptSelectionMode? scriptSelectionMode = null)
        {
            return V17Helper.GenerateSelectionPoint(eval, parameters, scriptSelectionMode);
        }

        public static string GenerateCodeForAngle(double angle)
        {
            return V17Helper.GenerateCodeForAngle(angle);
        }

        public static string GenerateCodeForLength(double? len)
        {
            return V17Helper.GenerateCodeForLength(len);
        }

        public static string GenerateCodeForLength(double len)
        {
            return V17Helper.GenerateCodeForLength(len);
        }

        public static string GenerateCodeForParameter(object parameter, string paramName = null)
        {
            return V17Helper.GenerateCodeForParameter(parameter, paramName);
        }

        /// <summary>
        /// Converts between two enums by member name.
        /// </summary>
        public static T1 ConvertEnum<T1, T2>(T2 from)
            where T1 : struct, IConvertible
            where T2 : struct, IConvertible
        {
            return V17Helper.ConvertEnum<T1, T2>(from);
        }
    }
}
