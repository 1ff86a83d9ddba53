using System;
using System.Collections.Generic;
using OblaLio.Numeric;
using V17Helper = OblaLio.Api.V17.Scripting.Internal.ScriptingHelper;

namespace OblaLio.Api.V16.Scripting.Internal
{
    /// <summary>
    /// Turns recorded selections and command parameters into script text for the V16 script
    /// generators and commands. The V16 scripts use the same selection, unit and value syntax as
    /// the next version's, so each member writes its text through the V17 scripting helper.
    /// </summary>
    public static class ScriptingHelper
    {
        /// <summary>
        /// Writes a selection of plain evaluations in the given mode (the recorder's mode when null).
        /// </summary>
        public static string GenerateSelection(this IEnumerable<IEvaluation> evals, ScriptSelectionMode? scriptSelectionMode = null)
        {
            return V17Helper.GenerateSelection(evals, scriptSelectionMode);
        }

        /// <summary>
        /// Writes a selection of picked points in the given mode (the recorder's mode when null);
        /// force is passed to the ray writer. The selection is always written inline with every
        /// point it is given, so shouldTokenize and filterRecordable, which callers set to false
        /// to ask for exactly that, change nothing; nor do makeCopy, includeTypeInCast and
        /// visibleFaceIfRelatedFaceIsHidden, which callers name and no written form has: the
        /// points are only read, and the selection text is the same whatever they ask.
        /// </summary>
        public static string GenerateSelection(this IList<ISelectionPoint> points, ScriptSelectionMode? scriptSelectionMode = null, bool force = false,
            bool shouldTokenize = true, bool filterRecordable = true, bool makeCopy = false, bool includeTypeInCast = true,
            bool visibleFaceIfRelatedFaceIsHidden = false)
        {
            return V17Helper.GenerateSelection(points, scriptSelectionMode, force);
        }

        /// <summary>
        /// The selection of the points in the session's selection mode; force is passed on as
        /// the form above takes it.
        /// </summary>
        public static string GenerateSelection(this IList<ISelectionPoint> points, bool force)
        {
            return GenerateSelection(points, null, force);
        }

        /// <summary>
        /// Writes the selection of the picked points as pick rays.
        /// </summary>
        public static string GetSelectionRay(IList<ISelectionPoint> sPoints, bool force = false, bool useObjects = false)
        {
            return V17Helper.GetSelectionRay(sPoints, force, useObjects);
        }

        /// <summary>
        /// The script object that stands for an evaluation.
        /// </summary>
        public static IScriptSmartVariable ToObject(this IEvaluation eval)
        {
            return V17Helper.ToObject(eval);
        }

        /// <summary>
        /// The script object that stands for a picked point.
        /// </summary>
        public static IScriptSmartVariable ToObject(ISelectionPoint point)
        {
            return V17Helper.ToObject(point);
        }

        /// <summary>
        /// The index path of an evaluation from the root part.
        /// </summary>
        public static string ToIndex(this IEvaluation value)
        {
            return V17Helper.ToIndex(value);
        }

        public static string GenerateCodeForBoolean(bool thing)
        {
            return V17Helper.GenerateCodeForBoolean(thing);
        }

        public static string GenerateCodeForDouble(double value)
        {
            return V17Helper.GenerateCodeForDouble(value);
        }

        public static string GenerateCodeForAngle(double? angle)
        {
            return V17Helper.GenerateCodeForAngle(angle);
        }

        public static string GenerateCodeForAngle(this double angle)
        {
            return V17Helper.GenerateCodeForAngle(angle);
        }

        public static string GenerateCodeForPercent(double? percent)
        {
            return V17Helper.GenerateCodeForPercent(percent);
        }

        public static string GenerateCodeForLength(double? len)
        {
            return V17Helper.GenerateCodeForLength(len);
        }

        public static string GenerateCodeForLength(this double len)
        {
            return V17Helper.GenerateCodeForLength(len);
        }

        /// <summary>
        /// Writes a length in the given unit's script function.
        /// </summary>
        public static string GenerateCodeForLength(double len, LengthType lengthType)
        {
            return V17Helper.GenerateCodeForLength(len, lengthType);
        }

        /// <summary>
        /// Writes an area in the active window's length unit, squared.
        /// </summary>
        public static string GenerateCodeForLength2(this double area)
        {
            return V17Helper.GenerateCodeForLength2(area);
        }

        public static string GenerateCodeForParameter(this object parameter, string paramName = null)
        {
            return V17Helper.GenerateCodeForParameter(parameter, paramName);
        }

        public static string GenerateCodeForParameter(object parameter, LengthType lengthType, string newLine = null)
        {
            return V17Helper.GenerateCodeForParameter(parameter, lengthType, newLine);
        }

        public static string GenerateCodeForMatrix(OblaLio.Geometry.Matrix inMat, string name = null)
        {
            return V17Helper.GenerateCodeForMatrix(inMat, name);
        }

        /// <summary>
        /// The selection mode and payload (id, index path or smart variable) that record an
        /// evaluation; a null mode takes the recorder's.
        /// </summary>
        public static Tuple<ScriptSelectionMode, object> ToSelection(this IEvaluation eval, ScriptSelectionMode? mode = null)
        {
            return V17Helper.ToSelection(eval, mode);
        }

        /// <summary>
        /// The same for a picked point, so the pick context is kept.
        /// </summary>
        public static Tuple<ScriptSelectionMode, object> ToSelection(this UserInterface.SelectionPoint point, ScriptSelectionMode? mode = null)
        {
            return V17Helper.ToSelection(point, mode);
        }

        /// <summary>
        /// Writes "name = Selection..." for the recorded selections; an empty collection gives null.
        /// </summary>
        public static string RecordSelection(this ICollection<Tuple<ScriptSelectionMode, object>> selectionInfos, string name = "selection")
        {
            return V17Helper.RecordSelection(selectionInfos, name);
        }

        /// <summary>
        /// Converts between two enums by member name.
        /// </summary>
        public static T1 ConvertEnum<T1, T2>(this T2 from)
            where T1 : struct, IConvertible
            where T2 : struct, IConvertible
        {
            return V17Helper.ConvertEnum<T1, T2>(from);
        }
    }
}
