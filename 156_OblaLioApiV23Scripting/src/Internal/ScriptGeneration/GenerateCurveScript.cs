/*
 * Turns sketch curve modification commands into script text in two calls. GeneratePreScript runs
 * first: it resets the Start, End and Changes multi-maps and fills IdMap with a RecordInfo,
 * holding trimmed curve and selection string, for every original and changed curve in the
 * command's curve table. For spline edits it also prepares the point selection line.
 * GenerateScript then picks a shape-specific helper by command type and passes this object, whose
 * public tables and RecordSelection overloads are available to that helper. Before the first
 * recorded curve of a session, it also emits a command that sets the sketch plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    /// <summary>
    /// The class is both a script generator and an IGenerateCurveScript, and GenerateScript passes
    /// it as the latter to the shape helpers.
    /// </summary>
    public class GenerateCurveScript : global::OblaLio.Api.Scripting.ScriptGenerator<SketchCurveModificationCommandInitializer>, IGenerateCurveScript
    {
        public override string GenerateScript(SketchCurveModificationCommandInitializer initializer)
        {
            // Table is assigned again here, so it matches the initializer even if
            // GeneratePreScript saw a different one.
            Table = initializer.CurveTable;
            string curveCode = string.Empty;
            switch (initializer.Type)
            {
                case SketchCommandType.Circle:
                    {
                        curveCode = SketchCircle.GenerateScriptCircle(this);
                        break;
                    }
                case SketchCommandType.Rectangle:
                    {
                        curveCode = SketchRectangle.GenerateScriptRectangle(this);
                        break;
                    }
                case SketchCommandType.Spline:
                    {
                        // The spline helper's output is preceded by the selection line built in
                        // GeneratePreScript. The field is then cleared so a later call on this
                        // instance does not repeat it. If that line was never built, concatenating
                        // null adds nothing.
                        curveCode = SketchNurbs.GenerateScriptSpline(this);
                        curveCode = _selectionString + curveCode;
                        _selectionString = string.Empty;
                        break;
                    }
                case SketchCommandType.Point:
                    {
                        curveCode = SketchPoint.GenerateScriptPoint(this);
                        break;
                    }
                case SketchCommandType.Ellipse:
                    {
                        // Ellipses are recorded by the same spline helper, but without the
                        // prepared selection prefix.
                        curveCode = SketchNurbs.GenerateScriptSpline(this);
                        break;
                    }
                case SketchCommandType.Line:
                case SketchCommandType.Arc:
                case SketchCommandType.BSpline:
                case SketchCommandType.BlendCorner:
                case SketchCommandType.Offset:
                case SketchCommandType.Trim:
                case SketchCommandType.Extended:
                case SketchCommandType.Fillet:
                case SketchCommandType.Chamfer:
                case SketchCommandType.Project:
                case SketchCommandType.IntersectCurves:
                case SketchCommandType.IntersectFaces:
                case SketchCommandType.SilhouetteCurves:
                default:
                    {
                        curveCode = null; // Script recording will be handled in the ModifyCurveFromOptions function inside the module.
                        break;
                    }
            }
            // A null or empty helper result means this command records nothing here. Null is
            // returned rather than an empty string.
            if (string.IsNullOrEmpty(curveCode))
            {
                return null;
            }
            StringBuilder codeGen = new StringBuilder();
            // Create a new sketch plane for dirty records.
            if (!UserInterface.Session.Current.ScriptingContext.HasRecordedSketch && UserInterface.InteractionWindow.ActiveWindow.ShowSection)
            {
                UserInterface.Session.Current.ScriptingContext.HasRecordedSketch = true;
                // Record any sketching mode changes.
                IPlane sectionPlane = global::OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
                if (sectionPlane != null)
                {
                    codeGen.AppendLine(string.Format("plane = {0}", ScriptingHelper.GenerateCodeForParameter(sectionPlane)));
                    codeGen.AppendLine("result = ViewHelper.SetSketchPlane(plane)");
                }
            }
            // The curve script comes after any plane lines, so the plane is set before the curve
            // commands run.
            codeGen.Append(curveCode);
            return codeGen.ToString();
        }
        /// <summary>
        /// Records the creation of a selection using the id of a single curve.
        /// </summary>
        /// <param name="curve">The curve being selected.</param>
        /// <param name="curveInfo">If this curve has already been recorded, returns the info for that selection.</param>
        /// <param name="name">The name of the script variable used in the selection.</param>
        /// <returns>Returns the string for the selection.</returns>
        public string RecordSelection(IWireCurve curve, out RecordInfo curveInfo, string name = "selection")
        {
            // A curve that is not in IdMap returns null and leaves curveInfo null. In that case no
            // selection text is produced at all.
            if (!IdMap.TryGetValue(curve, out curveInfo)) { return null; }
            // The format follows the session's current selection mode. ByIds records a CreateByIds
            // call, the three Smart modes record Selection.Create, and any other mode yields null.
            var mode = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            switch (mode)
            {
                case ScriptSelectionMode.ByIds:
                    return string.Format("{1} = Selection.CreateByIds({0})", curveInfo.SelectionString, name);
                case ScriptSelectionMode.Smart:
                case ScriptSelectionMode.SmartFull:
                case ScriptSelectionMode.SmartMinimal:
                    return string.Format("{1} = Selection.Create({0})", curveInfo.SelectionString, name);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Records the creation of a selection of combined curve ids.
        /// </summary>
        /// <param name="curves">The curves to be selected.</param>
        /// <param name="curveInfos">The resulting RecordInfo for each curve.</param>
        /// <param name="name">The name of the script variable used in the selection.</param>
        /// <param name="noRecord">If a selection for this curve has existed in the table, when this parameter is false the return value will be null and moduleInfo will contain the RecordInfo for the selection.  When this parameter is true and the selection exists, the return value will be string.Empty.</param>
        /// <returns>Returns the string for the selection.</returns>
        public string RecordSelection(ICollection<IWireCurve> curves, out ICollection<RecordInfo> curveInfos, bool noRecord, string name = "selection")
        {
            // curveInfos is always a fresh list, even on an early return, so callers never receive
            // null through the out parameter.
            curveInfos = new List<RecordInfo>();
            // An empty input returns null with an empty curveInfos list.
            if (curves.Count == 0) { return null; }
            foreach (IWireCurve curve in curves)
            {
                // A curve missing from IdMap gets a RecordInfo built on the spot from its shape
                // and an unwrapped selection. That info is only added to the output list and is
                // not stored in IdMap.
                if (!IdMap.TryGetValue(curve, out var curveInfo))
                {
                    ISketchCurve apiCurve = WireCurveGeneral.Unwrap("curve", curve);
                    curveInfos.Add(new RecordInfo(curve.Shape, ScriptingHelper.ToSelection(apiCurve)));
                }
                else
                {
                    curveInfos.Add(curveInfo);
                }
            }
            var firstInfo = curveInfos.FirstOrDefault(); 
            if (firstInfo == null) { return null; }
            // With noRecord set, the infos are still filled for the caller but the selection text
            // is replaced by an empty string, whatever the table holds.
            if (noRecord) 
            {
                return string.Empty;
            }
            // The first info's own mode decides the format for the whole group, not the session's
            // current mode.
            var mode = firstInfo.Mode;
            switch (mode)
            {
                case ScriptSelectionMode.ByIds:
                    // Aggregate joins the selection strings in list order. For example, two infos
                    // with strings A and B produce selection = Selection.CreateByIds(A, B).
                    return string.Format("{1} = Selection.CreateByIds({0})", curveInfos.Select(info => info.SelectionString).Aggregate((acc, id) => acc + ", " + id), name);
                case ScriptSelectionMode.Smart:
                case ScriptSelectionMode.SmartMinimal:
                    // Smart and SmartMinimal join the same strings but put each one after a
                    // newline and tab, so every selected curve sits on its own script line.
                    return string.Format("{1} = Selection.Create({0})", curveInfos.Select(info => info.SelectionString).Aggregate((acc, id) => acc + ",\n\t" + id), name);
                case ScriptSelectionMode.SmartFull:
                    {
                        StringBuilder stringBuilder = new StringBuilder(name);
                        stringBuilder.Append(" = Selection.Create(");
                        // count stops a separator from being added after the last string. For
                        // three infos the output is A, B, C with no trailing comma.
                        int count = 0;
                        foreach (var curveInfo in curveInfos)
                        {
                            count++;
                            // GetCreateScriptSmartVariable is called once for each info, in order,
                            // before its selection string is appended.
                            var smartObject = UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(curveInfo.SmartVariable);
                            stringBuilder.Append(curveInfo.SelectionString);
                            if (count < curveInfos.Count)
                            {
                                stringBuilder.Append(", ");
                            }
                        }
                        stringBuilder.Append(")");
                        return stringBuilder.ToString();
                    }
                default:
                    return null;
            }
        }
        /// <summary>
        /// Options, Table, Start, End, Changes and IdMap are all replaced on each GeneratePreScript
        /// call, and the shape helpers read them through the interface.
        /// </summary>
        public ISketchCurveModifiedOptions Options { get; private set; }
        public ModifiedCurveTable Table { get; private set; }
        /// <summary>
        /// Start and End map each original curve to the curves that replace its start and end ends.
        /// A null key stands for a missing original, and a null value stands for an end with no
        /// replacement or a section curve.
        /// </summary>
        public NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> Start { get; private set; }
        public NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> End { get; private set; }
        /// <summary>
        /// Changes maps each original curve in the table to its wrapped resulting trimmed curves.
        /// </summary>
        public NullableKeyMultiValueDictionary<IWireCurve, global::OblaLio.Api.V23.Geometry.ITrimmedCurve> Changes { get; private set; }

        /// <summary>
        /// IdMap is keyed by wrapped curve, so the first RecordInfo registered for a curve wins and
        /// later duplicates are skipped by the ContainsKey checks.
        /// </summary>
        public Dictionary<IWireCurve, RecordInfo> IdMap { get; private set; }

        public override void GeneratePreScript(SketchCurveModificationCommandInitializer initializer)
        {
            // New collections on every call keep entries from an earlier command out of this one.
            Start = new NullableKeyMultiValueDictionary<IWireCurve, IWireCurve>();
            End = new NullableKeyMultiValueDictionary<IWireCurve, IWireCurve>();
            Changes = new NullableKeyMultiValueDictionary<IWireCurve, global::OblaLio.Api.V23.Geometry.ITrimmedCurve>();
            Options = initializer.Options;
            IdMap = new Dictionary<IWireCurve, RecordInfo>();
            // Precompute the record ids for each start curve and changed curve.
            foreach (var startCurve in initializer.CurveTable.StartCurves)
            {
                // A null table key gives a null origin. It is not put in IdMap, but it is still
                // used as a key in Start, which accepts null keys.
                IWireCurve origin = startCurve.Key?.Wrap();
                if (origin != null && !IdMap.ContainsKey(origin))
                {
                    IdMap.Add(origin, new RecordInfo(startCurve.Key.TrimmedCurve.Wrap(), ScriptingHelper.ToSelection(WireCurveGeneral.Unwrap("curve", origin))));
                }

                foreach (var curve in startCurve.Value)
                {
                    // A null curve or a section curve is recorded as a null entry, so the origin
                    // still shows an end with no selectable replacement.
                    if (curve == null || curve is ISectionCurve)
                    {
                        Start.Add(origin, null);
                    }
                    else
                    {
                        // Only the non-section replacements are wrapped and registered in IdMap,
                        // with a selection string built from the curve itself.
                        IWireCurve changed = curve.Wrap();
                        Start.Add(origin, changed);
                        if (!IdMap.ContainsKey(changed))
                        {
                            IdMap.Add(changed, new RecordInfo(curve.TrimmedCurve.Wrap(), ScriptingHelper.ToSelection(curve)));
                        }
                    }
                }
            }
            foreach (var endCurve in initializer.CurveTable.EndCurves) // Technically, might not be needed.
            {
                // The end curves are registered exactly like the start curves, but into End.
                IWireCurve origin = endCurve.Key?.Wrap();
                if (origin != null && !IdMap.ContainsKey(origin))
                {
                    IdMap.Add(origin, new RecordInfo(endCurve.Key.TrimmedCurve.Wrap(), ScriptingHelper.ToSelection(WireCurveGeneral.Unwrap("curve", origin))));
                }
                foreach (var curve in endCurve.Value)
                {
                    if (curve == null || curve is ISectionCurve)
                    {
                        End.Add(origin, null);
                    }
                    else
                    {
                        IWireCurve changed = curve.Wrap();
                        End.Add(origin, changed);
                        if (!IdMap.ContainsKey(changed))
                        {
                            IdMap.Add(changed, new RecordInfo(curve.TrimmedCurve.Wrap(), ScriptingHelper.ToSelection(curve)));
                        }
                    }
                }
            }
            foreach (var curvePair in initializer.CurveTable) // Changes need to be computed to create the select statement: could possibly start to share an id, then be split off in a loop thereafter.
            {
                IWireCurve origin = curvePair.Key?.Wrap();
                if (origin != null && !IdMap.ContainsKey(origin))
                { 
                    IdMap.Add(origin, new RecordInfo(curvePair.Key.TrimmedCurve.Wrap(), ScriptingHelper.ToSelection(WireCurveGeneral.Unwrap("curve", origin)))); 
                }
                // Every value of the pair is wrapped and added under its origin, including when
                // origin is null.
                Changes.AddRange(origin, curvePair.Value.Wrap());
            }
            Table = initializer.CurveTable;
            // Only spline commands need the extra selection line, and only if Options is a
            // SplineEditOptions.
            if (initializer.Type == SketchCommandType.Spline)
            {
                SplineEditOptions options = Options as SplineEditOptions;
                if (options == null) { return; }
                // First throws on an empty table, so a spline command needs at least one curve key
                // here.
                ISketchCurve splineCurve = Table.Keys.First(); // indeterminacy: this should also only ever be one curve
                if (splineCurve == null) { return; }
                // The field is cleared before the operation check, so any operation other than
                // Insert or Delete leaves no prefix for GenerateScript.
                _selectionString = null;
                if (options.Operation == SplineEditOperationType.Insert)
                {
                    // Insert records a selection point on the spline at the single parameter
                    // PointParam.
                    _selectionString = string.Format("splineSelPoint = {0}\n", ScriptingHelper.GenerateSelectionPoint(splineCurve, new double?[] { options.PointParam }));
                }
                else if (options.Operation == SplineEditOperationType.Delete)
                {
                    IList<ICurvePoint> selectedPoints = options.CurvePointsList;
                    // A delete with no selected points returns early and leaves the prefix null.
                    if (selectedPoints.IsEmpty()) { return; }
                    _selectionString = string.Format("splineSelPoints = {0}\n", ScriptingHelper.GenerateSelection(selectedPoints));
                }
            }
        }
        /// <summary>
        /// This field is set here for spline edits and is consumed and cleared by the Spline case
        /// of GenerateScript.
        /// </summary>
        private string _selectionString;
    }
}
