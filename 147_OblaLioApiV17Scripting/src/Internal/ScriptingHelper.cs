/*
 * Turns selections of model objects into Python-style script text and formats recorded command
 * parameters as script expressions. A selection arrives as evaluations, selection points or
 * evaluation/parameter tuples. The effective mode comes from the caller or from the session: by
 * id, by index path, by ray fire, by object variable, by active context or by interactive
 * selection. Most writers catch a failure and retry in another mode. Selection points are grouped
 * by shared selection info first, so power, named and connection groups each become one
 * expression. Values are written in the active window's units with invariant-culture numbers, and
 * enum converters found by reflection are cached in a static map.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Reflection;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Api.V17.Scripting.Internal.Selection;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Matrix = OblaLio.Api.V17.Geometry.Matrix;
using Point = OblaLio.Api.V17.Geometry.Point;
using Vector = OblaLio.Geometry.Vector;
using IPlane = OblaLio.Geometry.IPlane;
using Line = OblaLio.Geometry.Line;
using Plane = OblaLio.Geometry.Plane;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
using ScriptingHelperFacets = OblaLio.Api.V18.Scripting.Internal.ScriptingHelperFacets;

namespace OblaLio.Api.V17.Scripting.Internal
{
    using Api = global::OblaLio.Api;
    // The program's part, component and beam, as this helper works on them (not the V17 wrappers).
    using IPart = OblaLio.IPart;
    using IComponent = OblaLio.IComponent;
    using IBeam = OblaLio.IBeam;
    using IDatumPoint = OblaLio.IDatumPoint;

    /// <summary>
    /// Implements the selection generator interface. Its instance methods wrap the static text
    /// writers into script selection objects. Most static members read the current session's
    /// scripting context or the active interaction window, so they need a live session.
    /// </summary>
    public class ScriptingHelper : IScriptSelectionGenerator
    {
        /// <summary>
        /// Maps an enum type to the public static GetExternal method that converts it.
        /// GetEnumConverter fills it. Being static, it is shared by every instance of the helper.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, MethodInfo> _extensionMap =
            new ConcurrentDictionary<Type, MethodInfo>();

        /// <summary>
        /// An explicit mode always wins. Without one, a host that is not embedded and whose active
        /// environment cannot use metadata gets ByIndex. An embedded host gets the record manager's
        /// mode. Anything else gets ByObject. For example, a null mode in a non-embedded host with
        /// metadata support resolves to ByObject.
        /// </summary>
        private static ScriptSelectionMode? GetEffectiveScriptSelectionMode(ScriptSelectionMode? scriptSelectionMode)
        {
            if (scriptSelectionMode != null)
            {
                return scriptSelectionMode;
            }

            return !ApplicationHelper.Instance.IsEmbedded &&
                   !UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData
                ? ScriptSelectionMode.ByIndex
                : (ApplicationHelper.Instance.IsEmbedded
                    ? UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode
                    : ScriptSelectionMode.ByObject);
        }

        /// <summary>
        /// Writes a Selection expression for plain evaluations. An empty sequence gives
        /// "Selection()", and a null or unlisted mode gives an empty string. The sequence is
        /// enumerated more than once, so a lazy query is evaluated again on each pass.
        /// </summary>
        public static string GenerateSelection(IEnumerable<IEvaluation> evals,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            if (!evals.Any())
            {
                return "Selection()";
            }

            // The mode is resolved only after the empty check, so an empty input never reads the
            // session.
            scriptSelectionMode = GetEffectiveScriptSelectionMode(scriptSelectionMode);

            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    // If any target is a mesh point, the whole list is written by index path. If
                    // writing ids throws, the ByIndex branch runs instead; that branch does not
                    // retry, so the recursion stops there.
                    case ScriptSelectionMode.ByName:
                    {
                        try
                        {
                            if (evals.Any(eval => eval is IMeshPoint))
                            {
                                return GenerateSelectIndex(evals);
                            }

                            return GenerateSelectId(evals);
                        }
                        catch
                        {
                            return GenerateSelection(evals, ScriptSelectionMode.ByIndex);
                        }
                    }
                    // When any evaluation is deleted, the whole list is written by id instead of
                    // by index path.
                    case ScriptSelectionMode.ByIndex:
                    {
                        if (evals.Any(eval => eval.IsDeleted))
                            return GenerateSelectId(evals);
                        return GenerateSelectIndex(evals);
                    }
                    // This overload writes ray mode as an index selection.
                    case ScriptSelectionMode.ByRay:
                    {
                        return GenerateSelection(evals, ScriptSelectionMode.ByIndex);
                    }
                    // Each evaluation is wrapped as a selection point with a null second argument
                    // and written as object variables. A failure reports "Unable to record
                    // selection" to the scripting environment and returns it as a script comment
                    // line rather than throwing.
                    case ScriptSelectionMode.ByObject:
                    {
                        try
                        {
                            IEnumerable<ISelectionPoint> selPoints =
                                evals.Select(eval => (ISelectionPoint) new SelectionPoint(eval, null));
                            return GetSelectionObject(selPoints.ToList());
                        }
                        catch
                        {
                            UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                                "Unable to record selection");
                            return "# Unable to record selection";
                        }
                    }
                    // Active-context and interactive modes ignore the evaluations and refer to
                    // whatever is selected when the script runs.
                    case ScriptSelectionMode.ByActiveContext:
                    {
                        return "Selection.GetActive()";
                    }
                    case ScriptSelectionMode.ByPrimaryInteractiveSelection:
                    {
                        return "Selection.GetInteractiveSelection()";
                    }
                }
            }

            // Reached for a null mode and for any mode not handled by the switch.
            return string.Empty;
        }

        /// <summary>
        /// Writes one SelectionPoint.Create call for an evaluation. Null parameters leave out the
        /// list, and a null entry becomes None. ByName falls back to the index form. Any exception
        /// from the chosen writer is caught, reported and returned as a comment line. Modes other
        /// than the four listed give an empty string.
        /// </summary>
        public static string GenerateSelectionPoint(IEvaluation eval, double?[] parameters = null,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            scriptSelectionMode = GetEffectiveScriptSelectionMode(scriptSelectionMode);

            try
            {
                if (scriptSelectionMode != null)
                {
                    switch (scriptSelectionMode.Value)
                    {
                        case ScriptSelectionMode.ByName:
                        {
                            try
                            {
                                return GenerateSelectPointId(eval, parameters);
                            }
                            catch
                            {
                                return GenerateSelectPointIndex(eval, parameters);
                            }
                        }
                        case ScriptSelectionMode.ByIndex:
                        case ScriptSelectionMode.ByRay:
                        {
                            return GenerateSelectPointIndex(eval, parameters);
                        }
                        case ScriptSelectionMode.ByObject:
                        {
                            return GetSelectionPointObject(eval, parameters);
                        }
                    }
                }

                return string.Empty;
            }
            catch
            {
                UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                    "Unable to record selection");
                return "# Unable to record selection";
            }
        }
        
        /// <summary>
        /// Builds a SelectionPoint.CreateSelectionList call with one tuple per live selection
        /// point; null or deleted targets are skipped. Each tuple holds the target reference and,
        /// when the point was refined, the parameters found by projecting the refined point onto
        /// the face (u, v) or curve (t). An unlisted mode returns an empty string at once.
        /// </summary>
        public static string GenerateSelectionPoint(List<ISelectionPoint> points, ScriptSelectionMode? scriptSelectionMode = null)
        {
            List<string> codeMergeStrings = new List<string>();
            foreach (ISelectionPoint point in points)
            {
                IEvaluation eval = point.Target;
                
                if (eval == null || eval.IsDeleted)
                    continue;

                // The mode is resolved inside the loop. Once it has a value, it stays fixed for
                // the later points.
                scriptSelectionMode = GetEffectiveScriptSelectionMode(scriptSelectionMode);
                try
                {
                    string varString;
                    if (scriptSelectionMode != null)
                    {
                        switch (scriptSelectionMode.Value)
                        {
                            case ScriptSelectionMode.ByName:
                            {
                                varString = ToId(eval);
                                break;
                            }
                            case ScriptSelectionMode.ByIndex:
                            case ScriptSelectionMode.ByRay:
                            {
                                varString = ToIndex(eval);
                                break;
                            }
                            case ScriptSelectionMode.ByObject:
                            {
                                // ToObject asks the session's script object manager for the
                                // evaluation's script variable; only its name is used in the
                                // tuple.
                                varString = ToObject(eval).Name;
                                break;
                            }
                            default:
                                return string.Empty;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }

                    // Without a refined point, the tuple holds the reference alone, as (ref).
                    if (point.RefinedPoint == null)
                    {
                        codeMergeStrings.Add("(" + varString + ")");
                        continue;
                    }

                    // Faces record the surface parameters U and V of the projected point with
                    // invariant formatting, e.g. (ref, 0.25, 0.5).
                    var face = eval as INominalFace;
                    if (face != null)
                    {
                        var surface = face.ModelerFace.ProjectPoint(point.RefinedPoint.Value);
                        codeMergeStrings.Add("(" + varString + ", " + GenerateCodeForDouble(surface.Param.U) + ", " + GenerateCodeForDouble(surface.Param.V) + ")");
                        continue;
                    }

                    // Edges, and sketch curves below, record the single curve parameter of the
                    // projection.
                    var edge = eval as INominalEdge;
                    if (edge != null)
                    {
                        var curve = edge.ModelerEdge.ProjectPoint(point.RefinedPoint.Value);
                        codeMergeStrings.Add("(" + varString + ", " + curve.Param + ")");
                        continue;
                    }

                    ISketchCurve sketchCurve = eval as ISketchCurve;
                    if (sketchCurve != null)
                    {
                        var curve = sketchCurve.TrimmedCurve.ProjectPoint(point.RefinedPoint.Value);
                        codeMergeStrings.Add("(" + varString + ", " + curve.Param + ")");
                        continue;
                    }

                    // Segment points get a one-element tuple, written with the trailing comma that
                    // makes it a tuple in Python.
                    if (eval is ISegmentPoint)
                    {
                        codeMergeStrings.Add("(" + varString + ",)");
                        continue;
                    }

                    codeMergeStrings.Add("(" + varString + ")");
                }
                catch
                {
                    UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                        "Unable to record selection");
                    return "# Unable to record selection";
                }

            }
            // The collected tuples go through StringHelper.CreateList to form the call's single
            // argument.
            return string.Format("SelectionPoint.CreateSelectionList({0})", StringHelper.CreateList(codeMergeStrings));
        }
        
        /// <summary>
        /// Writes a SelectionPoint.CreateList call from evaluation/parameter tuples, one entry per
        /// tuple. Each entry comes from the mode's tuple writer: ids, index paths for index and ray
        /// modes, or object variable names. Any failure outside ByName's own fallback returns a
        /// comment line for the whole list.
        /// </summary>
        public static string GenerateSelectionPoint(List<Tuple<IEvaluation, double?[]>> points, ScriptSelectionMode? scriptSelectionMode = null)
        {
            List<string> codeMergeStrings = new List<string>();
            foreach (Tuple<IEvaluation, double?[]> point in points)
            {
                var eval = point.Item1;
                scriptSelectionMode = GetEffectiveScriptSelectionMode(scriptSelectionMode);
                try
                {
                    if (scriptSelectionMode != null)
                    {
                        switch (scriptSelectionMode.Value)
                        {
                            case ScriptSelectionMode.ByName:
                            {
                                // A tuple whose id cannot be written falls back to its index path,
                                // so one list may mix ids and index paths.
                                try
                                {
                                    codeMergeStrings.Add(GenerateSelectPointId(point));
                                }
                                catch
                                {
                                    codeMergeStrings.Add(GenerateSelectPointIndex(point));
                                }

                                break;
                            }
                            case ScriptSelectionMode.ByIndex:
                            case ScriptSelectionMode.ByRay:
                            {
                                codeMergeStrings.Add(GenerateSelectPointIndex(point));
                                break;
                            }
                            case ScriptSelectionMode.ByObject:
                            {
                                codeMergeStrings.Add(GetSelectionPointObject(point));
                                break;
                            }
                            default:
                                return string.Empty;

                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                        "Unable to record selection");
                    return "# Unable to record selection";
                }

            }
            return string.Format("SelectionPoint.CreateList({0})", StringHelper.CreateList(codeMergeStrings));
        }

        /// <summary>
        /// Writes SelectionPoint.Create for an existing script variable. Null parameters give just
        /// the variable. Otherwise each value is formatted with invariant culture and each missing
        /// one becomes None, so {0.5, null} yields the items 0.5 and None.
        /// </summary>
        public static string GenerateSelectionPoint(IScriptSmartVariable smartVariable, double?[] points)
        {
            string varString = smartVariable.Name;
            if (points == null)
            {
                return string.Format("SelectionPoint.Create({0})", varString);
            }
            return string.Format("SelectionPoint.Create({0}, {1})", varString, StringHelper.CreateList(points.Select(p => !p.HasValue ? "None" : GenerateCodeForDouble(p.Value))));
        }
        
        /// <summary>
        /// A single tuple is written as one SelectionPoint.Create call rather than a one-item list.
        /// Any other count, including zero, becomes a SelectionPoint.CreateList of (name,) or
        /// (name, params) entries.
        /// </summary>
        public static string GenerateSelectionPoint(
            List<Tuple<IScriptSmartVariable, double?[]>>points)
        {
            if (points.Count == 1)
            {
                // simplification...
                var point = points.First();
                return GenerateSelectionPoint(point.Item1, point.Item2);
            }

            List<string> meregStrings = new List<string>();
            foreach (Tuple<IScriptSmartVariable, double?[]> point in points)
            {
                var obj = point.Item1;
                meregStrings.Add(GetSelectionPointString(obj.Name, point.Item2));
            }
            return string.Format("SelectionPoint.CreateList({0})", StringHelper.CreateList(meregStrings));
        }

        /// <summary>
        /// Point-based selection writer in the mode the session gives (the callers' form with the points only).
        /// </summary>
        public static string GenerateSelection(IList<ISelectionPoint> points)
        {
            return GenerateSelection(points, null);
        }

        /// <summary>
        /// Point-based selection writer in the mode the session gives, in the facet fix recorders'
        /// form: forFacetFixes passes through as force (the ray writer's option).
        /// </summary>
        public static string GenerateSelection(IList<ISelectionPoint> points, bool forFacetFixes)
        {
            return GenerateSelection(points, null, forFacetFixes);
        }

        /// <summary>
        /// Point-based counterpart of the evaluation writer. Empty input gives "Selection()".
        /// Failures cascade: ByName to ByIndex, ByIndex to ByRay, ByObject to ByIndex. Ray mode
        /// does not catch, so an exception from GetSelectionRay reaches the caller. force is passed
        /// on only when ray mode is chosen directly; fallbacks into ray mode use false.
        /// </summary>
        public static string GenerateSelection(IList<ISelectionPoint> points, ScriptSelectionMode? scriptSelectionMode, bool force = false)
        {
            if (!points.Any())
            {
                return "Selection()";
            }

            scriptSelectionMode = GetEffectiveScriptSelectionMode(scriptSelectionMode);

            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    case ScriptSelectionMode.ByName:
                        {
                            try
                            {

                                // Any mesh point among the targets sends the whole list to the
                                // index writer.
                                if (points.Any(eval => eval.Target is IMeshPoint))
                                    return GetSelectionIndex(points);
                                return GetSelectionId(points);

                            }
                            catch
                            {
                                return GenerateSelection(points, ScriptSelectionMode.ByIndex);
                            }
                        }
                    case ScriptSelectionMode.ByIndex:
                        {
                            try
                            {
                                return GetSelectionIndex(points);
                            }
                            catch
                            {
                                return GenerateSelection(points, ScriptSelectionMode.ByRay);
                            }
                        }
                    case ScriptSelectionMode.ByRay:
                        {
                            return GetSelectionRay(points, force);
                        }
                    case ScriptSelectionMode.ByObject:
                        {
                            try
                            {
                                return GetSelectionObject(points);
                            }
                            catch
                            {
                                return GenerateSelection(points, ScriptSelectionMode.ByIndex);
                            }
                        }
                    case ScriptSelectionMode.ByActiveContext:
                        {
                            return "Selection.GetActive()";
                        }
                    case ScriptSelectionMode.ByPrimaryInteractiveSelection:
                        {
                            return "Selection.GetInteractiveSelection()";
                        }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns a script selection object instead of text, and sets its Value to the selected
        /// targets. ByName turns to ByIndex for mesh points or on failure. ByIndex turns to ByName
        /// when a target is deleted and to ByRay when index writing throws. Object mode turns to
        /// ByName on failure. Unlisted or null modes give an object with empty text and no Value.
        /// </summary>
        public IScriptSelectionObject GenerateScriptSelection(IList<ISelectionPoint> points, ScriptSelectionMode? scriptSelectionMode,
            bool force = true)
        {
            if (!points.Any())
            {
                return new ScriptSelectionObject("Selection()");
            }

            scriptSelectionMode = GetEffectiveScriptSelectionMode(scriptSelectionMode);

            IScriptSelectionObject scriptSelection = null;
            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    case ScriptSelectionMode.ByName:
                        {
                            try
                            {
                                if (points.Any(eval => eval.Target is IMeshPoint))
                                    scriptSelection =
                                        GenerateScriptSelection(points, ScriptSelectionMode.ByIndex, true);
                                else
                                {
                                    scriptSelection = new ScriptSelectionObject(GetSelectionId(points));
                                }
                            }
                            catch
                            {
                                scriptSelection = GenerateScriptSelection(points, ScriptSelectionMode.ByIndex, true);
                            }

                            break;
                        }
                    case ScriptSelectionMode.ByIndex:
                        {
                            try
                            {
                                if (points.Any(eval => eval.Target.IsDeleted))
                                    scriptSelection =
                                        GenerateScriptSelection(points, ScriptSelectionMode.ByName, true);
                                else
                                {
                                    scriptSelection = new ScriptSelectionObject(GetSelectionIndex(points));
                                }
                            }
                            catch
                            {
                                scriptSelection = GenerateScriptSelection(points, ScriptSelectionMode.ByRay);
                            }

                            break;
                        }
                    case ScriptSelectionMode.ByRay:
                        {
                            scriptSelection = new ScriptSelectionObject(GetSelectionRay(points, force));
                            break;
                        }
                    // Object mode keeps the occurrence variables in the returned object.
                    case ScriptSelectionMode.ByObject:
                        {
                            try
                            {
                                scriptSelection = GetSelectionObjectTempVariables(points);
                            }
                            catch
                            {
                                scriptSelection = GenerateScriptSelection(points, ScriptSelectionMode.ByName, true);
                            }

                            break;
                        }
                    default:
                        return new ScriptSelectionObject(string.Empty);
                }
            }
            else
            {
                return new ScriptSelectionObject(string.Empty);
            }

            if (scriptSelection == null)
                return null;

            // Value gets the target of every point, in input order, whichever mode produced the
            // text.
            scriptSelection.Value = points.Select(p => p.Target).ToList();
            return scriptSelection;
        }

        /// <summary>
        /// Wraps each evaluation as a selection point with a null second argument and delegates
        /// with the same mode and force.
        /// </summary>
        public IScriptSelectionObject GenerateScriptSelection(IList<IEvaluation> evals, ScriptSelectionMode? mode, bool force = true)
        {
            return GenerateScriptSelection(evals.Select(e => (ISelectionPoint) new SelectionPoint(e, null)).ToList(), mode,
                force);
        }

        /// <summary>
        /// Wraps ready-made script text as a selection object without checking it.
        /// </summary>
        public IScriptSelectionObject GenerateScriptSelection(string script)
        {
            return new ScriptSelectionObject(script);
        }

        /// <summary>
        /// Object mode builds one occurrence variable per evaluation and keeps it with its
        /// parameters in a point object; on failure it retries in index mode. Index, name and ray
        /// modes pass the original mode, not the resolved one, to the text writers, which resolve
        /// it again. One tuple becomes SelectionPoint.Create, several become
        /// SelectionPoint.CreateList. Empty input gives a point object for "Selection()".
        /// </summary>
        public IScriptSelectionObject GenerateScriptSelectionPoint(
            IList<Tuple<IEvaluation, double?[]>> evalParams,
            ScriptSelectionMode? mode, bool force = true)
        {
            if (!evalParams.Any())
            {
                return new ScriptSelectionPointObject("Selection()");
            }

            ScriptSelectionMode? scriptSelectionMode = GetEffectiveScriptSelectionMode(mode);

            IScriptSelectionObject scriptSelection = null;
            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    case ScriptSelectionMode.ByObject:
                    {
                        try
                        {
                            var list = new List<Tuple<IOccurrenceSmartVariable, double?[]>>();

                            foreach (var evalParam in evalParams)
                            {
                                var occurrenceObject = ToOccurrenceObject(evalParam.Item1) as IOccurrenceSmartVariable;
                                list.Add(new Tuple<IOccurrenceSmartVariable, double?[]> (occurrenceObject, evalParam.Item2));
                            }
                            scriptSelection = new ScriptSelectionPointObject(list);
                        }
                        catch
                        {
                            scriptSelection = GenerateScriptSelectionPoint(evalParams, ScriptSelectionMode.ByIndex);
                        }

                        break;
                    }
                    case ScriptSelectionMode.ByIndex:
                    case ScriptSelectionMode.ByName:
                    case ScriptSelectionMode.ByRay:
                    {
                        scriptSelection = evalParams.Count == 1
                            ? new ScriptSelectionPointObject(GenerateSelectionPoint(evalParams.First().Item1, evalParams.First().Item2, mode))
                            : new ScriptSelectionPointObject(GenerateSelectionPoint(Enumerable.ToList(evalParams), mode));

                        break;
                    }
                    default:
                        // Unlisted modes return a plain selection object with empty text, not a
                        // point object.
                        return new ScriptSelectionObject(string.Empty);
                }
            }
            else
            {
                return new ScriptSelectionObject(string.Empty);
            }

            if (scriptSelection == null)
                return null;

            // Value keeps the evaluations from the tuples, in order.
            scriptSelection.Value = evalParams.Select(p => p.Item1).ToList();
            return scriptSelection;
        }

        /// <summary>
        /// When the map is empty, the scan looks for types marked ScriptEnumConverterAttribute. It
        /// registers each public static method named GetExternal under the type of its first
        /// parameter; a later method for the same type replaces an earlier one. When the map
        /// already holds entries, only the lookup runs. A type without a converter gives null.
        /// </summary>
        private static MethodInfo GetEnumConverter(Assembly assembly, Type extendedType)
        {
            MethodInfo info;
            if (_extensionMap.IsEmpty)
            {
                foreach (Type type in assembly.GetTypes().Where(t => Attribute.IsDefined(t, typeof(ScriptEnumConverterAttribute))))
                {
                    foreach (var method in
                        type.GetMethods(BindingFlags.Static | BindingFlags.Public))
                    {
                        if (method?.Name != "GetExternal")
                        {
                            continue;
                        }

                        ParameterInfo firstArg = method.GetParameters().FirstOrDefault();
                        // Methods without parameters cannot be keyed and are skipped.
                        if (firstArg == null || firstArg.ParameterType == typeof(void))
                        {
                            continue;
                        }

                        _extensionMap[firstArg.ParameterType] = method;
                    }
                }
            }

            return _extensionMap.TryGetValue(extendedType, out info) ? info : null;
        }

        /// <summary>
        /// Writes one recorded command parameter, optionally as an assignment to paramName. Checks
        /// run in order: selection objects, hole-location dictionaries, non-string enumerables,
        /// then enums, converted first when a converter exists. Last comes generic formatting when
        /// no value type is given, or unit formatting of a double. Lists and hole locations expand
        /// to several statements, so without a name the result is a comment line.
        /// </summary>
        public string GenerateCodeForScriptParameter(object parameter,
            ScriptValueType? type, string paramName = null)
        {
            var scriptSelectionObject = parameter as IScriptSelectionObject;
            if (scriptSelectionObject != null)
            {
                string str = scriptSelectionObject.GenerateSelection(false);
                if (paramName != null)
                {
                    return paramName + " = " + str;
                }

                return str;
            }

            var holeLocations = parameter as IMultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation>;
            if (holeLocations != null)
            {
                if (paramName == null)
                {
                    return "# Unable to record";
                }

                return GenerateCodeForHoleLocations(holeLocations, paramName);
            }

            // Strings are enumerable, so they are excluded here and later reach the generic
            // formatter as quoted text.
            var list = (parameter as string == null) ? parameter as IEnumerable : null;

            if (list != null)
            {
                var sb = new StringBuilder();
                if (paramName == null)
                {
                    return "# Unable to record";
                }
            
                // Each item is written as an assignment to item and then appended, so a two-face
                // list gives name = [], then item = ... and name.Add(item) twice. Items are
                // written with no value type.
                sb.AppendLine(paramName + " = []");

                foreach (var item in list)
                {
                    // Trim removes surrounding whitespace, such as the line break a nested
                    // multi-statement result ends with, before AppendLine adds exactly one.
                    string code = GenerateCodeForScriptParameter(item, null, "item");
                    sb.AppendLine(code.Trim());
                    sb.AppendLine(paramName + ".Add(item)");
                }
                return sb.ToString();
            }

            if (parameter is Enum)
            {
                MethodInfo method =
                    GetEnumConverter(UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ApiScriptingAssembly, parameter.GetType());

                if (method != null)
                {
                    try
                    {
                        // A converter that throws leaves the original enum value to be formatted.
                        parameter = method.Invoke(null, new object[] { parameter });
                    }
                    catch
                    {
                        // fall back
                    }
                }

            }


            if (type == null)
                return GenerateCodeForParameter(parameter, paramName);

            // Unit formatting accepts only doubles; any other value with a value type throws
            // ArgumentException.
            if (!(parameter is double))
            {
                throw new ArgumentException("Unexpected type");
            }

            double par = (double)parameter;

            string s;
            // Length is written with area functions (GenerateCodeForLength2), Volume with cubic
            // ones, and Length3 or Distance with plain lengths. Other value types throw
            // ArgumentOutOfRangeException. With millimetre units, for example, a Length value is
            // written as MM2(...).
            switch (type)
            {
                case ScriptValueType.Angle:
                    s = GenerateCodeForAngle(par);
                    break;
                case ScriptValueType.Length:
                    s = GenerateCodeForLength2(par);
                    break;
                case ScriptValueType.Percent:
                    s = GenerateCodeForPercent(par);
                    break;
                case ScriptValueType.Volume:
                    s = GenerateCodeForLength3(par);
                    break;
                case ScriptValueType.Length3:
                case ScriptValueType.Distance:
                    s = GenerateCodeForLength(par);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
            
            if (paramName != null)
            {
                return paramName + " = " + s;
            }
            return s;
        }
        public string GenerateCodeForFeatureTrackOutputParameter(MemberInfo info,
            string blockName, string newBlockName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Turns one evaluation into a mode/value pair for RecordSelection. The pair's mode says
        /// how the value was made and may differ from the requested one. A missing mode is read
        /// from the record manager. Under ByName, mesh points go to ByIndex. Ray mode becomes
        /// ByName, and ByObject falls back to ByName when no occurrence variable is made. Unlisted
        /// modes give null.
        /// </summary>
        public static Tuple<ScriptSelectionMode, object> ToSelection(IEvaluation eval, ScriptSelectionMode? mode = null)
        {
            if (!mode.HasValue)
            {
                mode = UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            }

            if (mode != null)
            {
                switch (mode.Value)
                {
                    case ScriptSelectionMode.ByName:
                        {
                            if (eval is IMeshPoint)
                                return ToSelection(eval, ScriptSelectionMode.ByIndex);
                            return new Tuple<ScriptSelectionMode, object>(ScriptSelectionMode.ByName, ToId(eval));
                        }
                    case ScriptSelectionMode.ByIndex:
                        {
                            return new Tuple<ScriptSelectionMode, object>(ScriptSelectionMode.ByIndex, ToIndex(eval));
                        }
                    case ScriptSelectionMode.ByRay:
                        {
                            return ToSelection(eval, ScriptSelectionMode.ByName);
                        }
                    case ScriptSelectionMode.ByObject:
                        {
                            ISmartVariable obj = ToOccurrenceObject(eval);
                            if (obj == null)
                                return ToSelection(eval, ScriptSelectionMode.ByName);
                            return new Tuple<ScriptSelectionMode, object>(ScriptSelectionMode.ByObject, obj);
                        }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes an assignment of a selection to name, choosing the form from the first pair's
        /// mode; the other pairs' modes are not checked. An empty collection gives null. Ids are
        /// joined with ", ", so ids "a" and "b" give selection = Selection.CreateByIds("a", "b").
        /// Index and ray values are joined with a comma, newline and tab inside Selection.Create.
        /// </summary>
        public static string RecordSelection(ICollection<Tuple<ScriptSelectionMode, object>> selectionInfos,
            string name = "selection")
        {
            Tuple<ScriptSelectionMode, object> modeInfo = selectionInfos.FirstOrDefault();
            if (modeInfo == null)
                return null;

            switch (modeInfo.Item1)
            {
                case ScriptSelectionMode.ByName:
                    {
                        return string.Format("{1} = Selection.CreateByIds({0})", selectionInfos.Select(info => info.Item2).Aggregate((acc, id) => acc + ", " + id), name);
                    }
                case ScriptSelectionMode.ByIndex:
                case ScriptSelectionMode.ByRay:
                    {
                        return string.Format("{1} = Selection.Create({0})",
                            selectionInfos.Select(info => info.Item2).Aggregate((acc, id) => acc + ",\n\t" + id), name);
                    }
                case ScriptSelectionMode.ByObject:
                    {
                        var sb = new StringBuilder(name);
                        sb.Append(" = Selection.Create(");
                        // i counts pairs, so the comma after a name is left out only when its pair
                        // is the last in the collection.
                        int i = 0;
                        foreach (Tuple<ScriptSelectionMode, object> modeInfoPair in selectionInfos)
                        {
                            ++i;

                            IOccurrenceSmartVariable smartVariable = modeInfoPair.Item2 as IOccurrenceSmartVariable;
                            if (smartVariable != null)
                            {
                                // Object values become script variable names obtained from the
                                // session's script object manager.
                                IScriptSmartVariable scriptObject = UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.
                                    GetCreateScriptSmartVariable(smartVariable);
                                sb.Append(scriptObject.Name);
                                if (i < selectionInfos.Count)
                                {
                                    sb.Append(", ");
                                }
                            }
                        }
                        sb.Append(")");
                        return sb.ToString();
                    }
            }
            return null;
        }

        /// <summary>
        /// Same as the evaluation form, except that object mode builds the occurrence variable from
        /// the whole selection point, so mesh regions and edge collections become MeshRegion or
        /// MeshLoop objects. Ray mode, and object mode when no variable results, pass only the
        /// target to ByName.
        /// </summary>
        public static Tuple<ScriptSelectionMode, object> ToSelection(SelectionPoint point,
            ScriptSelectionMode? mode = null)
        {
            if (!mode.HasValue)
            {
                mode = UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            }

            if (mode != null)
            {
                switch (mode.Value)
                {
                    case ScriptSelectionMode.ByName:
                    {
                        if (point.Target is IMeshPoint)
                            return ToSelection(point, ScriptSelectionMode.ByIndex);
                        return new Tuple<ScriptSelectionMode, object>(ScriptSelectionMode.ByName, ToId(point.Target));
                        }
                    case ScriptSelectionMode.ByIndex:
                    {
                        return new Tuple<ScriptSelectionMode, object>(ScriptSelectionMode.ByIndex, ToIndex(point.Target));
                    }
                    case ScriptSelectionMode.ByRay:
                    {
                        return ToSelection(point.Target, ScriptSelectionMode.ByName);
                    }
                    case ScriptSelectionMode.ByObject:
                    {
                        ISmartVariable obj = ToOccurrenceObject((ISelectionPoint) point);
                        if (obj == null)
                            return ToSelection(point.Target, ScriptSelectionMode.ByName);
                        return new Tuple<ScriptSelectionMode, object>(ScriptSelectionMode.ByObject, obj);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Delegates to the session's script object manager for the evaluation's script variable.
        /// </summary>
        public static IScriptSmartVariable ToObject(IEvaluation eval)
        {
            return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(eval);
        }

        /// <summary>
        /// A mesh point that hit a region or an edge collection is wrapped, with its whole
        /// selection point, as MeshRegion or MeshLoop before the variable is requested. Every other
        /// point, mesh or not, is passed as it is.
        /// </summary>
        public static IScriptSmartVariable ToObject(ISelectionPoint point)
        {
            var meshPoint = point.Target as IMeshPoint;
            if (meshPoint != null)
            {
                if (meshPoint.Code == MeshPointCode.Region)
                {
                    return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(
                        new MeshRegion(point));
                }

                if (meshPoint.Code == MeshPointCode.EdgeCollection)
                {
                    return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(
                        new MeshLoop(point));
                }
            }

            return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(point);
        }

        /// <summary>
        /// Occurrence variable for an evaluation, requested with a null second argument.
        /// </summary>
        public static ISmartVariable ToOccurrenceObject(IEvaluation eval)
        {
            return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateOccurrenceSmartVariable(eval, null);
        }

        /// <summary>
        /// Mirrors ToObject(ISelectionPoint) for occurrence variables: region and edge-collection
        /// mesh hits are wrapped first.
        /// </summary>
        public static ISmartVariable ToOccurrenceObject(ISelectionPoint point)
        {
            var meshPoint = point.Target as IMeshPoint;
            if (meshPoint != null)
            {
                if (meshPoint.Code == MeshPointCode.Region)
                {
                    return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.
                        GetCreateOccurrenceSmartVariable(new MeshRegion(point), null);
                }

                if (meshPoint.Code == MeshPointCode.EdgeCollection)
                {
                    return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.
                        GetCreateOccurrenceSmartVariable(new MeshLoop(point), null);
                }
            }

            return UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateOccurrenceSmartVariable(point, null);
        }
        /// <summary>
        /// Object-mode writer that returns a selection object holding occurrence variables rather
        /// than their names. After grouping, power and named groups give text, returned alone when
        /// there is only one group. Single points and exact connection groups give one variable
        /// each, and other groups give one variable per point. The text pieces and the variable
        /// list go to ScriptSelectionObject separately.
        /// </summary>
        public static IScriptSelectionObject GetSelectionObjectTempVariables(IList<ISelectionPoint> points)
        {
            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups, null, 0);
            bool usedGroups = false;

            List<IOccurrenceSmartVariable> targets = new List<IOccurrenceSmartVariable>();
            List<string> indexCalls = new List<string>();

            foreach (ICollection<ISelectionPoint> group in groups)
            {
                if (group.Count < 1)
                    continue;

                ISelectionInfo info = group.First().SelectionInfo;

                if (info != null && info.SelectionType == SelectType.Power)
                {
                    string add = GetPowerSelection(group);
                    usedGroups = true;
                    // A lone power group is the whole selection, so its script text is returned
                    // directly.
                    if (groups.Count == 1)
                        return new ScriptSelectionObject(add);

                    // Inside a list, every tab in the group's text is doubled so its continuation
                    // lines sit one level deeper.
                    add = add.Replace("\t", "\t\t");
                    indexCalls.Add(add);
                    continue;
                }

                if (info != null && info.SelectionType == SelectType.Named)
                {
                    string add = GetNamedSelection(group);
                    usedGroups = true;
                    if (groups.Count == 1)
                        return new ScriptSelectionObject(add);

                    add = add.Replace("\t", "\t\t");
                    indexCalls.Add(add);
                    continue;
                }

                if (group.Count == 1)
                {
                    var obj = ToOccurrenceObject(group.First()) as IOccurrenceSmartVariable;
                    if (obj != null)
                    {
                        targets.Add(obj);
                    }

                    continue;
                }

                IEvaluation eval = group.First().Target;
                // Set of the group's targets, compared with each connection of the first target.
                var groupTargets = new Set<IEvaluation>(group.Select(
                    g => g.Target));
                var masterTarget = group.FirstOrDefault(p => p.SelectionInfo != null && p.SelectionInfo.MainPoint);

                // Does this select a connection?
                IList<Set<IEvaluation>> connections = ConnectionHelper.GetConnections(eval, -2);

                // index becomes the position of the first connection whose members are exactly the
                // group's targets: the same count, and nothing in the connection outside the
                // group. Group {a, b} matches connection {b, a} but not {a, b, c}.
                int index = -1;
                int j = -1;
                foreach (var sub in connections)
                {
                    var subH = new Set<IEvaluation>(sub);
                    j++;
                    if (groupTargets.Count != subH.Count)
                        continue;

                    bool same = subH.Count == groupTargets.Count && (subH - groupTargets).Count == 0;

                    if (!same)
                        continue;
                    index = j;
                    break;
                }

                // A matched connection becomes one occurrence variable built from the targets and
                // the point flagged MainPoint (null if none). If that yields nothing, each point
                // gets its own variable.
                bool didAdd = false;
                if (index >= 0)
                {
                    IEvalConnection con = EvalConnectionHelper.Create(groupTargets, masterTarget);
                    if (con != null)
                    {
                        var conSmart = UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.
                            GetCreateOccurrenceSmartVariable(con, null);
                        if (conSmart != null)
                        {
                            targets.Add(conSmart);
                            didAdd = true;
                        }
                    }
                }


                if (!didAdd)
                {
                    foreach (ISelectionPoint p in group)
                    {
                        var smartVariable = ToOccurrenceObject(p) as IOccurrenceSmartVariable;
                        if (smartVariable != null)
                        {
                            targets.Add(smartVariable);
                        }
                    }
                }
            }

            // indexCalls only ever holds power or named text. With such groups, the result is
            // "Selection.Create2([" plus that text, then the variables and the closing "])".
            // Without them, the text is just "Selection.Create(" and the whole selection comes
            // from the variables.
            if (usedGroups)
                return new ScriptSelectionObject(string.Format("Selection.Create2([{0}", indexCalls.Any() ? indexCalls.Aggregate((acc, ind) => acc + ",\n\t" + ind) : string.Empty), targets, "])");

            return new ScriptSelectionObject(string.Format("Selection.Create({0}", indexCalls.Any() ? indexCalls.Aggregate((acc, ind) => acc + ", " + ind) : string.Empty), targets, null);
        }

        /// <summary>
        /// Text form of the object writer: each single point, matched connection or remaining point
        /// contributes a script variable name. Without metadata support, index paths are written
        /// instead. Power and named groups are handled as in GetSelectionObjectTempVariables. If no
        /// names are collected, Aggregate throws InvalidOperationException, which the mode writers
        /// above catch before falling back.
        /// </summary>
        public static string GetSelectionObject(IList<ISelectionPoint> points)
        {
            if (!UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return GetSelectionIndex(points);
            }

            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups, null, 0);
            bool usedGroups = false;

            List<string> indexCalls = new List<string>();

            foreach (ICollection<ISelectionPoint> group in groups)
            {
                if (group.Count < 1)
                    continue;

                ISelectionInfo info = group.First().SelectionInfo;

                if (info != null && info.SelectionType == SelectType.Power)
                {
                    string add = GetPowerSelection(group);
                    usedGroups = true;
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");
                    indexCalls.Add(add);
                    continue;
                }

                if (info != null && info.SelectionType == SelectType.Named)
                {
                    string add = GetNamedSelection(group);
                    usedGroups = true;
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");
                    indexCalls.Add(add);
                    continue;
                }

                if (group.Count == 1)
                {
                    // ToObject is given the selection point, so mesh regions and loops become
                    // their own variables.
                    IScriptSmartVariable obj = ToObject(group.First());
                    if (obj != null)
                        indexCalls.Add(obj.Name);
                    continue;
                }

                IEvaluation eval = group.First().Target;
                var groupTargets = new Set<IEvaluation>(group.Select(
                    g => g.Target));
                var masterTarget = group.FirstOrDefault(p => p.SelectionInfo != null && p.SelectionInfo.MainPoint);

                // Does this select a connection?
                IList<Set<IEvaluation>> connections = ConnectionHelper.GetConnections(eval, -2);

                int index = -1;
                int j = -1;
                foreach (var sub in connections)
                {
                    var subH = new Set<IEvaluation>(sub);
                    j++;
                    if (groupTargets.Count != subH.Count)
                        continue;

                    bool same = subH.Count == groupTargets.Count && (subH - groupTargets).Count == 0;

                    if (!same)
                        continue;
                    index = j;
                    break;
                }

                bool didAdd = false;
                if (index >= 0)
                {
                    IEvalConnection con = EvalConnectionHelper.Create(groupTargets,
                        masterTarget);
                    if (con != null)
                    {
                        IScriptSmartVariable scriptObject = UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.
                            GetCreateScriptSmartVariable(con);

                        if (scriptObject != null)
                        {
                            indexCalls.Add(scriptObject.Name);
                            didAdd = true;
                        }
                    }
                }

                if (!didAdd)
                {
                    foreach (ISelectionPoint p in group)
                    {
                        IScriptSmartVariable obj = ToObject(p);
                        if (obj != null)
                            indexCalls.Add(obj.Name);
                    }
                }
            }

            if (usedGroups)
                return string.Format("Selection.Create2([{0}])", indexCalls.Aggregate((acc, ind) => acc + ",\n\t" + ind));
            return string.Format("Selection.Create({0})", indexCalls.Aggregate((acc, ind) => acc + ", " + ind));
        }

        /// <summary>
        /// Object-mode SelectionPoint.Create using the evaluation's variable name. Without metadata
        /// support, or if naming throws, the index form is written.
        /// </summary>
        public static string GetSelectionPointObject(IEvaluation eval, double?[] parameters)
        {
            if (!UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return GenerateSelectPointIndex(eval, parameters);
            }

            try
            {
                string varString = ToObject(eval).Name;
                if (parameters == null)
                {
                    return string.Format("SelectionPoint.Create({0})", varString);
                }

                return string.Format("SelectionPoint.Create({0}, {1})", varString,
                    StringHelper.CreateList(parameters.Select(p => !p.HasValue ? "None" : p.ToString())));
            }
            catch
            {
                return GenerateSelectPointIndex(eval, parameters);
            }
        }
        
        /// <summary>
        /// List entry for SelectionPoint.CreateList: (name,) without parameters, otherwise (name,
        /// list). It falls back to the index entry the same way as the single-point form.
        /// </summary>
        public static string GetSelectionPointObject(Tuple<IEvaluation, double?[]>point)
        {
            if (!UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return GenerateSelectPointIndex(point);
            }

            try
            {
                string varString = ToObject(point.Item1).Name;
                if (point.Item2 == null)
                {
                    return string.Format("({0},)", varString);
                }

                return string.Format("({0}, {1})", varString,
                    StringHelper.CreateList(point.Item2.Select(p => !p.HasValue ? "None" : p.ToString())));
            }
            catch
            {
                return GenerateSelectPointIndex(point);
            }
        }
        
        /// <summary>
        /// Builds the same tuple shape from a variable name the caller already has.
        /// </summary>
        private static string GetSelectionPointString(string variableName, double?[] parametes)
        {
            if (parametes == null)
            {
                return string.Format("({0},)", variableName);
            }

            return string.Format("({0}, {1})", variableName,
                StringHelper.CreateList(parametes.Select(p => !p.HasValue ? "None" : p.ToString())));
        }
        
        /// <summary>
        /// Id writer for selection points. Each group adds an entry: power or named text, a single
        /// id, or Selection.FindConnection with the group's ids when the group is exactly a
        /// connection of its first target. Otherwise each point adds its own id. Several groups are
        /// joined in Selection.Create2; a single group returns its first entry alone.
        /// </summary>
        public static string GetSelectionId(IList<ISelectionPoint> points)
        {
            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups, null, 0);

            // When every group holds one point, selection infos are ignored and all targets go
            // into one CreateByIds call.
            if (!groups.Any(g => g.Count > 1))
            {
                return
                    GenerateSelectId(
                        groups.SelectMany(l => l.Select(g => g.Target)));
            }

            var idGroups = new List<string>();
            foreach (var group in groups)
            {
                if (group.Count < 1)
                    continue;

                var info = group.First().SelectionInfo;

                if (info != null && info.SelectionType == SelectType.Power)
                {
                    string add = GetPowerSelection(group);
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");
                    idGroups.Add(add);
                    continue;
                }

                if (info != null && info.SelectionType == SelectType.Named)
                {
                    string add = GetNamedSelection(group);
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");
                    idGroups.Add(add);
                    continue;
                }

                if (group.Count == 1)
                {
                    idGroups.Add(ToId(group.First().Target));
                    continue;
                }

                var eval = group.First().Target;
                // ids lists every target of the group, quoted, for the FindConnection call.
                var ids = ToIds(group.Select(g => g.Target));
                var groupTargets = new Set<IEvaluation>(group.Select(
                    g => g.Target));

                // Does this select a connection?
                var connections = ConnectionHelper.GetConnections(eval, -2);

                int index = -1;
                int j = -1;
                foreach (var sub in connections)
                {
                    var subH = new Set<IEvaluation>(sub);
                    j++;
                    if (groupTargets.Count != subH.Count)
                        continue;

                    bool same = subH.Count == groupTargets.Count && (subH - groupTargets).Count == 0;

                    if (!same)
                        continue;
                    index = j;
                    break;
                }

                if (index >= 0)
                {
                    idGroups.Add(string.Format("Selection.FindConnection({0})", ids));
                }
                else
                {
                    idGroups.AddRange(group.Select(g => ToId(g.Target)));
                }
            }


            if (groups.Count == 1)
            {
                if (groups.First().Count > 1)
                {
                    return idGroups.First();
                }

                return string.Format("Selection.CreateByIds({0})",
                    idGroups.Aggregate((acc, ind) => acc + ", " + ind));
            }

            return string.Format("Selection.Create2([{0}])", idGroups.Aggregate((acc, ind) => acc + ",\n\t" + ind));
        }
        
        /// <summary>
        /// Uses the recorded power-selection script of the group's info and subtracts, with " - ",
        /// a selection of what the full power selection holds but the group lacks. Power faces {f1,
        /// f2, f3} with f1 and f2 kept give the script followed by " - " and a selection of f3. A
        /// group larger than the full set, a missing scripter or an empty script writes the targets
        /// plainly.
        /// </summary>
        public static string GetPowerSelection(ICollection<ISelectionPoint> group)
        {
            ISelectionInfo info = group.First().SelectionInfo;
            string accumulatedSelect = string.Empty;
            var h = new HashSet<IEvaluation>(info.FullSelection);
            h.ExceptWith(group.Select(p => p.Target));

            if (group.Count > info.FullSelection.Count())
            {
                return GenerateSelection(group.Select(s => s.Target));
            }

            if (h.Any())
            {
                accumulatedSelect = " - " + GenerateSelection(h);
            }

            IScripter scripter = info.PowerSelectionScript;
            if (scripter == null)
            {
                return GenerateSelection(group.Select(s => s.Target));
            }

            // GenerateScript fills scripter.Script through the record manager, so it must run
            // before the script is read.
            UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(scripter);
            if (string.IsNullOrEmpty(scripter.Script))
            {
                return GenerateSelection(group.Select(s => s.Target));
            }
            return scripter.Script + accumulatedSelect;
        }
        
        /// <summary>
        /// Writes Selection.CreateByGroups with the primary or secondary selection type and the
        /// quoted group name. The type depends on whether the bucket name contains "Primary". Both
        /// each target and its master are removed from the full set, so a member picked through an
        /// occurrence is not subtracted. A group larger than the full set, or a missing name, falls
        /// back to a plain selection of the targets.
        /// </summary>
        public static string GetNamedSelection(ICollection<ISelectionPoint> group)
        {
            ISelectionInfo info = group.First().SelectionInfo;
            string accumulatedSelect = string.Empty;
            var h = new HashSet<IEvaluation>(info.FullSelection);
            h.ExceptWith(group.SelectMany(p => new[] { p.Target, OblaLio.Occurrence.GetMaster(p.Target) }));
            if (group.Count > info.FullSelection.Count() || string.IsNullOrEmpty(info.NamedSelectionName))
            {
                return GenerateSelection(group.Select(s => s.Target));
            }

            if (h.Any())
            {
                accumulatedSelect = " - " + GenerateSelection(h);
            }

            return
                string.Format("Selection.CreateByGroups({0}, \"{1}\")",
                    info.BucketName.Contains("Primary")
                        ? GenerateCodeForParameter(Api.V17.Scripting.Selection.SelectionType.Primary)
                        : GenerateCodeForParameter(Api.V17.Scripting.Selection.SelectionType.Secondary),
                    info.NamedSelectionName) + accumulatedSelect;
        }

        /// <summary>
        /// Index-path writer built like GetSelectionId. Each group adds power or named text, an
        /// index path, or the first target's path plus .GetConnection(n) for an exact connection;
        /// otherwise each point adds its own path. The result is always Selection.Create2, unless a
        /// lone power or named group returns its text.
        /// </summary>
        public static string GetSelectionIndex(IList<ISelectionPoint> points)
        {
            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups, null, 0);

            // When every group holds one point, selection infos are ignored and all targets go to
            // GenerateSelectIndex.
            if (!groups.Any(g => g.Count > 1))
            {
                return
                    GenerateSelectIndex(
                        groups.SelectMany(l => l.Select(g => g.Target)));
            }

            var idGroups = new List<string>();
            foreach (var group in groups)
            {
                if (group.Count < 1)
                    continue;

                var info = group.First().SelectionInfo;

                if (info != null && info.SelectionType == SelectType.Power)
                {
                    string add = GetPowerSelection(group);
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");
                    idGroups.Add(add);
                    continue;
                }

                if (info != null && info.SelectionType == SelectType.Named)
                {
                    string add = GetNamedSelection(group);
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");
                    idGroups.Add(add);
                    continue;
                }

                if (group.Count == 1)
                {
                    idGroups.Add(ToIndex(group.First().Target));
                    continue;
                }

                var eval = group.First().Target;
                // ids starts as the first target's path; a matched connection's position is
                // appended to it.
                var ids = ToIndex(group.First().Target);
                var groupTargets = new Set<IEvaluation>(group.Select(
                    g => g.Target));

                // Does this select a connection?
                var connections = ConnectionHelper.GetConnections(eval, -2);

                int index = -1;
                int j = -1;
                foreach (var sub in connections)
                {
                    var subH = new Set<IEvaluation>(sub);
                    j++;
                    if (groupTargets.Count != subH.Count)
                        continue;

                    bool same = subH.Count == groupTargets.Count && (subH - groupTargets).Count == 0;

                    if (!same)
                        continue;
                    index = j;
                    break;
                }

                if (index >= 0)
                {
                    // n counts connections from zero, so the third connection of
                    // GetRootPart().Bodies[0].Faces[2] gives
                    // GetRootPart().Bodies[0].Faces[2].GetConnection(2).
                    ids += string.Format(".GetConnection({0})", index); ;
                    idGroups.Add(ids);
                }
                else
                {
                    idGroups.AddRange(group.Select(g => ToIndex(g.Target)));
                }
            }

            return string.Format("Selection.Create2([{0}])", idGroups.Aggregate((acc, ind) => acc + ",\n\t" + ind));
        }
        
        /// <summary>
        /// Recursively splits points into groups, one step per point. A point without selection
        /// info, or with UseGroup false, forms its own group at once. Grouping points collect in
        /// current while their info equals the first member's. A point with other info joins an
        /// earlier grouping group with equal info; otherwise current is closed and the point starts
        /// a new group. With infos A and B, the points A1, B1, A2 give [A1, A2] and then [B1].
        /// </summary>
        private static void GroupSelectionPoints(IList<ISelectionPoint> selPoints,
            ICollection<ICollection<ISelectionPoint>> groups, ICollection<ISelectionPoint> current, int currentIndex)
        {
            if (currentIndex >= selPoints.Count)
            {
                if (current != null && current.Count > 0)
                {
                    groups.Add(current);
                }
                return;
            }

            ISelectionPoint selPoint = selPoints.ElementAt(currentIndex);

            if (selPoint.SelectionInfo == null || !selPoint.SelectionInfo.UseGroup)
            {
                groups.Add(new List<ISelectionPoint>{ selPoint });
                GroupSelectionPoints(selPoints, groups, current, currentIndex + 1);
            }
            else if (current == null)
            {
                GroupSelectionPoints(selPoints, groups, new List<ISelectionPoint> {selPoint}, currentIndex + 1);
            }
            else
            {
                // Equals on the selection info decides membership, so points share a group only
                // when their infos compare equal.
                if (current.First().SelectionInfo.Equals(selPoint.SelectionInfo))
                {
                    current.Add(selPoint);
                    GroupSelectionPoints(selPoints, groups, current, currentIndex + 1);
                }
                else
                {
                    bool added = false;
                    foreach (ICollection<ISelectionPoint> group in groups)
                    {
                        if (group.First().SelectionInfo != null && (group.First().SelectionInfo.UseGroup &&
                                                                    group.First().SelectionInfo.Equals(selPoint.SelectionInfo)))
                        {
                            group.Add(selPoint);
                            GroupSelectionPoints(selPoints, groups, current, currentIndex + 1);
                            added = true;
                            break;
                        }
                    }

                    if (!added)
                    {
                        groups.Add(current);
                        GroupSelectionPoints(selPoints, groups, new List<ISelectionPoint> { selPoint }, currentIndex + 1);
                    }
                }
            }
        }
        
        /// <summary>
        /// Ray-fire writer. For each non-power, non-named group, the first point's click ray is
        /// fired again; without a recorded ray, one is built from geometry. The target's position
        /// among the hits is written as RayFire.Fire(origin, direction, pixel size, hit radius)[k],
        /// and multi-point groups add .GetConnection(n). When the target is missed, the mesh-point,
        /// id or index writer takes over for the whole selection.
        /// </summary>
        public static string GetSelectionRay(IList<ISelectionPoint> sPoints, bool force = false, bool useObjects = false)
        {
            var sb = new StringBuilder();
            int i = 0;

            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(sPoints), groups, null, 0);
            // Nested call arguments get one more tab when several groups share the Create2 list.
            string separator = groups.Count > 1 ? "\n\t\t" : "\n\t";

            foreach (ICollection<ISelectionPoint> points in groups)
            {
                ISelectionInfo info = points.First().SelectionInfo;
                string add;

                if (info != null && info.SelectionType == SelectType.Power)
                {
                    add = GetPowerSelection(points);
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");

                    if (i == 0)
                        sb.Append(add);
                    else
                        sb.Append(",\n\t" + add);
                    ++i;
                    continue;
                }

                if (info != null && info.SelectionType == SelectType.Named)
                {
                    add = GetNamedSelection(points);
                    if (groups.Count == 1)
                        return add;

                    add = add.Replace("\t", "\t\t");

                    if (i == 0)
                        sb.Append(add);
                    else
                        sb.Append(",\n\t" + add);
                    ++i;
                    continue;
                }


                ISelectionPoint point = points.First();
                Point3D? origin = null;
                Direction? dir = null;

                // Pixel size and hit radius default to the active view's cursor ray. They are
                // replaced by the recorded values when a click ray exists.
                double tolerance = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay.PixelSize;
                double hitRadius = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView.CursorRay.HitRadius;
                ClickType clickType = ClickType.None;

                // Several points mean a two-point connection pick, a single part or mesh counts as
                // a model click, and anything else stays None. A recorded click type replaces this
                // only for points that use grouping.
                if (points.Count > 1)
                {
                    clickType = ClickType.TwoPoints;
                }
                else if (point.Target is IPart || point.Target is IMesh)
                {
                    clickType = ClickType.Model;
                }

                // Without a recorded ray, a part uses the point and normal where the world origin
                // projects onto its first body's first face. A mesh uses its first face's first
                // vertex and normal, moved by the occurrence transform when the mesh is an
                // occurrence.
                if (point.SelectionInfo == null || point.SelectionInfo.Ray == null)
                {
                    var body = point.Target as IPart;
                    if (body != null && body.Bodies.Any())
                    {
                        ISurfaceEvaluation surface = body.Bodies.First().Faces.First().ModelerFace.ProjectPoint(Point3D.Origin);
                        origin = surface.Point;
                        dir = surface.Normal;
                    }

                    var mesh = point.Target as IMesh;
                    if (mesh != null)
                    {
                        ConnectedMesh m = GraphicsSceneContext.GetMeshDisplay(mesh).ConnectedMesh;
                        if (m != null && m.Faces.Count > 0)
                        {
                            origin = m.Vertices[m.Faces[0].V0].Position;
                            dir = m.Faces[0].Normal;
                        }
                        MeshOcc occ = mesh as MeshOcc;
                        if (occ != null)
                        {
                            origin = occ.TransformFromMaster * origin.Value;
                            dir = occ.TransformFromMaster * dir.Value;
                        }
                    }
                }
                else
                {
                    origin = point.SelectionInfo.Ray.Origin;
                    dir = point.SelectionInfo.Ray.Direction;
                    tolerance = point.SelectionInfo.PixelSize;
                    hitRadius = point.SelectionInfo.HitRadius;

                    if (point.SelectionInfo.ClickType != ClickType.None && point.SelectionInfo.UseGroup)
                    {
                        clickType = point.SelectionInfo.ClickType;
                    }
                }

                // With no ray the group cannot be fired again, so the whole selection is written
                // by id.
                if (origin == null)
                {
                    return GenerateSelection(sPoints, ScriptSelectionMode.ByName);
                }

                // evals lists the hits of the ray; a target's position in this list is what the
                // written script indexes.
                var evals = RayFireHelper.RayFire(origin.Value, dir.Value, tolerance, hitRadius);
                int index = -1;
                add = string.Empty;

                // Merged points are written by the facet helper, which also receives force and the
                // separator.
                if (point.SelectionInfo != null && point.SelectionInfo.MergedPoint != null)
                {
                    add = ScriptingHelperFacets.GetRayFireMergeString(point.SelectionInfo, force, separator,
                        true);
                }
                else
                {
                    switch (clickType)
                    {
                        case ClickType.None:
                        case ClickType.Model:
                            {
                                // baseTarget is the target's position among the hits, e.g. 1 when
                                // the ray meets another body first; -1 means the target was not
                                // hit.
                                int baseTarget = evals.IndexOf(point.Target);

                                if (baseTarget < 0)
                                {
                                    var meshPoint = point.Target as IMeshPoint;
                                    if (meshPoint == null)
                                    {
                                        return GetSelectionId(sPoints);
                                    }

                                    add = ScriptingHelperFacets.GetRayFireForMeshPoint(meshPoint, evals,
                                        new SelectionInfo(clickType, new Line(origin.Value, dir.Value), tolerance,
                                            hitRadius), force, separator);

                                    if (add == null)
                                    {
                                        return GetSelectionIndex(sPoints);
                                    }
                                }
                                else
                                {
                                    // The separator puts the direction and pixel-size arguments on
                                    // their own lines.
                                    add = string.Format("RayFire.Fire({0},{5}{1},{5}{2}, {3})[{4}]", 
                                        GenerateCodeForParameter(origin.Value), GenerateCodeForParameter(dir.Value),
                                        tolerance, hitRadius, baseTarget, separator);
                                }

                                break;
                            }
                        case ClickType.TwoPoints:
                            {
                                // lastSelected is the first group member, in the group's order,
                                // that appears among the hits.
                                var group = new Set<IEvaluation>(points.Select(p => p.Target));
                                var lastSelected = points.Select(p => p.Target).FirstOrDefault(t => evals.Contains(t));
                                if (lastSelected == null)
                                {
                                    // A multi-point group with no member on the ray is written by
                                    // id.
                                    if (points.Count != 1)
                                    {
                                        return GetSelectionId(sPoints);
                                    }

                                    var meshPoint = point.Target as IMeshPoint;
                                    if (meshPoint == null)
                                    {
                                        return GetSelectionId(sPoints);
                                    }

                                    add = ScriptingHelperFacets.GetRayFireForMeshPoint(meshPoint, evals,
                                        new SelectionInfo(clickType, new Line(origin.Value, dir.Value), tolerance,
                                            hitRadius), force, separator);

                                    if (add == null)
                                    {
                                        return GetSelectionIndex(sPoints);
                                    }
                                }
                                else
                                {

                                    int ind = evals.IndexOf(lastSelected);
                                    var c = group.Count;
                                    // index counts connections checked. It ends at the matching
                                    // connection's position, or at the last one if none matched,
                                    // and stays -1 only when the hit target has no connections.
                                    var connections = ConnectionHelper.GetConnections(lastSelected, -2);

                                    bool matched = false;
                                    foreach (Set<IEvaluation> con in connections)
                                    {
                                        ++index;

                                        // The loop stops at the first connection of the same size
                                        // as the group whose intersection with it also has that
                                        // size, that is, the connection made of the group's members.
                                        if (con.Count != c || (con ^ group).Count != c)
                                            continue;
                                        matched = true;
                                        break;
                                    }

                                    // With no connections, grouping is dropped: UseGroup is
                                    // cleared on each point's selection info and ray mode runs
                                    // again, now giving each point its own group. This changes the
                                    // selection infos held by the points passed in.
                                    if (index == -1)
                                    {
                                        foreach (var selectionPoint in sPoints)
                                        {
                                            if (selectionPoint.SelectionInfo != null)
                                            {
                                                selectionPoint.SelectionInfo.UseGroup = false;
                                            }
                                        }
                                        return GenerateSelection(sPoints, ScriptSelectionMode.ByRay, force);
                                    }

                                    // Connections exist but none equals the group, so the targets
                                    // are written as plain evaluations in the session's mode.
                                    if (!matched)
                                    {
                                        return
                                            GenerateSelection(points.Select(p => p.Target).ToList());
                                    }

                                    // ind is the position of the hit member among the ray hits,
                                    // and index that of the matching connection.
                                    add = string.Format("RayFire.Fire({0},{5}{1},{5}{2}, {3})[{4}].GetConnection({6})",
                                        GenerateCodeForParameter(origin.Value), GenerateCodeForParameter(dir.Value),
                                        tolerance, hitRadius, ind, separator, index);
                                }

                                break;
                            }
                    }
                }

                if (i == 0)
                {
                    sb.Append(add);
                }
                else
                {
                    sb.Append(",\n\t" + add);
                }
                ++i;
            }
            
            // useObjects returns the joined entries without any Selection wrapper.
            if (useObjects)
                return sb.ToString();

            // One entry gives Selection.Create(entry); several give Selection.Create2([entries]).
            if (i == 1)
                return string.Format("Selection.Create({0})", sb);

            return string.Format("Selection.Create2([{0}])", sb);
        }

        /// <summary>
        /// For an occurrence with a path, the result is the master's id followed by the master id
        /// of each path entry, joined with "/". With ids f, i1 and i2 this gives f/i1/i2.
        /// Non-occurrences, and occurrences without a path, use their own id.
        /// </summary>
        public static string GetIdCompPath(IEvaluation eval)
        {
            Occurrence occ = eval as Occurrence;
            if (occ == null || occ.PathToRoot == null || occ.PathToRoot.IsEmpty())
            {
                return eval.Id.ToString();
            }
            
            return occ.PathToRoot.Aggregate(OblaLio.Occurrence.GetMaster(eval).Id.ToString(),
                (acc, inst) => acc + "/" + (OblaLio.Occurrence.GetMaster(inst) as IEvaluation).Id);
        }

        /// <summary>
        /// Quoted id list for CreateByIds. An implicit evaluation is replaced by its master's
        /// parent when that parent exists and is not implicit, and is dropped otherwise. Other
        /// evaluations use their id path. Duplicates are kept, so two implicit children of one
        /// parent give that parent's id twice.
        /// </summary>
        public static string ToIds(IEnumerable<IEvaluation> evals)
        {
            var list = new Collection<string>();

            foreach (var ev in evals)
            {
                if (ev.IsImplicit)
                {
                    var master = OblaLio.Occurrence.GetMaster(ev);
                    if (master != null)
                    {
                        var p = master.Parent;
                        if (p != null && !p.IsImplicit)
                        {
                            var apostropheWrappedStrIDPath = string.Format("\"{0}\"", p.Id);
                            list.Add(apostropheWrappedStrIDPath);
                        }
                    }
                }
                else
                {
                    var apostropheWrappedStrIDPath = string.Format("\"{0}\"", GetIdCompPath(ev));
                    list.Add(apostropheWrappedStrIDPath);
                }
            }

            return StringHelper.CreateList(list);
        }

        /// <summary>
        /// Single quoted id. An implicit non-occurrence uses the id of its master's parent, passed
        /// through CreateList as a one-item list. Everything else, occurrences included, uses its
        /// quoted id path.
        /// </summary>
        public static string ToId(IEvaluation eval)
        {
            if (eval.IsImplicit && !(eval is IOccurrence))
            {
                var list = new Collection<string>();
                if (eval.IsImplicit)
                {
                    var apostropheWrappedStrIDPathOfParentEvaluation =
                        string.Format("\"{0}\"", OblaLio.Occurrence.GetMaster(eval).Parent.Id);
                    list.Add(apostropheWrappedStrIDPathOfParentEvaluation);
                }
                return StringHelper.CreateList(list);
            }

            var thisEvaluationWrapped = string.Format("\"{0}\"", GetIdCompPath(eval));
            return thisEvaluationWrapped;
        }

        /// <summary>
        /// Quoted ObjectId values joined by CreateList.
        /// </summary>
        public static string IdsToString(IEnumerable<ObjectId> ids)
        {
            return StringHelper.CreateList(ids.Select(id => string.Format("\"{0}\"", id.ToString())).ToList());
        }

        /// <summary>
        /// Python boolean literals.
        /// </summary>
        public static string GenerateCodeForBoolean(bool thing)
        {
            return thing ? "True" : "False";
        }

        /// <summary>
        /// Invariant culture keeps a period as the decimal mark, so 1.5 stays "1.5" where a comma
        /// culture would write "1,5".
        /// </summary>
        public static string GenerateCodeForDouble(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null angle becomes float('nan') in the script, as do null lengths and percents below.
        /// </summary>
        public static string GenerateCodeForAngle(double? angle)
        {
            if (angle != null)
                return GenerateCodeForAngle(angle.Value);

            return "float('nan')";
        }

        /// <summary>
        /// Fractions are written as percentages, so 0.25 gives PERCENT(25).
        /// </summary>
        public static string GenerateCodeForPercent(double? percent)
        {
            if (percent != null)
                return string.Format("PERCENT({0})", (percent.Value * 100).ToString(CultureInfo.InvariantCulture));
                
            return "float('nan')";
        }

        /// <summary>
        /// Uses the angular units of the active window's root context.
        /// </summary>
        public static string GenerateCodeForAngle(double angle)
        {
            AngularUnits units =
                UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.AngularUnits;
            return GenerateCodeForAngle(angle, units);
        }

        /// <summary>
        /// Degrees convert the radian value, so π/2 gives DEG(90). Every other unit writes RAD with
        /// the raw value.
        /// </summary>
        public static string GenerateCodeForAngle(double angle, AngularUnits angleUnitType)
        {
            if (angleUnitType == AngularUnits.Degrees)
                return string.Format("DEG({0})", Angle.ToDegrees(angle).ToString(CultureInfo.InvariantCulture));

            return string.Format("RAD({0})", angle.ToString(CultureInfo.InvariantCulture));
        }

        public static string GenerateCodeForLength(double? len)
        {
            if (len != null)
                return GenerateCodeForLength(len.Value);

            return "float('nan')";
        }

        /// <summary>
        /// Uses the length unit of the active window's root context.
        /// </summary>
        public static string GenerateCodeForLength(double len)
        {
            return GenerateCodeForLength(len, UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type);
        }

        /// <summary>
        /// Converts the value with Length.ConvertTo and wraps the number in the unit's function,
        /// such as MM(...) for millimetres. Units not listed write the unconverted number.
        /// </summary>
        public static string GenerateCodeForLength(double len, LengthType lengthType)
        {
            switch (lengthType)
            {
                case LengthType.Nanometer:
                {
                    return string.Format("NM({0})",
                        Length.ConvertTo(len, LengthType.Nanometer).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Micron:
                {
                    return string.Format("UM({0})",
                        Length.ConvertTo(len, LengthType.Micron).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Millimeter:
                {
                    return string.Format("MM({0})",
                        Length.ConvertTo(len, LengthType.Millimeter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Centimeter:
                {
                    return string.Format("CM({0})",
                        Length.ConvertTo(len, LengthType.Centimeter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Meter:
                {
                    return string.Format("M({0})",
                        Length.ConvertTo(len, LengthType.Meter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Mil:
                {
                    return string.Format("MIL({0})",
                        Length.ConvertTo(len, LengthType.Mil).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Inch:
                {
                    return string.Format("IN({0})",
                        Length.ConvertTo(len, LengthType.Inch).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Feet:
                {
                    return string.Format("FT({0})",
                        Length.ConvertTo(len, LengthType.Feet).ToString(CultureInfo.InvariantCulture));
                }
                default:
                {
                    return len.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Area in the active window's length unit.
        /// </summary>
        public static string GenerateCodeForLength2(double area)
        {
            return GenerateCodeForLength2(area, UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type);
        }
        /// <summary>
        /// Volume in the active window's length unit.
        /// </summary>
        public static string GenerateCodeForLength3(double volume)
        {
            return GenerateCodeForLength3(volume, UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.Type);
        }

        /// <summary>
        /// Area counterpart of the length writer: squared unit functions such as MM2, converted
        /// with Area.ConvertTo.
        /// </summary>
        public static string GenerateCodeForLength2(double area, LengthType lengthType)
        {
            switch (lengthType)
            {
                case LengthType.Nanometer:
                {
                    return string.Format("NM2({0})",
                        Area.ConvertTo(area, LengthType.Nanometer).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Micron:
                {
                    return string.Format("UM2({0})",
                        Area.ConvertTo(area, LengthType.Micron).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Millimeter:
                {
                    return string.Format("MM2({0})",
                        Area.ConvertTo(area, LengthType.Millimeter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Centimeter:
                {
                    return string.Format("CM2({0})",
                        Area.ConvertTo(area, LengthType.Centimeter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Meter:
                {
                    return string.Format("M2({0})",
                        Area.ConvertTo(area, LengthType.Meter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Mil:
                {
                    return string.Format("MIL2({0})",
                        Area.ConvertTo(area, LengthType.Mil).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Inch:
                {
                    return string.Format("IN2({0})",
                        Area.ConvertTo(area, LengthType.Inch).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Feet:
                {
                    return string.Format("FT2({0})",
                        Area.ConvertTo(area, LengthType.Feet).ToString(CultureInfo.InvariantCulture));
                }
                default:
                {
                    return area.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
        /// <summary>
        /// Volume counterpart with cubed unit functions such as MM3, converted with
        /// Volume.ConvertTo.
        /// </summary>
        public static string GenerateCodeForLength3(double volume, LengthType lengthType)
        {
            switch (lengthType)
            {
                case LengthType.Nanometer:
                {
                    return string.Format("NM3({0})",
                        Volume.ConvertTo(volume, LengthType.Nanometer).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Micron:
                {
                    return string.Format("UM3({0})",
                        Volume.ConvertTo(volume, LengthType.Micron).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Millimeter:
                {
                    return string.Format("MM3({0})",
                        Volume.ConvertTo(volume, LengthType.Millimeter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Centimeter:
                {
                    return string.Format("CM3({0})",
                        Volume.ConvertTo(volume, LengthType.Centimeter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Meter:
                {
                    return string.Format("M3({0})",
                        Volume.ConvertTo(volume, LengthType.Meter).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Mil:
                {
                    return string.Format("MIL3({0})",
                        Volume.ConvertTo(volume, LengthType.Mil).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Inch:
                {
                    return string.Format("IN3({0})",
                        Volume.ConvertTo(volume, LengthType.Inch).ToString(CultureInfo.InvariantCulture));
                }
                case LengthType.Feet:
                {
                    return string.Format("FT3({0})",
                        Volume.ConvertTo(volume, LengthType.Feet).ToString(CultureInfo.InvariantCulture));
                }
                default:
                {
                    return volume.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// With a value type, the parameter is cast to double, so a non-double throws. Distance,
        /// Force, Pressure and Density fall through to generic formatting. Dimensionless, mass,
        /// time, velocity and temperature are bare numbers. As in GenerateCodeForScriptParameter,
        /// Length is written as area and Length3 as length. Unlisted types throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GenerateCodeForParameter(object parameter,
            ScriptValueType? type)
        {
            if (type != null)
            {
                double par = (double)parameter;
                switch (type.Value)
                {
                    case ScriptValueType.Distance:
                    case ScriptValueType.Force:
                    case ScriptValueType.Pressure:
                    case ScriptValueType.Density:
                        break;
                    case ScriptValueType.Angle:
                        return GenerateCodeForAngle(par);
                    case ScriptValueType.Length:
                        return GenerateCodeForLength2(par);
                    case ScriptValueType.Dimensionless:
                    case ScriptValueType.Mass:
                    case ScriptValueType.Time:
                    case ScriptValueType.Velocity:
                    case ScriptValueType.Temperature:
                        return GenerateCodeForDouble(par);
                    case ScriptValueType.Length3:
                        return GenerateCodeForLength(par);
                    case ScriptValueType.Percent:
                        return GenerateCodeForPercent(par);
                    case ScriptValueType.Volume:
                        return GenerateCodeForLength3(par);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return GenerateCodeForParameter(parameter, (string) null);
        }

        /// <summary>
        /// Picks the length unit from the active window or, with none open, from the user's default
        /// units. Matrices and chamfer stops produce several statements and bypass the assignment
        /// prefix; every other value is one expression, optionally assigned to paramName.
        /// </summary>
        public static string GenerateCodeForParameter(object parameter, string paramName = null)
        {
            LengthType lengthType;
            IInteractionWindow window;
            if ((window = UserInterface.InteractionWindow.ActiveWindow) != null)
            {
                lengthType = window.RootContext.Units.LengthProperties.Type;
            }
            else
            {
                lengthType = UserSettings.Default.DefaultUnits.LengthProperties.Type;
            }

            var m = parameter as OblaLio.Geometry.Matrix;
            if (m != null)
            {
                return GenerateCodeForMatrix(m, paramName);
            }

            var chamferStopRecorder = parameter as ChamferStopRecorder;
            if (chamferStopRecorder != null)
            {
                return GenerateCodeForChamferStop(chamferStopRecorder, paramName);
            }
            
            string str = GenerateCodeForParameter(parameter, lengthType);

            if (paramName != null)
            {
                return paramName + " = " + str;
            }

            return str;
        }

        /// <summary>
        /// Returns one expression, trying types in a fixed order. The order is selections, point
        /// and evaluation lists, directions, UV directions, points, lines and vectors, then enums,
        /// frames, planes, straight trimmed curves, map ids, strings, numbers, and finally
        /// ToString. newLine is the break before nested arguments, and each nesting level adds a
        /// tab.
        /// </summary>
        public static string GenerateCodeForParameter(object parameter, LengthType lengthType, string newLine = null)
        {
            if (newLine == null)
                newLine = Environment.NewLine;

            var selectionObject = parameter as ScriptSelectionObject;
            if (selectionObject != null)
            {
                return selectionObject.GenerateSelection(false);
            }

            var pointList = parameter as IEnumerable<SelectionPoint>;
            if (pointList != null)
            {
                // Lists of concrete selection points are checked before the interface list; both
                // use the session's mode without force.
                return GenerateSelection(pointList.Cast<ISelectionPoint>().ToList(), null, false);
            }

            var pointList2 = parameter as IEnumerable<ISelectionPoint>;
            if (pointList2 != null)
            {
                return GenerateSelection(pointList2.ToList(), null, false);
            }

            var evalList = parameter as IEnumerable<IEvaluation>;
            if (evalList != null)
            {
                return GenerateSelection(evalList);
            }

            // Any other enumerable counts as a selection only if it holds at least one evaluation;
            // its other items are ignored.
            var evalList2 = parameter as IEnumerable;
            if (evalList2 != null)
            {
                var lEvals = evalList2.OfType<IEvaluation>();
                if (lEvals.Any())
                {
                    return GenerateSelection(lEvals);
                }
            }

            // API wrapper directions are unwrapped so the branch below handles both kinds.
            if (parameter is Api.V17.Geometry.Direction)
            {
                parameter =
                    WrapperHelper.RemoveWrapper((Api.V17.Geometry.Direction) parameter);
            }

            if (parameter is Direction)
            {

                var direction =
                    (Direction)parameter;

                double result;
                // A direction within angle tolerance of a positive or negative axis uses the named
                // constant, so (0, 0, -1) gives -Direction.DirZ. Others list their components.
                if (Vector.TryGetAngleBetween(direction, Direction.DirX, out result))
                {
                    if (Accuracy.AngleIsZero(result))
                        return string.Format("Direction.DirX");
                    if (Accuracy.AngleIsZero(result - Math.PI))
                        return string.Format("-Direction.DirX");
                }

                if (Vector.TryGetAngleBetween(direction, Direction.DirY, out result))
                {
                    if (Accuracy.AngleIsZero(result))
                        return string.Format("Direction.DirY");
                    if (Accuracy.AngleIsZero(result - Math.PI))
                        return string.Format("-Direction.DirY");
                }

                if (Vector.TryGetAngleBetween(direction, Direction.DirZ, out result))
                {
                    if (Accuracy.AngleIsZero(result))
                        return string.Format("Direction.DirZ");
                    if (Accuracy.AngleIsZero(result - Math.PI))
                        return string.Format("-Direction.DirZ");
                }

                return string.Format("Direction.Create({0}, {1}, {2})", direction.X.ToString(CultureInfo.InvariantCulture),
                    direction.Y.ToString(CultureInfo.InvariantCulture), direction.Z.ToString(CultureInfo.InvariantCulture));
            }
            
            // The API UV direction compares its unit vector with ±1. The geometry UV direction
            // below compares its components after zeroing values under DoubleAccuracy.
            if (parameter is Api.V17.Geometry.DirectionUV)
            {

                var directionUv =
                    (Api.V17.Geometry.DirectionUV) parameter;

                double u = directionUv.U;
                double v = directionUv.V;

                if (Math.Abs(u) < Accuracy.DoubleAccuracy)
                    u = 0;

                if (Math.Abs(v) < Accuracy.DoubleAccuracy)
                    v = 0;

                if (Accuracy.EqualDoubles(directionUv.UnitVector.U, 1))
                    return string.Format("DirectionUV.DirU");

                if (Accuracy.EqualDoubles(directionUv.UnitVector.U, -1))
                    return string.Format("-DirectionUV.DirU");

                if (Accuracy.EqualDoubles(directionUv.UnitVector.V, 1))
                    return string.Format("DirectionUV.DirV");

                if (Accuracy.EqualDoubles(directionUv.UnitVector.V, -1))
                    return string.Format("-DirectionUV.DirV");

                return string.Format("DirectionUV.Create({0}, {1})", u.ToString(CultureInfo.InvariantCulture),
                    v.ToString(CultureInfo.InvariantCulture));
            }

            if (parameter is OblaLio.Geometry.DirectionUV)
            {

                var directionUv =
                    (OblaLio.Geometry.DirectionUV) parameter;

                double u = directionUv.U;
                double v = directionUv.V;

                if (Math.Abs(u) < Accuracy.DoubleAccuracy)
                    u = 0;

                if (Math.Abs(v) < Accuracy.DoubleAccuracy)
                    v = 0;

                if (Accuracy.EqualDoubles(u, 1))
                    return string.Format("DirectionUV.DirU");

                if (Accuracy.EqualDoubles(u, -1))
                    return string.Format("-DirectionUV.DirU");

                if (Accuracy.EqualDoubles(v, 1))
                    return string.Format("DirectionUV.DirV");

                if (Accuracy.EqualDoubles(v, -1))
                    return string.Format("-DirectionUV.DirV");

                return string.Format("DirectionUV.Create({0}, {1})", u.ToString(CultureInfo.InvariantCulture),
                    v.ToString(CultureInfo.InvariantCulture));
            }
           
            // Point and vector coordinates are lengths and each goes through the unit function,
            // e.g. MM(...).
            if (parameter is Point3D)
            {

                var point =
                    (Point3D)parameter;
                return string.Format("Point.Create({0}, {1}, {2})", GenerateCodeForLength(point.X, lengthType),
                    GenerateCodeForLength(point.Y, lengthType), GenerateCodeForLength(point.Z, lengthType));
            }

            if (parameter is Api.V17.Geometry.Point)
            {
                var point =
                    (Api.V17.Geometry.Point) parameter;
                return string.Format("Point.Create({0}, {1}, {2})", GenerateCodeForLength(point.X, lengthType),
                    GenerateCodeForLength(point.Y, lengthType), GenerateCodeForLength(point.Z, lengthType));
            }

            if (parameter is Api.V17.Scripting.Commands.Point2D)
            {
                var point =
                    (Api.V17.Scripting.Commands.Point2D) parameter;
                return string.Format("Point2D.Create({0}, {1})", GenerateCodeForLength(point.X, lengthType),
                    GenerateCodeForLength(point.Y, lengthType));
            }

            // The nested origin and direction are written one tab deeper, with the direction
            // starting on a new line.
            if (parameter is Line)
            {
                var line =
                    (Line)parameter;
                newLine = newLine + "\t";
                return string.Format("Line.Create({1}, {0}{2})", newLine, GenerateCodeForParameter(line.Origin, lengthType, newLine),
                    GenerateCodeForParameter(line.Direction, lengthType, newLine));
            }

            if (parameter is Api.V17.Geometry.Line)
            {
                var line =
                    (Api.V17.Geometry.Line) parameter;
                newLine = newLine + "\t";
                return string.Format("Line.Create({1}, {0}{2})", newLine, GenerateCodeForParameter(line.Origin, lengthType, newLine),
                    GenerateCodeForParameter(line.Direction, lengthType, newLine));
            }

            if (parameter is Vector)
            {
                var vec =
                    (Vector)parameter;
                return string.Format("Vector.Create({0}, {1}, {2})", GenerateCodeForLength(vec.X, lengthType),
                    GenerateCodeForLength(vec.Y, lengthType), GenerateCodeForLength(vec.Z, lengthType));
            }

            if (parameter is Api.V17.Geometry.Vector)
            {
                var vec =
                    (Api.V17.Geometry.Vector) parameter;
                return string.Format("Vector.Create({0}, {1}, {2})", GenerateCodeForLength(vec.X, lengthType),
                    GenerateCodeForLength(vec.Y, lengthType), GenerateCodeForLength(vec.Z, lengthType));
            }

            // Enums are written as the last dotted part of the type name plus the member, so
            // member Red of N.S.Color gives Color.Red.
            if (parameter.GetType().IsEnum)
            {
                string[] vals = parameter.GetType().ToString().Split('.');
                return string.Format("{0}.{1}", vals[vals.Length - 1], parameter.ToString());
            }

            if (parameter is Frame)
            {
                var frame =
                    (Frame)parameter;
                newLine = newLine + "\t";
                return string.Format("Frame.Create({1}, {0}{2}, {0}{3})", newLine,
                    GenerateCodeForParameter(frame.Origin, lengthType, newLine), GenerateCodeForParameter(frame.DirX, lengthType, newLine),
                    GenerateCodeForParameter(frame.DirY, lengthType, newLine));
            }

            if (parameter is Api.V17.Geometry.Frame)
            {
                var frame =
                    (Api.V17.Geometry.Frame) parameter;
                newLine = newLine + "\t";
                return string.Format("Frame.Create({1}, {0}{2}, {0}{3})", newLine,
                    GenerateCodeForParameter(frame.Origin, lengthType, newLine), GenerateCodeForParameter(frame.DirX, lengthType, newLine),
                    GenerateCodeForParameter(frame.DirY, lengthType, newLine));
            }
            
            // API planes are unwrapped first. A plane equivalent to a standard plane uses its
            // constant; otherwise it is written as Plane.Create with its frame.
            if (parameter is Api.V17.Geometry.Plane)
            {
                parameter = Api.V17.Geometry.Plane.Unwrap("plane", ((Api.V17.Geometry.Plane) parameter));
            }

            if (parameter is IPlane)
            {
                if (Plane.Equivalent(parameter as Plane, Plane.PlaneXY))
                    return string.Format("Plane.PlaneXY");
                if (Plane.Equivalent(parameter as Plane, Plane.PlaneZX))
                    return string.Format("Plane.PlaneZX");
                if (Plane.Equivalent(parameter as Plane, Plane.PlaneYZ))
                    return string.Format("Plane.PlaneYZ");

                return string.Format("Plane.Create({0})", GenerateCodeForParameter(((IPlane)parameter).Frame,lengthType, newLine));
            }
            
            // Only trimmed curves on lines are written, as CurveSegment.Create from their end
            // points; other trimmed curves fall through and end in ToString.
            if (parameter is TrimmedCurve)
            {
                var trim = parameter as TrimmedCurve;
                var line = trim.Curve as Line;
                if (line != null)
                {
                    return String.Format("CurveSegment.Create({0}, {1})",
                      GenerateCodeForParameter(trim.StartPoint),
                      GenerateCodeForParameter(trim.EndPoint));
                }
            }

            if (parameter is MapId)
            {
                return string.Format("MapId({0})", (parameter as MapId).Id);
            }

            // Strings are quoted with backslashes and double quotes escaped.
            if (parameter is string)
            {
                return Quote((string)parameter);
            }

            if (parameter is double)
            {
                return GenerateCodeForDouble((double)parameter);
            }

            if (parameter is float)
            {
                return GenerateCodeForDouble((float)parameter);
            }

            // API matrices are unwrapped and then written with ToString, not with
            // GenerateCodeForMatrix.
            if (parameter is Api.V17.Geometry.Matrix)
            {
                parameter =
                    Api.V17.Geometry.Matrix.Unwrap("mat", ((Api.V17.Geometry.Matrix) parameter));
            }

            return parameter.ToString();
        }

        /// <summary>
        /// Id form of SelectionPoint.Create for one evaluation.
        /// </summary>
        public static string GenerateSelectPointId(IEvaluation eval, double?[] parameters)
        {
            string str = ToId(eval);
            if (parameters == null)
            {
                return string.Format("SelectionPoint.Create({0})", str);
            }
        
            return string.Format("SelectionPoint.Create({0}, {1})", str, StringHelper.CreateList(parameters.Select(p => !p.HasValue ? "None" : p.ToString())));
        }
        
        /// <summary>
        /// Id form of a (ref,) or (ref, params) list entry.
        /// </summary>
        public static string GenerateSelectPointId(Tuple<IEvaluation, double?[]> point)
        {
            string str = ToId(point.Item1);
            if (point.Item2 == null)
            {
                return string.Format("({0},)", str);
            }
        
            return string.Format("({0}, {1})", str, StringHelper.CreateList(point.Item2.Select(p => !p.HasValue ? "None" : p.ToString())));
        }

        /// <summary>
        /// ToIds can drop every evaluation, for example implicit ones without a usable parent. When
        /// ToIds yields an empty string, the result is empty rather than a CreateByIds call.
        /// </summary>
        public static string GenerateSelectId(IEnumerable<IEvaluation> evals)
        {
            if (!evals.Any())
                return string.Empty;

            if (ToIds(evals) == string.Empty)
                return string.Empty;

            return string.Format("Selection.CreateByIds({0})", ToIds(evals));
        }

        /// <summary>
        /// Id call built from ObjectId values; no ids give an empty string.
        /// </summary>
        public static string GenerateSelectId(IEnumerable<ObjectId> ids)
        {
            if (!ids.Any())
                return string.Empty;

            return string.Format("Selection.CreateByIds({0});", IdsToString(ids));
        }

        /// <summary>
        /// Writes two statements: edgeSelection assigned from the recorder's selection, then the
        /// ChamferStop call. The call takes the start flag and the parameter, adds True when the
        /// stop is not on the left, and adds the apex offset only when it is non-zero.
        /// </summary>
        public static string GenerateCodeForChamferStop(ChamferStopRecorder recorder, string paramName)
        {
            var sb = new StringBuilder();
            sb.AppendLine("edgeSelection = "+ recorder.Selection.GenerateSelection(false));
            sb.AppendLine(paramName +
                          string.Format(" = Chamfer.ChamferStop(edgeSelection, {0}, {1}{2}{3})",
                              GenerateCodeForBoolean(recorder.Stop.IsStart), recorder.Parameter,
                              recorder.IsLeft? string.Empty : "," + GenerateCodeForBoolean(true),
                              Accuracy.EqualDoubles(recorder.ApexOffset, 0) ? string.Empty : ", " + GenerateCodeForLength(recorder.ApexOffset)));
            return sb.ToString();
        }
        
        /// <summary>
        /// Builds a list of HoleLocation objects. For each face it writes a selection statement.
        /// Each location then adds the (u, v) of its point projected onto the face, written as
        /// lengths, plus an optional direction and plane point. A plane point without a direction
        /// gets None in the direction position so the arguments keep their places. A null face
        /// abandons the whole result.
        /// </summary>
        private string GenerateCodeForHoleLocations(IMultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation> locations, string paramName)
        {
            var sb = new StringBuilder();
            sb.AppendLine(paramName + " = []");

            foreach (KeyValuePair<INominalFace, ICollection<CreateStandardHolesCommand.HoleLocation>> kvp in locations)
            {
                INominalFace face = kvp.Key;

                if (face == null)
                {
                    return "# Unable to record null face";
                }

                sb.AppendLine("selection = " + GenerateSelection(face.List<INominalFace>()));

                foreach (CreateStandardHolesCommand.HoleLocation location in kvp.Value)
                {
                    string customPlanePoint = !location.OverridePlanePoint.HasValue ? string.Empty :
                        ", " + GenerateCodeForParameter(location.OverridePlanePoint.Value);
                    string overrideDirection = !location.OverrideDirection.HasValue ? string.IsNullOrEmpty(customPlanePoint)? string.Empty : ", None":
                            ", " + GenerateCodeForParameter(location.OverrideDirection.Value);

                    ParamUV param = face.ModelerFace.Geometry.Surface.ProjectPointToSurface(location.Point).Param;
                    sb.AppendLine(string.Format("holeLocation = HoleLocation(selection, {0}, {1}{2}{3})",
                        GenerateCodeForLength(param.U), GenerateCodeForLength(param.V), overrideDirection, customPlanePoint));
                    sb.AppendLine(paramName + ".Add(holeLocation)");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Decomposes the matrix into rotation, translation and scale. It writes statements that
        /// rebuild it from Matrix.Identity by multiplying in a rotation about rotationAxis, a
        /// translation and a scale, each only when present. The rotation axis line is assigned
        /// first, and the matrix variable is named matrix unless name is given.
        /// </summary>
        public static string GenerateCodeForMatrix(OblaLio.Geometry.Matrix inMat, string name = null)
        {
            Matrix mat = Matrix.Wrap(inMat);
            StringBuilder sb = new StringBuilder();
            Api.V17.Geometry.Line axis = null;
            double angle = 0;

            Matrix rotMatrix;
            Api.V17.Geometry.Vector trans;
            double scale;
            mat.Decompose(out rotMatrix, out trans, out scale);
            bool hasRot = mat.HasRotation && rotMatrix.TryGetRotation(out axis, out angle);

            if (hasRot)
            {
                sb.AppendLine(string.Format("rotationAxis = Line.Create(\n\tPoint.Create({0}, {1}, {2}),\n\tDirection.Create({3}, {4}, {5}))",
                    GenerateCodeForLength(axis.Origin.X), 
                    GenerateCodeForLength(axis.Origin.Y), 
                    GenerateCodeForLength(axis.Origin.Z),
                    GenerateCodeForDouble(axis.Direction.X), 
                    GenerateCodeForDouble(axis.Direction.Y), 
                    GenerateCodeForDouble(axis.Direction.Z)
                    ));
            }

            sb.AppendLine(string.Format("{0} = Matrix.Identity", name ?? "matrix"));

            if (hasRot)
            {
                sb.AppendLine(string.Format("{0} = {0} * Matrix.CreateRotation(rotationAxis, {1})", name ?? "matrix", GenerateCodeForAngle(angle)));
            }

            if (mat.HasTranslation)
            {
                sb.AppendLine(string.Format("{0} = {0} * Matrix.CreateTranslation(Vector.Create({1}, {2}, {3}))", (name ?? "matrix"),
                    GenerateCodeForLength(trans.X), GenerateCodeForLength(trans.Y), GenerateCodeForLength(trans.Z)));
            }
            
            if (mat.HasScale)
            {
                // The scale factor is a plain number, written with a period whatever the culture.
                sb.AppendLine(string.Format("{0} = {0} * Matrix.CreateScale({1})", name ?? "matrix", scale.ToString(CultureInfo.InvariantCulture)));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Bracketed list of index paths, with each entry after the first on a new tabbed line.
        /// </summary>
        public static string GenerateIndexList(IEnumerable<IEvaluation> evals)
        {
            string str = string.Empty;
            str += "[";

            int i = 0;
            foreach (var eval in evals)
            {
                if (i > 0)
                    str += ",\n\t";
                str += ToIndex(eval);
                ++i;
            }

            str += "]";
            return str;
        }

        /// <summary>
        /// Index form of SelectionPoint.Create for one evaluation.
        /// </summary>
        public static string GenerateSelectPointIndex(IEvaluation eval, double?[] parameters)
        {
            string str = ToIndex(eval);
            if (parameters == null)
            {
                return string.Format("SelectionPoint.Create({0})", str);
            }

            return string.Format("SelectionPoint.Create({0}, {1})", str,
                StringHelper.CreateList(parameters.Select(p => !p.HasValue ? "None" : p.ToString())));
        }
        
        /// <summary>
        /// Index form of a (ref,) or (ref, params) list entry.
        /// </summary>
        public static string GenerateSelectPointIndex(Tuple<IEvaluation, double?[]> point)
        {
            string str = ToIndex(point.Item1);
            if (point.Item2 == null)
            {
                return string.Format("({0},)", str);
            }

            return string.Format("({0}, {1})", str,
                StringHelper.CreateList(point.Item2.Select(p => !p.HasValue ? "None" : p.ToString())));
        }


        /// <summary>
        /// One evaluation gives Selection.Create(path), several give Selection.Create([paths]), and
        /// none gives an empty string.
        /// </summary>
        public static string GenerateSelectIndex(IEnumerable<IEvaluation> evals)
        {
            if (!evals.Any())
                return string.Empty;

            string name;

            if (evals.Count() > 1)
                name = GenerateIndexList(evals);
            else
                name = ToIndex(evals.First());

            return string.Format("Selection.Create({0})", name);
        }

        /// <summary>
        /// Suffix for a mesh point's path: a face, vertex or edge index when MeshHelper returns
        /// exactly one index, a facet-run region, or the first edge of an edge collection with its
        /// connection. Anything else yields an empty string.
        /// </summary>
        private static string IndexForMeshPoint(IEvaluation value)
        {
            var meshPoint = value as IMeshPoint;
            if (meshPoint == null)
                return string.Empty;

            var index = OblaLio.Commands.Scripting.MeshHelper.GetIndex(meshPoint);

            switch (meshPoint.Code)
            {
                case MeshPointCode.Face:
                {
                    if (index.Count != 1)
                        return string.Empty;

                    return string.Format(".GetFace({0})", index.First());
                }
                    
                case MeshPointCode.Vertex:
                case MeshPointCode.EdgeVertex0:
                case MeshPointCode.EdgeVertex1:
                {
                    if (index.Count != 1)
                        return string.Empty;

                    return string.Format(".GetVertex({0})", index.First());
                }
                case MeshPointCode.Edge:
                case MeshPointCode.EdgeSkeletonVertex:
                case MeshPointCode.EdgeSkeletonEdge:
                {
                    if (index.Count != 1)
                        return string.Empty;

                    return string.Format(".GetEdge({0})", index.First());
                }
                case MeshPointCode.Region:
                {
                    var sb = new StringBuilder();
                    if (meshPoint.Facets == null || meshPoint.Facets.Count == 0)
                        return string.Empty;

                    // Sorted facets are compressed into runs, with consecutive numbers as (first,
                    // last) pairs and isolated ones kept single. Repeats are skipped by the last
                    // == f test. Facets 1, 2, 3, 7, 9, 10 give .GetRegion([ (1, 3), 7, (9, 10)]),
                    // the space left after Substring drops the leading comma.
                    var orderedList = meshPoint.Facets.OrderBy(f => f);
                    int first = orderedList.First();
                    int last = orderedList.First();

                    foreach (int f in orderedList)
                    {
                        if (last == f)
                            continue;
                        
                        if (f != last + 1)
                        {
                            if (first != last)
                                sb.Append(string.Format(", ({0}, {1})", first, last));
                            else sb.Append(string.Format(", {0}", first));

                            first = f;
                        }

                        last = f;
                    }

                    if (first != last)
                        sb.Append(string.Format(", ({0}, {1})", first, last));
                    else sb.Append(string.Format(", {0}", first));

                    return string.Format(".GetRegion([{0}])", sb.ToString().Substring(1));
                }
                case MeshPointCode.EdgeCollection:
                {
                    // An edge collection needs at least one hit edge; the first one is written
                    // with GetConnection(True).
                    if (meshPoint.MeshHitInfoInternal == null || meshPoint.MeshHitInfoInternal.Edges == null ||
                        meshPoint.MeshHitInfoInternal.Edges.Length == 0)
                        return string.Empty;

                    return string.Format(".GetEdge({0}).GetConnection(True)",
                        meshPoint.MeshHitInfoInternal.Edges.First());
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Position of the mesh among its parent's meshes. Occurrence meshes use the Meshes() call
        /// form, others the Meshes property.
        /// </summary>
        private static string IndexForMesh(IEvaluation value)
        {
            var mesh = value as IMesh;
            if (mesh == null)
                return string.Empty;

            var i = 0;
            foreach (IMesh block in mesh.Parent.Meshes)
            {
                var mesh2 = block;
                if (mesh2 == mesh)
                {
                    if (mesh2 is MeshOcc)
                        return string.Format(".Meshes()[{0}]", i);
                    return string.Format(".Meshes[{0}]", i);
                }

                i++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Position of the curve among the sketch curves of every curve container under its
        /// grandparent, counted across containers in order. A curve in a part occurrence goes
        /// through .Content.
        /// </summary>
        private static string IndexForCurve(IEvaluation value)
        {
            var curve = value as ISketchCurve;
            if (curve == null)
                return string.Empty;

            var i = 0;
            foreach (ISketchCurve curve1 in curve.Parent.Parent.GetChildren<ISketchCurveContainer>().
                SelectMany(container => container.SketchCurves))
            {
                if (value.Parent.Parent is PartOcc)
                {
                    if (curve1 == curve)
                        return string.Format(".Content.Curves[{0}]", i);
                }
                else if (curve1 == curve)
                    return string.Format(".Curves[{0}]", i);

                i++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Faces and edges are indexed within their parent's Faces or Edges collection.
        /// </summary>
        private static string IndexForEdgeOrFace(IEvaluation value)
        {
            if (value is INominalFace)
            {
                int i = 0;
                foreach (INominalFace e in ((value as INominalFace).Parent.Faces))
                {
                    if (e == value)
                        return string.Format(".Faces[{0}]", i);
                    ++i;
                }
            }

            if (value is INominalEdge)
            {
                int i = 0;
                foreach (INominalEdge e in ((value as INominalEdge).Parent.Edges))
                {
                    if (e == value)
                        return string.Format(".Edges[{0}]", i);
                    ++i;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads any IDatum as a datum plane. Occurrences use the DatumPlanes() call form, others
        /// the DatumPlanes property.
        /// </summary>
        private static string IndexForDatumPlane(IEvaluation value)
        {
            var dPlane = value as IDatum;
            if (dPlane == null)
                return string.Empty;

            int i = dPlane.Parent.GetChildren<IDatum>().IndexOf(dPlane);
            if (i < 0)
                return string.Empty;

            if (dPlane is DatumOcc)
                return string.Format(".DatumPlanes()[{0}]", i);
            return string.Format(".DatumPlanes[{0}]", i);
        }
        
        /// <summary>
        /// Datum lines are indexed among their parent's datum lines; occurrences use the call form.
        /// </summary>
        private static string IndexForDatumLine(IEvaluation value)
        {
            var dLine = value as IDatumLine;
            if (dLine == null)
                return string.Empty;

            int i = dLine.Parent.GetChildren<IDatumLine>().IndexOf(dLine);
            if (i < 0)
                return string.Empty;

            if (dLine is DatumLineOcc)
                return string.Format(".DatumLines()[{0}]", i);
            return string.Format(".DatumLines[{0}]", i);
        }

        /// <summary>
        /// Datum points are indexed among their parent's datum points; occurrences use the call
        /// form.
        /// </summary>
        private static string IndexForDatumPoint(IEvaluation value)
        {
            var dPoint = value as IDatumPoint;
            if (dPoint == null)
                return string.Empty;

            int i = dPoint.Parent.GetChildren<IDatumPoint>().IndexOf(dPoint);
            if (i < 0)
                return string.Empty;
            
            if (dPoint is DatumPointOcc)
                return string.Format(".DatumPoints()[{0}]", i);
            return string.Format(".DatumPoints[{0}]", i);
        }

        /// <summary>
        /// Beams are indexed among their parent's beams; a beam in a part occurrence goes through
        /// .Content.
        /// </summary>
        private static string IndexForBeam(IEvaluation value)
        {
            var beam = value as IBeam;
            if (beam == null)
                return string.Empty;

            var i = 0;
            foreach (IBeam beam1 in beam.Parent.GetChildren<IBeam>())
            {
                if (value.Parent is PartOcc)
                {
                    if (beam1 == beam)
                        return string.Format(".Content.Beams[{0}]", i);
                }
                else if (beam1 == beam)
                    return string.Format(".Beams[{0}]", i);

                i++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only bodies whose parent is a part are indexed; in a part occurrence the path goes
        /// through .Content.
        /// </summary>
        private static string IndexForBody(IEvaluation value)
        {
            if (value.Parent is IPart)
            {
                var i = 0;
                foreach (INominalBody body in ((value.Parent as IPart).Bodies))
                {
                    if (value.Parent is PartOcc)
                    {
                        if (body == value)
                            return string.Format(".Content.Bodies[{0}]", i);
                    }
                    else
                    {
                        if (body == value)
                            return string.Format(".Bodies[{0}]", i);
                    }

                    i++;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A component is indexed among the components of its parent part.
        /// </summary>
        private static string IndexForComp(IEvaluation child)
        {
            var c = child as IComponent;
            if (c != null)
            {
                var p = c.Parent as IPart;
                if (p != null)
                {
                    var i = 0;
                    foreach (IComponent comp in p.Components)
                    {
                        if (comp == c)
                        {
                            return string.Format(".Components[{0}]", i);
                        }
                        i++;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// For a part occurrence, the component it comes from (ImmediateInstance) is found among
        /// its parent part's components.
        /// </summary>
        private static string IndexForPartOcc(IEvaluation child)
        {
            var c = child as IPartOcc;
            if (c != null)
            {
                var p = c.ImmediateInstance.Parent as IPart;
                if (p != null)
                {
                    var i = 0;
                    foreach (IComponent comp in p.Components)
                    {
                        if (comp == c.ImmediateInstance)
                        {
                            return string.Format(".Components[{0}]", i);
                        }
                        i++;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds a path from GetRootPart() down to the value by walking up the parents and putting
        /// each container's segment in front. A face of the root's first body gives
        /// GetRootPart().Bodies[0].Faces[3]. The walk ends at the root part or a null parent. Any
        /// type not handled returns a comment line.
        /// </summary>
        public static string ToIndex(IEvaluation value)
        {
            var rootPart = CurrentPartHelper.GetRootPart(UserInterface.InteractionWindow.ActiveWindow);
            string str = string.Empty;
            while (value != rootPart && value != null)
            {
                if (value is IComponent)
                {
                    str = IndexForComp(value) + str;
                    value = (value as IComponent).Parent;
                }
                else if (value is IPartOcc)
                {
                    str = IndexForPartOcc(value) + str;
                    value = (value as IPartOcc).ImmediateInstance.Parent;
                }
                else if (value is INominalBody)
                {
                    str = IndexForBody(value) + str;
                    value = value.Parent;
                }
                else if (value is INominalFace || value is INominalEdge)
                {
                    str = IndexForEdgeOrFace(value);
                    value = value.Parent;
                }
                else if (value is ISketchCurve)
                {
                    str = IndexForCurve(value);
                    value = value.Parent.Parent;
                }
                else if (value is IMesh)
                {
                    str = IndexForMesh(value) + str;
                    value = value.Parent;
                }
                else if (value is IMeshPoint)
                {
                    str = IndexForMeshPoint(value);
                    value = value.Parent;
                }
                else if (value is IDatum)
                {
                    str = IndexForDatumPlane(value);
                    value = value.Parent;
                }
                else if (value is IDatumLine)
                {
                    str = IndexForDatumLine(value);
                    value = value.Parent;
                }
                else if (value is IDatumPoint)
                {
                    str = IndexForDatumPoint(value);
                    value = value.Parent;
                }
                else if (value is IBeam)
                {
                    str = IndexForBeam(value);
                    value = value.Parent;
                }
                else
                {
                    return "# Unsupported type -- try a different selection type.";
                }
            }

            return "GetRootPart()" + str;
        }

        /// <summary>
        /// An empty id list gives an empty Selection.Create() call.
        /// </summary>
        public static string GenerateSelectObject(IEnumerable<ObjectId> ids)
        {
            if (!ids.Any())
                return string.Format("Selection.Create()");

            return string.Format("Selection.CreateByIds({0})", IdsToString(ids));
        }

        /// <summary>
        /// Secondary selection by ids in the active window's context; no evaluations give an empty
        /// string.
        /// </summary>
        public static string GenerateSecondarySelect(IEnumerable<IEvaluation> evals)
        {
            if (!evals.Any())
                return string.Empty;

            return string.Format("Window.ActiveWindow.ActiveContext.SecondarySelectById({0})", ToIds(evals));
        }

        /// <summary>
        /// Backslashes are escaped before quotes, so the added escape characters are not doubled;
        /// a"b becomes "a\"b".
        /// </summary>
        private static string Quote(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Converts between enum types by member name: the source's invariant-culture text is
        /// parsed as the target type. A name with no counterpart throws ArgumentException.
        /// Enum.TryParse also accepts numeric text, so a source value with no name maps to the same
        /// number.
        /// </summary>
        public static T1 ConvertEnum<T1, T2>(T2 from)
            where T1 : struct, IConvertible 
            where T2 : struct, IConvertible
        {
            T1 enumRes;
            if (!Enum.TryParse(from.ToString(CultureInfo.InvariantCulture), out enumRes))
            {
                throw new ArgumentException(String.Format("Unable to convert between enum types {0}, {1}", typeof(T1), typeof(T2)));
            }

            return enumRes;
        }
    }
}
