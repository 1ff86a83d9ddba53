/*
 * Records sketch-curve modifications as script text. GeneratePreScript resets and fills lookup
 * tables from the command's curve table: Start and End hold the curves listed under each wrapped
 * key in StartCurves and EndCurves, Changes holds each key's trimmed curves, and IdMap gives every
 * curve seen one RecordInfo. GenerateScript stores the curve table and passes this generator to a
 * static helper chosen by command type, which returns the command text. RecordSelection turns
 * curves into Selection script lines using IdMap. The first sketch script recorded in a scripting
 * context is prefixed with lines that set the sketch plane.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using ModeledCurveTable = OblaLio.Sketch.ModifiedCurveTable;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class GenerateCurveScript : ScriptGenerator<SketchCurveModificationCommandInitializer>, IGenerateCurveScript
    {
        public override string GenerateScript(SketchCurveModificationCommandInitializer initializer)
        {
            // The helpers below receive only this generator, so the curve table must be stored on
            // it before dispatch.
            Table = initializer.CurveTable;
            string script;
            switch (initializer.Type)
            {
                case SketchCommandType.Circle:
                    script = SketchCircle.GenerateScriptCircle(this);
                    break;
                case SketchCommandType.Rectangle:
                    script = SketchRectangle.GenerateScriptRectangle(this);
                    break;
                case SketchCommandType.Arc:
                    script = SketchArc.GenerateScriptArc(this);
                    break;
                case SketchCommandType.Ellipse:
                    script = SketchEllipse.GenerateEllipse(this);
                    break;
                case SketchCommandType.Line:
                    script = SketchLine.GenerateScriptLine(this);
                    break;
                case SketchCommandType.Nurbs:
                    script = SketchNurbs.GenerateScriptSpline(this);
                    break;
                case SketchCommandType.Polygon:
                    script = SketchPolygon.GenerateScriptPolygon(this);
                    break;
                case SketchCommandType.Point:
                    script = SketchPoint.GenerateScriptPoint(this);
                    break;
                case SketchCommandType.Round:
                    script = Sketch2DRound.GenerateScript2DRound(this);
                    break;
                case SketchCommandType.ProjectToPlane:
                    script = ProjectToSketch.GenerateScriptProject(this);
                    break;
                case SketchCommandType.Split:
                    script = SplitSketchCurve.GenerateScriptSplit(this);
                    break;
                case SketchCommandType.Offset:
                    script = SketchOffset.GenerateScriptOffset(this);
                    break;
                case SketchCommandType.Trim:
                    script = TrimSketchCurve.GenerateScriptTrim(this);
                    break;
                // The Corner type is handled by SketchCorner's GenerateScriptTrim method.
                case SketchCommandType.Corner:
                    script = SketchCorner.GenerateScriptTrim(this);
                    break;
                // SplineByPoints uses the same helper as Nurbs.
                case SketchCommandType.SplineByPoints:
                    script = SketchNurbs.GenerateScriptSpline(this);
                    break;
                // Command types not listed produce no script.
                default:
                    script = null;
                    break;
            }
            // A null or empty script records nothing and returns before the plane step, so the
            // HasRecordedSketch flag stays unset for a later command.
            if (string.IsNullOrEmpty(script))
                return null;
            var commands = new StringBuilder();
            // Only the first sketch script in the current scripting context emits the plane lines.
            // The flag is set before the plane is read, so if no plane is found nothing is emitted
            // and later calls do not try again.
            if (!((IScriptContext)Session.Current.ScriptingContext).HasRecordedSketch)
            {
                ((IScriptContext)Session.Current.ScriptingContext).HasRecordedSketch = true;
                var plane = Plane.Unwrap("plane", ViewHelper.GetSketchPlane());
                if (plane != null)
                {
                    commands.AppendLine(string.Format("plane = {0}", ScriptingHelper.GenerateCodeForParameter(plane)));
                    commands.AppendLine("result = ViewHelper.SetSketchPlane(plane)");
                }
            }
            commands.Append(script);
            return commands.ToString();
        }
        
        /// <summary>
        /// Looks the curve up in IdMap, which GeneratePreScript fills. A curve that is not found
        /// returns null, with curveInfo left at its default. The form of the line follows the
        /// session's SelectionMode: ByIds gives Selection.CreateByIds, the three Create modes give
        /// Selection.Create, and any other mode gives null. name is the script variable assigned.
        /// </summary>
        public string RecordSelection(IWireCurve curve, out RecordInfo curveInfo, string name = "selection")
        {
            if (!IdMap.TryGetValue(curve, out curveInfo))
                return null;
            switch (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode)
            {
                case ScriptSelectionMode.ByIds:
                    return string.Format("{1} = Selection.CreateByIds({0})", curveInfo.SelectionString, name);
                case ScriptSelectionMode.Create:
                case ScriptSelectionMode.CreateByType:
                case ScriptSelectionMode.CreateByTypeAndIds:
                    return string.Format("{1} = Selection.Create({0})", curveInfo.SelectionString, name);
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Builds one Selection line for several curves. curveInfos is always assigned a new list,
        /// which is left empty when curves is empty and the method returns null. Unlike the
        /// single-curve overload, the form is chosen by the Mode of the first RecordInfo, not by
        /// the session's SelectionMode.
        /// </summary>
        public string RecordSelection(ICollection<IWireCurve> curves, out ICollection<RecordInfo> curveInfos, string name = "selection")
        {
            curveInfos = new List<RecordInfo>();
            if (curves.Count == 0)
                return null;
            foreach (var curve in curves)
            {
                RecordInfo curveInfo;
                // A curve missing from IdMap still gets a RecordInfo built from its shape and
                // selection, so it appears in the output; that RecordInfo is not added to IdMap.
                if (!IdMap.TryGetValue(curve, out curveInfo))
                {
                    var unwrappedCurve = WireCurveGeneral.Unwrap("curve", curve);
                    curveInfos.Add(new RecordInfo(curve.Shape, unwrappedCurve.ToSelection()));
                }
                else
                    curveInfos.Add(curveInfo);
            }
            RecordInfo info = curveInfos.FirstOrDefault();
            if (info == null)
                return null;
            switch (info.Mode)
            {
                       // Entries are joined with a comma and space. For entries A, B and C with
                       // the default name, this gives selection = Selection.CreateByIds(A, B, C).
                       case ScriptSelectionMode.ByIds:
                    return string.Format("{1} = Selection.CreateByIds({0})", 
                        curveInfos.Select(info1 => info1.SelectionString).Aggregate((acc,id) => acc+", "+id), name);
                case ScriptSelectionMode.Create:
                case ScriptSelectionMode.CreateByTypeAndIds:
                    // These modes put each selection on its own tab-indented line.
                    return string.Format("{1} = Selection.Create({0})", curveInfos.Select(info1 => info1.SelectionString).Aggregate((acc, id) => acc + ",\n\t" + id), name);
                // Builds the same comma list by hand, calling GetCreateScriptSmartVariable for
                // each entry's SmartVariable first; its return value is not used here. count
                // leaves the separator off after the last entry.
                case ScriptSelectionMode.CreateByType:
                    var builder = new StringBuilder(name);
                    builder.Append(" = Selection.Create(");
                    var count = 0;
                    foreach (var curveInfo in curveInfos)
                    {
                        count++;
                        Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(curveInfo.SmartVariable);
                        builder.Append(curveInfo.SelectionString);
                        if (count < curveInfos.Count)
                            builder.Append(", ");
                    }
                    builder.Append(")");
                    return builder.ToString();
                default:
                    return null;
            }
        }

        public ISketchCurveModifiedOptions Options { get; private set; } = null;

        public ModeledCurveTable Table { get; private set; } = null;

        /// <summary>
        /// Keyed by wrapped curves from StartCurves, and the key can be null. A null value stands
        /// for a source curve that was null or a section curve.
        /// </summary>
        public NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> Start { get; private set; } = null;

        public NullableKeyMultiValueDictionary<IWireCurve, IWireCurve> End { get; private set; } = null;

        /// <summary>
        /// Each key maps to the wrapped curves listed for it in the curve table itself.
        /// </summary>
        public NullableKeyMultiValueDictionary<IWireCurve, ITrimmedCurve> Changes { get; private set; } = null;

        /// <summary>
        /// Holds the first RecordInfo made for each wrapped curve; later duplicates are skipped by
        /// the ContainsKey checks.
        /// </summary>
        public Dictionary<IWireCurve, RecordInfo> IdMap { get; private set; } = null;

        /// <summary>
        /// Replaces every table on each call, so nothing carries over between commands. Entries
        /// from StartCurves, EndCurves and the table itself are merged into one IdMap.
        /// </summary>
        public override void GeneratePreScript(SketchCurveModificationCommandInitializer initializer)
        {
            Start = new NullableKeyMultiValueDictionary<IWireCurve, IWireCurve>();
            End = new NullableKeyMultiValueDictionary<IWireCurve, IWireCurve>();
            Changes = new NullableKeyMultiValueDictionary<IWireCurve, ITrimmedCurve>();
            Options = initializer.Options;
            IdMap = new Dictionary<IWireCurve, RecordInfo>();
            foreach (var entry in initializer.CurveTable.StartCurves)
            {
                // A null key stays null and is still used as a key in Start, but only non-null
                // keys get an IdMap entry. A key's selection is made by unwrapping the wrapped
                // key, while the value curves below use their own ToSelection.
                var key = entry.Key == null ? null : WireCurveGeneral.Wrap(entry.Key);
                if(key != null && !IdMap.ContainsKey(key))
                {
                    IdMap.Add(key, new RecordInfo(entry.Key.TrimmedCurve.Wrap(), WireCurveGeneral.Unwrap("curve", key).ToSelection()));
                }
                foreach (var curve in entry.Value)
                {
                    // Null values and section curves are stored as null, so each key keeps one
                    // entry per source value. These entries get no IdMap entry.
                    if (curve == null || curve is ISectionCurve)
                    {
                        Start.Add(key, null);
                        continue;
                    }
                    var curveValue = WireCurveGeneral.Wrap(curve);
                    Start.Add(key, curveValue);
                    if(!IdMap.ContainsKey(curveValue))
                    {
                        IdMap.Add(curveValue, new RecordInfo(curve.TrimmedCurve.Wrap(), curve.ToSelection()));
                    }
                }
            }
            // Same steps as the Start loop, applied to the end curves.
            foreach (var entry in initializer.CurveTable.EndCurves)
            {
                var key = entry.Key == null ? null : WireCurveGeneral.Wrap(entry.Key);
                if(key != null && !IdMap.ContainsKey(key))
                {
                    IdMap.Add(key,new RecordInfo(entry.Key.TrimmedCurve.Wrap(), WireCurveGeneral.Unwrap("curve", key).ToSelection()));
                }
                
                foreach (var curve in entry.Value)
                {
                    if (curve == null || curve is ISectionCurve)
                    {
                        End.Add(key, null);
                        continue;
                    }
                    var curveValue = WireCurveGeneral.Wrap(curve);
                    End.Add(key, curveValue);
                    if (!IdMap.ContainsKey(curveValue))
                    {
                        IdMap.Add(curveValue, new RecordInfo(curve.TrimmedCurve.Wrap(), curve.ToSelection()));
                    }
                }
            }
            foreach (var entry in initializer.CurveTable)
            {
                var key = entry.Key == null ? null : WireCurveGeneral.Wrap(entry.Key);
                if(key != null && !IdMap.ContainsKey(key))
                    IdMap.Add(key, new RecordInfo(entry.Key.TrimmedCurve.Wrap(), WireCurveGeneral.Unwrap("curve", key).ToSelection()));
                // All values for the key are wrapped and added at once; they are not added to
                // IdMap.
                Changes.AddRange(key, entry.Value.Wrap());
            }
        }
    }
}
