/*
 * Turns document objects, selection points and parameter values into source text for recorded
 * scripts. Selection entry points first settle the mode with GetEffectiveScriptSelectionMode, then
 * ask CheckForSpecialSelection for whole-selection forms such as a stored group, the active power
 * selections, a boundary selection or a pattern smart variable. Otherwise they write the selection
 * by id (ToId), by index path from the root part (ToIndex), by ray fire (GetSelectionRay) or by
 * smart variable name, and fall back to another mode when a writer throws. GroupSelectionPoints
 * partitions points by their SelectionInfo for those writers. The static _inCheck guard and the
 * _extensionMap converter cache are shared by all calls.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using IComponent = OblaLio.IComponent;
    using IDatumLine = OblaLio.IDatumLine;
    using IBlocking = OblaLio.IBlocking;
    using IBlockVolume = OblaLio.IBlockVolume;
    using IBlockEdge = OblaLio.IBlockEdge;
    using IBlockVertex = OblaLio.IBlockVertex;
    using IBlockFace = OblaLio.IBlockFace;
    using IBlockMaterial = OblaLio.IBlockMaterial;
    using IFacePoint = OblaLio.IFacePoint;
    using ICoordinateSystem = OblaLio.ICoordinateSystem;
    using IDatumPoint = OblaLio.IDatumPoint;
    using IBeam = OblaLio.IBeam;
    using IPart = OblaLio.IPart;
    #region UsingDirectives

    using OblaLio.Api.V23.Scripting.Internal.Selection;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Numeric;
    using OblaLio.Scripting;
    using OblaLio.Sketch;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Commands = OblaLio.Commands;
    using Geometry = OblaLio.Geometry;
    using Scripting = OblaLio.Scripting;
    using SelectionInfo = OblaLio.UserInterface.SelectionInfo;
    using Session = OblaLio.UserInterface.Session;
    using UserSettings = OblaLio.UserSettings;
    using SelectionType = OblaLio.Api.V23.Scripting.Selection.SelectionType;

    #endregion UsingDirectives

    public partial class ScriptingHelper : OblaLio.Api.Scripting.IScriptSelectionGenerator
    {
        #region Internal methods

        /// <summary>
        /// Picks the mode in a fixed order of precedence. A mode the caller passes always wins. A
        /// parameter record forces ById. Outside the embedded host, an environment that cannot use
        /// metadata forces ByIndex. Otherwise the embedded host takes the record manager's mode and
        /// a standalone session takes ByName. For example, a null argument during a parameter
        /// record gives ById even when the manager's own mode is ByName. The result can still be
        /// null when the embedded manager's mode is null, and every caller then writes an empty
        /// string.
        /// </summary>
        private static ScriptSelectionMode? GetEffectiveScriptSelectionMode(
            ScriptSelectionMode? scriptSelectionMode)
        {
            if (scriptSelectionMode != null)
            {
                return scriptSelectionMode;
            }

            // Checked before the environment flags, so a parameter record overrides both the
            // embedded and the metadata tests.
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsParameterRecord)
            {
                return ScriptSelectionMode.ById;
            }

            // The name form needs metadata, which GetSelectionObject also tests before it falls
            // back to index paths, so the index form is chosen here up front.
            if (!ApplicationHelper.Instance.IsEmbedded &&
                        !Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return ScriptSelectionMode.ByIndex;
            }

            return ApplicationHelper.Instance.IsEmbedded ?
                Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode :
                ScriptSelectionMode.ByName;
        }

        /// <summary>
        /// Writes one selection expression for a set of evaluations. An empty set returns
        /// Selection.Empty() before any session state is read. The mode is then settled, special
        /// whole-selection forms are tried, and the mode switch picks the writer.
        /// </summary>
        public static string GenerateSelection(
            IEnumerable<IEvaluation> evals,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            if (!evals.Any())
            {
                return "Selection.Empty()";
            }

            scriptSelectionMode = GetEffectiveScriptSelectionMode(
                scriptSelectionMode);

            // The special check runs before the mode switch, so a matching stored group or set of
            // power selections is written in place of any per-object form.
            var special = CheckForSpecialSelection(evals, scriptSelectionMode);
            if (special != null)
            {
                return special;
            }

            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    case ScriptSelectionMode.ById:
                        try
                        {
                            // Mesh points are written as index paths even in id mode. The id
                            // writer is not used for them.
                            if (evals.Any((eval) => eval is IMeshPoint))
                            {
                                return GenerateSelectIndex(evals);
                            }

                            return GenerateSelectId(evals);
                        }
                        catch
                        {
                            return GenerateSelection(
                                evals,
                                ScriptSelectionMode.ByIndex);
                        }

                    case ScriptSelectionMode.ByIndex:
                        // Deleted objects can no longer be reached by a position in the live part
                        // tree, so a selection holding any of them is written by id.
                        if (evals.Any((eval) => eval.IsDeleted))
                        {
                            return GenerateSelectId(evals);
                        }

                        return GenerateSelectIndex(evals);

                    // Plain evaluations carry no ray data, so ray mode writes them by index.
                    case ScriptSelectionMode.ByRay:
                        return GenerateSelection(evals, ScriptSelectionMode.ByIndex);

                    case ScriptSelectionMode.ByName:
                        try
                        {
                            // Each evaluation is wrapped in a selection point with no selection
                            // info. GroupSelectionPoints therefore puts each one in its own group,
                            // and GetSelectionObject writes one smart variable name per object or
                            // a typed selection of them.
                            return
                                GetSelectionObject(
                                    evals.Select(
                                        (eval) => (ISelectionPoint)new UserInterface.SelectionPoint(
                                            eval,
                                            null)).ToList());
                        }
                        catch
                        {
                            // A name-mode failure goes straight to the index writer, not back
                            // through the mode switch.
                            return GenerateSelectIndex(evals);
                        }
                    // Active and InteractiveSelection ignore the given evaluations and write a
                    // call that fetches the selection when the script runs.
                    case ScriptSelectionMode.Active:
                        return "Selection.GetActive()";

                    case ScriptSelectionMode.InteractiveSelection:
                        return "Selection.GetInteractiveSelection()";
                }
            }

            // Reached only when the mode is null, or when a mode has no case here.
            return string.Empty;
        }

        /// <summary>
        /// Returns script for a recognised whole selection, or null to let the caller write objects
        /// one by one. The checks run in order: re-entry guard, a single stored group, active power
        /// selections of the same count, a boundary selection, and in name mode only a face or body
        /// pattern. The first check that produces text wins.
        /// </summary>
        private static string CheckForSpecialSelection(IEnumerable<IEvaluation> evals, ScriptSelectionMode? scriptSelectionMode)
        {
            // While the nested power-selection call below runs, any special check it reaches
            // returns null at once. Writers such as GetPowerSelection call GenerateSelection
            // again, which would otherwise re-enter these checks.
            if (_inCheck)
            {
                return null;
            }

            // Only one selected group that is a stored selection counts. Its primary members must
            // equal the evaluations as a set, so order and duplicates do not matter.
            var active = Session.ApplicationContext?.SelectedGroups;
            if (active?.Count == 1)
            {
                IEvaluation item = active.First();
                if (item is IStoredSelection stored)
                {
                    var set = new HashSet<IEvaluation>(stored.PrimarySelection);
                    if (set.SetEquals(evals))
                    {
                        // The evaluations are rewritten as selection points tagged with the stored
                        // selection's caption, its member set and the bucket name "Primary". The
                        // point-based writer then works from that information, and ignoreSpecial
                        // stops it from running these checks again. GetNamedSelection reads the
                        // bucket name to choose the primary group.
                        return GenerateSelection(
                            evals.Select(
                                (e) => new UserInterface.SelectionPoint(
                                    e,
                                    new SelectionInfo(
                                        CaptionHelper.GetName(stored, true),
                                        set,
                                        "Primary")))
                                          .Cast<ISelectionPoint>()
                                          .ToList(),
                            scriptSelectionMode,
                            ignoreSpecial: true);
                    }
                }
            }

            // Only the counts are compared, not the members. For example, three active power
            // selections and three evaluations of any kind lead to the power selections themselves
            // being written, not the evaluations.
            var powerSels = Session.Current.ScriptingContext.ScriptRecordManager.GetActivePowerSelections()?.ToList();
            if (powerSels?.Count == evals.Count())
            {
                // Clears the active power selections while the nested call runs so that it cannot
                // match them again. They are restored once the nested call finishes.
                Session.Current.ScriptingContext.ScriptRecordManager.OnPowerSelection(null);

                // The previous value is restored rather than reset to false, so a nested check
                // that is already guarded stays guarded after this one returns.
                var wasInCheck = _inCheck;

                try
                {
                    _inCheck = true;

                    var result = GenerateSelection(powerSels, scriptSelectionMode, ignoreSpecial: true);

                    return result;
                }
                finally
                {
                    _inCheck = wasInCheck;

                    // The active power selections are restored even if the nested call throws.
                    Session.Current.ScriptingContext.ScriptRecordManager.OnPowerSelection(powerSels);
                }
            }

            // Seed-and-bound selections are tried in every mode, before the name-only pattern
            // test.
            if (V23.Scripting.Selection.SeedAndBoundSelection.TryGetBoundarySelection(evals, out string boundarySelection))
            {
                return boundarySelection;
            }

            // Pattern smart variables exist only as names, so other modes stop here.
            if (scriptSelectionMode != ScriptSelectionMode.ByName)
            {
                return null;
            }

            // Keeps only evaluations that are non-null and not deleted; the pattern lookup and the
            // membership test work on this reduced list.
            var deletedEvals = evals
                .Where(
                    (e) => (e != null) && !e.IsDeleted)
                .ToList();

            // The pattern is looked up once for the whole list. IsPatternSelection then checks
            // that every single item maps to that same pattern object.
            IPatternBase pattern =
                Commands.PatternCommandHelper.GetPattern(deletedEvals);

            if (!IsPatternSelection(pattern, deletedEvals))
            {
                return null;
            }

            if (pattern is IPattern p)
            {
                // The original evaluations, not the filtered list, are passed on, so the smart
                // variable records exactly what was selected.
                return GetPatternSmartVariable(evals, p);
            }

            if (pattern is IComponentPattern cp)
            {
                return GetComponentPatternSmartVariable(evals, cp);
            }

            return null;
        }

        /// <summary>
        /// Builds a component pattern selection from the pattern's parent component, the set of
        /// master objects of the evaluations, and the evaluations as given, then returns the name
        /// of the smart variable for it. Occurrences that share a master collapse to one entry in
        /// the master set, while the plain list keeps every occurrence.
        /// </summary>
        private static string GetComponentPatternSmartVariable(
            IEnumerable<IEvaluation> evals,
            IComponentPattern p)
        {
            var selection = new Commands.ScriptObject.ComponentPatternSelection(
                p.ComponentParent,
                new HashSet<IEvaluation>(
                    evals.Select(
                        (e) => Occurrence.GetMaster(e))),
                evals.ToList());

            return Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(
                selection).Name;
        }

        /// <summary>
        /// Names a face selection that picks the same face positions in every pattern member. For
        /// example, with members A = [a0, a1, a2] and B = [b0, b1, b2], selecting a1 and b1 gives
        /// positions {1} in both and yields a PatternFaceSelection over {1}. Selecting a1 and b2
        /// gives {1} and {2} and returns null, and selecting a1 alone leaves B with no face, which
        /// also returns null.
        /// </summary>
        private static string GetPatternSmartVariable(IEnumerable<IEvaluation> evals, IPattern p)
        {
            var faces = new HashSet<INominalFace>(evals.OfType<INominalFace>());
            var pFaces = new HashSet<INominalFace>(p.Members.SelectMany((m) => m.Faces));

            // Every selected face must belong to one of the pattern's members; a face from outside
            // the pattern rules out the pattern form.
            if (!faces.IsSubsetOf(pFaces) && !faces.SetEquals(pFaces))
            {
                return null;
            }

            // Null means "no member seen yet" before the first pass and "no common positions"
            // after a break. A pattern with no members leaves it null, so that case also returns
            // null.
            HashSet<int> pFaceIndexes = null;

            foreach (var patternMember in p.Members)
            {
                // The selected faces that belong to this member; their positions in the member's
                // face list are compared with the positions found in the first member.
                var mFaces = faces.Intersect(patternMember.Faces).ToHashSet();
                if (mFaces.IsEmpty())
                {
                    pFaceIndexes = null;
                    break;
                }
                if (pFaceIndexes == null)
                {
                    pFaceIndexes = new HashSet<int>(
                        mFaces.Select(
                            (f) => patternMember.Faces.IndexOf(f)));
                }
                else if (!pFaceIndexes.SetEquals(
                    mFaces.Select(
                        (f) => patternMember.Faces.IndexOf(f))))
                {
                    pFaceIndexes = null;
                    break;
                }
            }

            if (pFaceIndexes == null)
            {
                return null;
            }

            var selection = new Commands.ScriptObject.PatternFaceSelection(p, pFaceIndexes, evals.ToList());

            return Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptSmartVariable(
                selection).Name;
        }

        /// <summary>
        /// A selection counts as a pattern selection when every item is a face or a body, each item
        /// on its own resolves to the same pattern object, and the faces and the bodies are each
        /// spread evenly over all members. A null pattern always gives false through AllInPattern,
        /// even for an empty list.
        /// </summary>
        public static bool IsPatternSelection(IPatternBase pattern, ICollection<IEvaluation> evals)
        {
            var faces =
                evals
                    .OfType<INominalFace>()
                    .Cast<IEvaluation>()
                    .ToList();

            var bodies =
                evals
                    .OfType<INominalBody>()
                    .Cast<IEvaluation>()
                    .ToList();

            // Any other kind of object rules the selection out. For example, two faces and one
            // edge give 2 + 0, which is not 3.
            if (faces.Count + bodies.Count != evals.Count)
            {
                return false;
            }

            foreach (var eval in evals)
            {
                // ReferenceEquals requires the very pattern object found for the whole list, not
                // merely an equal one.
                if (!ReferenceEquals(
                        pattern,
                        Commands.PatternCommandHelper.GetPattern(
                            new List<IEvaluation> { eval })))
                {
                    return false;
                }
            }

            // Faces and bodies are tested separately, so a list with only faces passes the body
            // test as an empty list.
            if (!AllInPattern(pattern, faces))
            {
                return false;
            }

            if (!AllInPattern(pattern, bodies))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Groups the items by the first pattern member each one is found in; items found in no
        /// member share one group under a null key. The groups must number as many as the members
        /// and all have the same size. For example, with three members, six faces two per member
        /// pass, while five faces split 2/2/1 or faces in only two members fail. An empty list
        /// passes.
        /// </summary>
        private static bool AllInPattern(IPatternBase pattern, List<IEvaluation> evals)
        {
            if (pattern == null)
            {
                return false;
            }

            var group = evals.GroupBy(
                f => PatternBaseHelper.GetSelectedPatternMembersFromAnything(
                        new List<IEvaluation> { f }).FirstOrDefault()).ToList();

            if (group.Count <= 0)
            {
                return true;
            }

            if (group.Count != pattern.Members.Count)
            {
                return false;
            }

            if (group.All(
                g => g.Count() == group.First().Count()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes one object as a script expression. Id mode wraps the quoted id in
        /// Selection.CreateByIds(...).Items[0], index and ray modes give the ToIndex path, and name
        /// mode gives the smart variable's name. Any exception reports "Unable to record selection"
        /// to the environment and returns an empty string.
        /// </summary>
        public static string GenerateCodeForDocObject(
            IEvaluation eval,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            scriptSelectionMode = GetEffectiveScriptSelectionMode(
                scriptSelectionMode);

            try
            {
                if (scriptSelectionMode != null)
                {
                    switch (scriptSelectionMode.Value)
                    {
                        case ScriptSelectionMode.ById:
                            return $"Selection.CreateByIds({ToId(eval)}).Items[0]";
                        case ScriptSelectionMode.ByIndex:
                        case ScriptSelectionMode.ByRay:
                            return ToIndex(eval);
                        case ScriptSelectionMode.ByName:
                            return ToObject(eval).Name;
                        default:
                            return string.Empty;
                    }
                }

                return string.Empty;
            }
            catch
            {
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                    "Unable to record selection");
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes one SelectionPoint.Create expression for an object and optional parameters; a
        /// null parameter entry is written as None. Id mode falls back to the index form when
        /// writing the id throws. Any other failure reports to the environment and returns a
        /// comment line, so the recorded script still parses.
        /// </summary>
        public static string GenerateSelectionPoint(
            IEvaluation eval,
            double?[] parameters,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            scriptSelectionMode = GetEffectiveScriptSelectionMode(
                scriptSelectionMode);

            try
            {
                if (scriptSelectionMode != null)
                {
                    switch (scriptSelectionMode.Value)
                    {
                        case ScriptSelectionMode.ById:
                            try
                            {
                                return GenerateSelectPointId(eval, parameters);
                            }
                            catch
                            {
                                return
                                    GenerateSelectPointIndex(eval, parameters);
                            }
                        case ScriptSelectionMode.ByIndex:
                        case ScriptSelectionMode.ByRay:
                            return GenerateSelectPointIndex(eval, parameters);
                        case ScriptSelectionMode.ByName:
                            return
                                GetSelectionPointObject(eval, parameters);
                        default:
                            return string.Empty;
                    }
                }

                return string.Empty;
            }
            catch
            {
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                    "Unable to record selection");
                return "# Unable to record selection";
            }
        }

        /// <summary>
        /// A point on an object without parameters: the object itself as a selection point.
        /// </summary>
        public static string GenerateSelectionPoint(IEvaluation eval)
        {
            // The cast picks the array overload, so the object itself is written without
            // parameters.
            return GenerateSelectionPoint(eval, (double?[])null);
        }

        /// <summary>
        /// A point on an object at a (u, v) pair, for example on a face.
        /// </summary>
        public static string GenerateSelectionPoint(IEvaluation eval, double u, double v)
        {
            return GenerateSelectionPoint(eval, new double?[] { u, v });
        }

        /// <summary>
        /// A point on an object at its one parameter, for example t on a curve.
        /// </summary>
        public static string GenerateSelectionPoint(
            IEvaluation eval,
            double parameter,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            return GenerateSelectionPoint(eval, new double?[] { parameter }, scriptSelectionMode);
        }

        /// <summary>
        /// Projects a model point onto the object to find the parameters to record. For a sketch
        /// curve or an edge, a point that matches one of its curve points selects that point object
        /// instead. Faces and datum planes record (u, v), curves, edges and datum lines record one
        /// parameter, and point-like objects are selected whole. Any other kind gives an empty
        /// string.
        /// </summary>
        public static string GenerateSelectionPoint(
            IEvaluation eval, global::OblaLio.Geometry.Point3D point)
        {
            switch (eval)
            {
                case ISketchCurve c:
                {
                    var cp = c.GetCurvePoint(point);
                    if (cp != null)
                    {
                        return GenerateSelection(new List<IEvaluation> { cp });
                    }

                    // The parameter of the projection onto the trimmed curve, written as a curve
                    // parameter rather than a length.
                    var parameter = c.TrimmedCurve.ProjectPoint(point).Param;
                    return GenerateSelectionPoint(c, new double?[] { parameter });
                }

                case INominalFace f:
                {
                    // The face's modeler surface gives the (u, v) pair of the projected point.
                    var param = f.ModelerFace.ProjectPoint(point).Param;
                    return GenerateSelectionPoint(f, new double?[] { param.U, param.V });
                }

                case IDatum d:
                {
                    // A datum plane is parameterised by its plane, so the point's (u, v) on that
                    // plane is recorded.
                    var param = d.Plane.ProjectPoint(point).Param;
                    return GenerateSelectionPoint(d, new double?[] { param.U, param.V });
                }

                case INominalEdge e:
                {
                    var cp = e.GetCurvePoint(point);
                    if (cp != null)
                    {
                        return GenerateSelection(new List<IEvaluation> { cp });
                    }

                    var parameter = e.ModelerEdge.ProjectPoint(point).Param;
                    return GenerateSelectionPoint(e, new double?[] { parameter });
                }

                case IDatumLine dl:
                {
                    var param = dl.Line.ProjectPoint(point).Param;
                    return GenerateSelectionPoint(dl, new double?[] { param });
                }

                case ISegmentPoint sp:
                    return GenerateSelection(new List<IEvaluation> { sp });

                case IDatumPoint dp:
                    return GenerateSelection(new List<IEvaluation> { dp });

                case ICoordinateSystem cs:
                    return GenerateSelection(new List<IEvaluation> { cs });

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Writes SelectionPoint.CreateSelectionList from points that may carry a refined position.
        /// Null or deleted targets are skipped. Each remaining target becomes "(obj)" without a
        /// refined point, "(obj, u, v)" on a face, "(obj, t)" on an edge or curve, and "(obj,)" for
        /// a segment point. Any failure abandons the whole list and returns a comment line. For
        /// example, a refined point at u = 0.5, v = 0.25 on a face in name mode gives "(name, 0.5,
        /// 0.25)".
        /// </summary>
        public static string GenerateSelectionPoint(
            List<ISelectionPoint> points,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            var lines = new List<string>();
            foreach (var p in points)
            {
                var eval = p.Target;
                if ((eval == null) || eval.IsDeleted)
                {
                    continue;
                }

                // Settled inside the loop but only changes on the first pass, since after that the
                // variable already holds a mode unless it came back null.
                scriptSelectionMode = GetEffectiveScriptSelectionMode(
                    scriptSelectionMode);

                try
                {
                    string point;

                    if (scriptSelectionMode != null)
                    {
                        switch (scriptSelectionMode.Value)
                        {
                            case ScriptSelectionMode.ById:
                                point = ToId(eval);
                                break;
                            case ScriptSelectionMode.ByIndex:
                            case ScriptSelectionMode.ByRay:
                                point = ToIndex(eval);
                                break;
                            case ScriptSelectionMode.ByName:
                                point = ToObject(eval).Name;
                                break;
                            // An unsupported mode abandons the whole list, not just this point.
                            default:
                                return string.Empty;
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }

                    if (p.RefinedPoint == null)
                    {
                        lines.Add("(" + point + ")");
                    }
                    else
                    {
                        switch (eval)
                        {
                            case INominalFace f:
                            {
                                // The refined position is projected onto the face, and the (u, v)
                                // of that projection is written with invariant formatting.
                                var projection = f.ModelerFace.ProjectPoint(p.RefinedPoint.Value);
                                lines.Add(
                                    "(" + point + ", " + GenerateCodeForDouble(projection.Param.U) + ", " +
                                                GenerateCodeForDouble(projection.Param.V) + ")");
                                break;
                            }

                            case INominalEdge nominalEdge:
                            {
                                var projection =
                                    nominalEdge.ModelerEdge.ProjectPoint(p.RefinedPoint.Value);
                                lines.Add("(" + point + ", " + projection.Param + ")");
                                break;
                            }

                            case ISketchCurve curve:
                            {
                                var projection = curve.TrimmedCurve.ProjectPoint(p.RefinedPoint.Value);
                                lines.Add("(" + point + ", " + projection.Param + ")");
                                break;
                            }

                            // A segment point keeps a trailing comma, making a one-element tuple
                            // in the written script.
                            case ISegmentPoint _:
                                lines.Add("(" + point + ",)");
                                break;

                            default:
                                lines.Add("(" + point + ")");
                                break;
                        }
                    }
                }
                catch
                {
                    Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                        "Unable to record selection");
                    return "# Unable to record selection";
                }
            }

            return $"SelectionPoint.CreateSelectionList({StringHelper.CreateList(lines)})";
        }

        /// <summary>
        /// Writes SelectionPoint.CreateList from (object, parameters) pairs. Every writer used here
        /// returns a "(obj, ...)" tuple, so the list holds tuples. In id mode each pair falls back
        /// to the index form on its own, so one list can mix ids and index paths. Any other failure
        /// abandons the list with a comment line.
        /// </summary>
        public static string GenerateSelectionPoint(
            List<Tuple<IEvaluation, double?[]>> points,
            ScriptSelectionMode? scriptSelectionMode = null)
        {
            var lines = new List<string>();
            foreach (var p in points)
            {
                scriptSelectionMode = GetEffectiveScriptSelectionMode(
                    scriptSelectionMode);

                try
                {
                    if (scriptSelectionMode != null)
                    {
                        switch (scriptSelectionMode.Value)
                        {
                            case ScriptSelectionMode.ById:
                                try
                                {
                                    lines.Add(GenerateSelectPointId(p));
                                }
                                catch
                                {
                                    lines.Add(
                                        GenerateSelectPointIndex(p));
                                }

                                break;
                            case ScriptSelectionMode.ByIndex:
                            case ScriptSelectionMode.ByRay:
                                lines.Add(GenerateSelectPointIndex(p));

                                break;
                            case ScriptSelectionMode.ByName:
                                lines.Add(GetSelectionPointObject(p));

                                break;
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
                    Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage(
                        "Unable to record selection");
                    return "# Unable to record selection";
                }
            }

            return $"SelectionPoint.CreateList({StringHelper.CreateList(lines)})";
        }

        /// <summary>
        /// A null array writes SelectionPoint.Create(name); otherwise the parameters are listed
        /// with invariant formatting and None for each missing entry. For example, {1.5, null}
        /// lists "1.5" and "None".
        /// </summary>
        public static string GenerateSelectionPoint(
            IScriptSmartVariable smartVariable, double?[] points)
        {
            string name = smartVariable.Name;

            return points == null
                ? $"SelectionPoint.Create({name})"
                : $"SelectionPoint.Create({name}, {StringHelper.CreateList(points.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
        }

        /// <summary>
        /// A single pair uses the SelectionPoint.Create form. Any other count, including zero,
        /// writes SelectionPoint.CreateList of "(name, ...)" tuples.
        /// </summary>
        public static string GenerateSelectionPoint(
            List<Tuple<IScriptSmartVariable, double?[]>> points)
        {
            if (points.Count == 1)
            {
                var sPoint = points.First();
                return GenerateSelectionPoint(
                    sPoint.Item1,
                    sPoint.Item2);
            }

            var lines = new List<string>();
            foreach (var p in points)
            {
                lines.Add(GetSelectionPointString(p.Item1.Name, p.Item2));
            }

            return $"SelectionPoint.CreateList({StringHelper.CreateList(lines)})";
        }

        /// <summary>
        /// The selection-point generator in the recorder's current mode.
        /// </summary>
        public static string GenerateSelection(IList<ISelectionPoint> points)
        {
            return GenerateSelection(points, null);
        }

        /// <summary>
        /// The selection-point generator in the recorder's current mode, for callers that say
        /// whether the order of the points matters. The written forms keep the points' order, which
        /// serves both.
        /// </summary>
        public static string GenerateSelection(IList<ISelectionPoint> points, bool orderDependent)
        {
            return GenerateSelection(points, null);
        }

        /// <summary>
        /// The selection-point generator for callers that say whether the selection adds to another
        /// and whether it is written out in full; both flags pass through to the written form in the
        /// given mode, which serves both.
        /// </summary>
        public static string GenerateSelection(IList<ISelectionPoint> points, bool additive = false, ScriptSelectionMode? mode = null, bool verbose = true)
        {
            return GenerateSelection(points, mode);
        }

        /// <summary>
        /// Core point-based writer. Empty points give Selection.Empty(). Special forms are checked
        /// against the targets unless ignoreSpecial is set, which nested calls do after they have
        /// already matched. The fallbacks are fixed: id falls to index, index falls to ray, and
        /// name falls to index when a writer throws. force is passed only to the ray writer.
        /// </summary>
        public static string GenerateSelection(
            IList<ISelectionPoint> points,
            ScriptSelectionMode? scriptSelectionMode,
            bool force = false,
            bool ignoreSpecial = false)
        {
            if (!points.Any())
            {
                return "Selection.Empty()";
            }

            scriptSelectionMode = GetEffectiveScriptSelectionMode(
                scriptSelectionMode);

            if (!ignoreSpecial)
            {
                var special = CheckForSpecialSelection(points.Select((p) => p.Target), scriptSelectionMode);
                if (special != null)
                {
                    return special;
                }
            }

            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    case ScriptSelectionMode.ById:
                        try
                        {
                            // Points on meshes go to the index writer even in id mode.
                            if (points.Any(
                                (eval) => eval.Target is IMeshPoint))
                            {
                                return GetSelectionIndex(points);
                            }

                            return GetSelectionId(points);
                        }
                        catch
                        {
                            return GenerateSelection(
                                points,
                                ScriptSelectionMode.ByIndex);
                        }
                    case ScriptSelectionMode.ByIndex:
                        try
                        {
                            return GetSelectionIndex(points);
                        }
                        catch
                        {
                            // An index path that cannot be built is replaced by a ray-fire form.
                            return GenerateSelection(points, ScriptSelectionMode.ByRay);
                        }
                    case ScriptSelectionMode.ByRay:
                        return GetSelectionRay(points, force);
                    case ScriptSelectionMode.ByName:
                        try
                        {
                            return GetSelectionObject(points);
                        }
                        catch
                        {
                            return GenerateSelection(points, ScriptSelectionMode.ByIndex);
                        }

                    case ScriptSelectionMode.Active:
                        return "Selection.GetActive()";

                    case ScriptSelectionMode.InteractiveSelection:
                        return "Selection.GetInteractiveSelection()";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Interface form of the point writer; it returns a selection object rather than text. It
        /// follows the same mode rules, but index mode sends selections with deleted targets to id
        /// mode, and name mode uses GetSelectionObjectTempVariables, which keeps occurrence
        /// variables as objects. The returned object's Value is set to the targets in point order.
        /// force defaults to true here, unlike the static writer.
        /// </summary>
        public global::OblaLio.Api.Scripting.IScriptSelectionObject GenerateScriptSelection(IList<ISelectionPoint> points, ScriptSelectionMode? scriptSelectionMode, bool force = true)
        {
            if (!points.Any())
            {
                return new ScriptSelectionObject("Selection.Empty()");
            }

            scriptSelectionMode = GetEffectiveScriptSelectionMode(
                    scriptSelectionMode);

            var special = CheckForSpecialSelection(points.Select((p) => p.Target), scriptSelectionMode);
            if (special != null)
            {
                return new ScriptSelectionObject(special);
            }

            global::OblaLio.Api.Scripting.IScriptSelectionObject result = null;

            if (scriptSelectionMode != null)
            {
                switch (scriptSelectionMode.Value)
                {
                    case ScriptSelectionMode.ById:
                        try
                        {
                            // Mesh points are handed to the index branch by a nested call, which
                            // also sets Value on the nested result.
                            if (points.Any(
                                (eval) => eval.Target is IMeshPoint))
                            {
                                result = GenerateScriptSelection(
                                    points,
                                    ScriptSelectionMode.ByIndex);
                            }
                            else
                            {
                                result = new ScriptSelectionObject(GetSelectionId(points));
                            }
                        }
                        catch
                        {
                            result = GenerateScriptSelection(
                                points,
                                ScriptSelectionMode.ByIndex);
                        }
                        break;
                    case ScriptSelectionMode.ByIndex:
                        try
                        {
                            // Deleted targets are written by id, as in the evaluation writer.
                            if (points.Any(
                                (eval) => eval.Target.IsDeleted))
                            {
                                result = GenerateScriptSelection(
                                    points,
                                    ScriptSelectionMode.ById);
                            }
                            else
                            {
                                result = new ScriptSelectionObject(GetSelectionIndex(points));
                            }
                        }
                        catch
                        {
                            result = GenerateScriptSelection(points, ScriptSelectionMode.ByRay);
                        }
                        break;
                    case ScriptSelectionMode.ByRay:
                        result = new ScriptSelectionObject(GetSelectionRay(points, force));
                        break;
                    case ScriptSelectionMode.ByName:
                        if (TryRecordBlocks(points.Select((p) => p.Target), out string formula))
                        {
                            result = new ScriptSelectionObject(formula);
                        }

                        try
                        {
                            result = GetSelectionObjectTempVariables(points);
                        }
                        catch
                        {
                            // Name-mode failures try index first, then id; an exception from the
                            // id attempt is not caught here.
                            try
                            {
                                result = GenerateScriptSelection(points, ScriptSelectionMode.ByIndex);
                            }
                            catch
                            {
                                result = GenerateScriptSelection(points, ScriptSelectionMode.ById);
                            }
                        }
                        break;
                    default:
                        return new ScriptSelectionObject(string.Empty);
                }
            }
            else
            {
                return new ScriptSelectionObject(string.Empty);
            }

            // Passes on a null from a nested call without setting Value on it.
            if (result is null)
            {
                return null;
            }

            // Value keeps the objects the script stands for, alongside the script text.
            result.Value = points.Select((p) => p.Target).ToList();
            return result;
        }

        /// <summary>
        /// Wraps each evaluation in a selection point with no selection info; such points each form
        /// their own group.
        /// </summary>
        public global::OblaLio.Api.Scripting.IScriptSelectionObject GenerateScriptSelection(IList<IEvaluation> evals, ScriptSelectionMode? mode, bool force = true)
        {
            return GenerateScriptSelection(evals.Select((e) => (ISelectionPoint)new UserInterface.SelectionPoint(e, null)).ToList(), mode, force);
        }

        public global::OblaLio.Api.Scripting.IScriptSelectionObject GenerateScriptSelection(string script)
        {
            return new ScriptSelectionObject(script);
        }

        /// <summary>
        /// The interface hands over an IList, which is copied into a List to reach the public
        /// overload.
        /// </summary>
        global::OblaLio.Api.Scripting.IScriptSelectionObject global::OblaLio.Api.Scripting.IScriptSelectionGenerator.GenerateScriptSelectionPoint(IList<Tuple<IEvaluation, double?[]>> evalParams, ScriptSelectionMode? mode, bool force)
        {
            return GenerateScriptSelectionPoint(System.Linq.Enumerable.ToList(evalParams), mode, force);
        }

        /// <summary>
        /// Interface writer for selection points with parameters. Id, index and ray modes all go
        /// through GenerateSelectionPoint with the caller's mode, not the settled one, so that mode
        /// is settled again inside. One pair gives the SelectionPoint.Create form and more give
        /// CreateList. Name mode keeps occurrence smart variables with their parameters as objects
        /// and falls back to the index form on failure.
        /// </summary>
        public global::OblaLio.Api.Scripting.IScriptSelectionObject GenerateScriptSelectionPoint(List<Tuple<IEvaluation, double?[]>> evalParams, ScriptSelectionMode? mode, bool force = true)
        {
            if (!evalParams.Any())
            {
                return new ScriptSelectionPointObject("Selection.Empty()");
            }
            var scriptMode = GetEffectiveScriptSelectionMode(mode);

            global::OblaLio.Api.Scripting.IScriptSelectionObject result = null;

            if (scriptMode != null)
            {

                switch (scriptMode.Value)
                {
                    case ScriptSelectionMode.ById:
                    case ScriptSelectionMode.ByIndex:
                    case ScriptSelectionMode.ByRay:
                        result =
                            evalParams.Count == 1
                                ? new ScriptSelectionPointObject(
                                    GenerateSelectionPoint(
                                        evalParams.First().Item1,
                                        evalParams.First().Item2,
                                        mode))
                                : new ScriptSelectionPointObject(
                                    GenerateSelectionPoint(
                                        evalParams,
                                        mode));

                        break;
                    case ScriptSelectionMode.ByName:
                        try
                        {
                            var occEvalParams = new List<Tuple<IOccurrenceSmartVariable, double?[]>>();
                            foreach (var eval in evalParams)
                            {
                                // The "as" cast leaves null in the list for a smart variable that
                                // is not an occurrence smart variable.
                                var occObject = ToOccurrenceObject(eval.Item1) as IOccurrenceSmartVariable;
                                occEvalParams.Add(new Tuple<IOccurrenceSmartVariable, double?[]>(occObject, eval.Item2));
                            }
                            result = new ScriptSelectionPointObject(occEvalParams);
                        }
                        catch
                        {
                            result = GenerateScriptSelectionPoint(
                                evalParams, ScriptSelectionMode.ByIndex);
                        }

                        break;

                    default:
                        return new ScriptSelectionObject(string.Empty);
                }
            }
            else
            {
                return new ScriptSelectionObject(string.Empty);
            }

            if (result is null)
            {
                return null;
            }

            result.Value = evalParams.Select((p) => p.Item1).ToList();
            return result;
        }

        /// <summary>
        /// Returns the converter registered for an enum type, or null. The map is filled from the
        /// given assembly only while it is empty. Each public static method named GetExternal in a
        /// type marked ScriptEnumConverter is keyed by the type of its first parameter, and a later
        /// method with the same key replaces an earlier one. An assembly with no such methods
        /// leaves the map empty, so it is scanned again on the next call.
        /// </summary>
        private static System.Reflection.MethodInfo GetEnumConverter(System.Reflection.Assembly assembly, Type extendedType)
        {
            if (_extensionMap.IsEmpty)
            {
                var extensions = assembly.GetTypes().Where(t => Attribute.IsDefined(t, typeof(Commands.ScriptEnumConverterAttribute)));
                foreach (var converter in extensions)
                {
                    var methods = converter.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                    foreach (var method in methods)
                    {
                        if (method?.Name != "GetExternal") continue;
                        var firstParameter = method.GetParameters().FirstOrDefault();
                        if (firstParameter == null || firstParameter.ParameterType == typeof(void)) continue;
                        _extensionMap[firstParameter.ParameterType] = method;
                    }
                }
            }

            return _extensionMap.TryGetValue(extendedType, out var methodInfo) ? methodInfo : null;
        }

        #endregion Internal methods

        #region IScriptSelectionGenerator Members

        /// <summary>
        /// Writes one recorded parameter, prefixed with "name = " when a name is given. The order
        /// of the tests matters. Selection objects write themselves, hole location maps and other
        /// collections need a name, and enums are first passed through a registered converter.
        /// Untyped values go to GenerateCodeForParameter, and typed values must parse as a number
        /// and are written by unit kind.
        /// </summary>
        public string GenerateCodeForScriptParameter(
            object parameter,
            ScriptValueType? type,
            string paramName = null)
        {
            if (parameter is global::OblaLio.Api.Scripting.IScriptSelectionObject selectionObject)
            {
                var castResultString = selectionObject.GenerateSelection();

                if (paramName != null)
                {
                    return paramName + " = " + castResultString;
                }

                return castResultString;
            }

            // Hole locations expand to several lines that fill a named list, so without a name
            // nothing usable can be written.
            if (parameter is Collections.IMultiValueDictionary<INominalFace, Commands.CreateStandardHolesCommand.HoleLocation> holeLocations)
            {
                if (paramName == null)
                {
                    return "# Unable to record";
                }

                return GenerateCodeForHoleLocations(holeLocations, paramName);
            }

            // Strings are enumerable as characters, so they are excluded here and reach the text
            // formatter instead.
            var enumerable = !(parameter is string) ? parameter as System.Collections.IEnumerable : null;

            if (enumerable != null)
            {
                var result = new System.Text.StringBuilder();

                if (paramName == null)
                {
                    return "# Unable to record";
                }

                // Each element is written on its own without a name. Worked example: [1.0, 2.5]
                // with name "vals" gives "vals = [1, 2.5]". An empty collection gives
                // "vals = []".
                var collection = new System.Text.StringBuilder(
                    string.Join(", ", Microsoft.Scripting.Utils.CollectionUtils.Select(
                        enumerable,
                        e => GenerateCodeForScriptParameter(
                            e,
                            null)
                            .Trim())));

                result.AppendLine(
                    paramName + string.Format(" = [{0}]", collection));
                return result.ToString();
            }

            if (parameter is Enum)
            {
                var type1 = parameter.GetType();

                // The converter cache is filled from the active environment's scripting assembly
                // on the first enum seen.
                var converter = GetEnumConverter(Session.Current.ScriptingContext.ActiveEnvironment.ApiScriptingAssembly, type1);

                if (converter != null)
                {
                    try
                    {
                        // The converted value replaces the parameter for all later steps. If the
                        // invocation throws, the original enum value is kept.
                        parameter = converter.Invoke(null, new[] { parameter });
                    }
                    catch
                    {
                        //do nothing - known types will automatically convert later
                    }
                }
            }

            // Without a value type, the general formatter decides the form from the runtime type.
            if (type == null)
            {
                return GenerateCodeForParameter(
                    parameter,
                    paramName);
            }

            // double.TryParse uses the current culture. Text that is not a number, such as an enum
            // name, throws ArgumentException.
            if (!double.TryParse(parameter.ToString(), out var value))
            {
                throw new ArgumentException("Unexpected type");
            }

            string parameterCode;

            if (type != null)
            {
                switch (type.Value)
                {
                    // Written in the active window's angular units; see GenerateCodeForAngle.
                    case ScriptValueType.Angle:
                        parameterCode = GenerateCodeForAngle(value);
                        break;

                    case ScriptValueType.Area:
                        parameterCode = GenerateCodeForLength2(value);
                        break;


                    case ScriptValueType.Boolean:
                    case ScriptValueType.ComponentSelection:
                    case ScriptValueType.Ignored:
                    case ScriptValueType.Integer:
                    case ScriptValueType.Selection:
                           // These kinds are written as a bare invariant number; for example, 3
                           // gives "3".
                           parameterCode = GenerateCodeForDouble(value);

                        break;


                    case ScriptValueType.Length:
                    case ScriptValueType.LengthOrSlider:


                        // Written in the active window's length unit; see GenerateCodeForLength.
                        parameterCode = GenerateCodeForLength(value);
                        break;

                    case ScriptValueType.Percent:
                        // Fractions are written as percentages; for example, 0.25 gives
                        // "PERCENT(25)".
                        parameterCode = GenerateCodeForPercent(value);
                        break;

                    case ScriptValueType.Volume:
                        parameterCode = GenerateCodeForLength3(value);
                        break;

                    default:
                        parameterCode = value.ToString(CultureInfo.InvariantCulture);
                        break;
                }
            }
            else
            {
                parameterCode = value.ToString(CultureInfo.InvariantCulture);
            }

            if (paramName != null)
            {
                return paramName + " = " + parameterCode;
            }

            return parameterCode;
        }

        /// <summary>
        /// Writes code that reads a feature-track block's output. A property becomes "newBlock =
        /// block.Property". A method becomes a stub that opens with "# Block Name" and "# Start
        /// Parameters" comments, assigns a default to each parameter in declaration order, and then
        /// returns the call with those names. For example, Offset(distance, face) with face a
        /// selection gives "distance = MM(0)", "face = Selection.Empty()" and "return
        /// block.Offset(distance, face)". Any other member gives an empty string.
        /// </summary>
        public string GenerateCodeForFeatureTrackOutputParameter(
            System.Reflection.MemberInfo info,
            string blockName,
            string newBlockName)
        {
            if (info is System.Reflection.PropertyInfo propertyInfo)
            {
                return newBlockName + " = " + blockName + "." +
                       propertyInfo.Name;
            }

            if (!(info is System.Reflection.MethodInfo method))
            {
                return string.Empty;
            }

            var methodScript = new System.Text.StringBuilder();

            methodScript.AppendLine("# Block Name " + newBlockName);
            methodScript.AppendLine("# Start Parameters");

            string vars = null;

            // A ValueParameter attribute names the parameter it describes; its Type picks the unit
            // of the default value.
            var valueParameters =
                System.Reflection.CustomAttributeExtensions.GetCustomAttributes(method).OfType<Scripting.ValueParameterAttribute>();

            var parameters = method.GetParameters();

            foreach (var parameterInfo in parameters)
            {
                var att =
                    valueParameters
                        .FirstOrDefault(v =>
                            v.ParameterName == parameterInfo.Name);

                methodScript.AppendLine(
                    GenerateDefaultParameter(parameterInfo, att));

                // Builds the argument list in parameter order; a method without parameters keeps
                // vars null and is called with empty parentheses.
                vars = vars == null ? parameterInfo.Name : vars + ", " + parameterInfo.Name;
            }

            methodScript.AppendLine("# End Parameters");

            methodScript.AppendLine(
                @"return " + blockName + "." + info.Name + "(" +
                (vars ?? string.Empty) + ")");

            return methodScript.ToString();
        }

        /// <summary>
        /// Writes "name = default" for one parameter, taking the first type test that matches, so
        /// the order of the tests matters. Numeric parameters get a zero in a unit chosen by name
        /// or attribute. An enum without names returns an empty string, so the stub gets an empty
        /// line. Types not listed get default(T) through the general formatter, which writes None
        /// for reference types.
        /// </summary>
        private static string GenerateDefaultParameter(
            System.Reflection.ParameterInfo parameterInfo,
            Scripting.ValueParameterAttribute att)
        {
            var result = new System.Text.StringBuilder();
            result.Append(parameterInfo.Name + " = ");

            var type = parameterInfo.ParameterType;

            if (typeof(V23.Scripting.Selection.ISelection).IsAssignableFrom(
                type))
            {
                result.Append("Selection.Empty()");
            }
            else if (type.IsEnum)
            {
                // The enum's first name as Enum.GetNames returns it is used as the placeholder
                // value.
                var first = Enum.GetNames(type).FirstOrDefault();

                if (first != null)
                {
                    result.Append(type.Name + "." + first);
                }
                else
                {
                    return string.Empty;
                }
            }
            else if (typeof(V23.Geometry.Plane).IsAssignableFrom(type))
            {
                result.Append("Plane.XY");
            }
            else if (typeof(System.Drawing.Point).IsAssignableFrom(type))
            {
                result.Append("Point.Create(MM(0), MM(0), MM(0)");
            }
            else if (typeof(V23.Geometry.Direction).IsAssignableFrom(type))
            {
                result.Append("Direction.Create(0, 0, 1)");
            }
            else if (typeof(V23.Geometry.Vector).IsAssignableFrom(type))
            {
                result.Append("Vector.Create(MM(0), MM(0), MM(1))");
            }
            else if (typeof(V23.Geometry.Matrix).IsAssignableFrom(type))
            {
                result.Append("Matrix.Identity");
            }
            else if (typeof(System.Drawing.Color).IsAssignableFrom(type))
            {
                result.Append("ColorHelper.Red");
            }
            else if (UserInterface.ScriptHelper.IsNumericType(type))
            {
                // The names compare without regard to case, so "Length" and "LENGTH" both give
                // MM(0).
                if (string.Compare(
                    parameterInfo.Name,
                    "length",
                    StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    att?.Type == ScriptValueType.Length)
                {
                    result.Append("MM(0)");
                }
                else if (
                    string.Compare(
                        parameterInfo.Name,
                        "distance",
                        StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    att?.Type == ScriptValueType.Length)
                {
                    result.Append("MM(0)");
                }
                else if (
                    string.Compare(
                        parameterInfo.Name,
                        "angle",
                        StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    att?.Type == ScriptValueType.Angle)
                {
                    result.Append("DEG(0)");
                }
                else if (
                    string.Compare(
                        parameterInfo.Name,
                        "area",
                        StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    att?.Type == ScriptValueType.Area)
                {
                    result.Append("MM2(0)");
                }
                else if (
                    string.Compare(
                        parameterInfo.Name,
                        "volume",
                        StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    att?.Type == ScriptValueType.Volume)
                {
                    result.Append("MM3(0)");
                }
                else
                {
                    // A numeric parameter with no known name and no unit attribute gets a bare
                    // zero.
                    result.Append("0");
                }
            }
            else if (typeof(V23.Geometry.Line).IsAssignableFrom(type))
            {
                result.Append(
                    "Line.Create(Point.Create(MM(0), MM(0), MM(0)), Direction.Create(0, 0, 1))");
            }
            else if (typeof(V23.Geometry.PointUV).IsAssignableFrom(type))
            {
                result.Append("PointUV.Create(0, 0)");
            }
            else if (typeof(V23.Geometry.DirectionUV).IsAssignableFrom(type))
            {
                result.Append("DirectionUV.Create(0, 1)");
            }
            else if (typeof(V23.Scripting.Commands.Point2D).IsAssignableFrom(
                type))
            {
                result.Append("Point2D.Create(MM(0), MM(0))");
            }
            else if (typeof(V23.Geometry.Box).IsAssignableFrom(type))
            {
                result.Append(
                    "Box.Create(MM(0), MM(0), MM(0), MM(1), MM(1), MM(1))");
            }
            else if (typeof(string).IsAssignableFrom(type))
            {
                result.Append("\"\"");
            }
            else
            {
                result.Append(
                        GenerateCodeForParameter(
                            GetDefault(type)));
            }

            return result.ToString();
        }

        private static object GetDefault(Type type)
        {
            // Value types get their zero value from Activator; reference types get null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Returns the mode actually used paired with its payload, for RecordSelection. A missing
        /// mode is taken straight from the record manager, not through
        /// GetEffectiveScriptSelectionMode. Mesh points in id mode and all ray-mode objects are
        /// written otherwise: mesh points by index and ray mode by id, since an evaluation alone
        /// has no ray. Name mode falls back to id when no occurrence smart variable is returned.
        /// Active and InteractiveSelection give null.
        /// </summary>
        public static Tuple<ScriptSelectionMode, object> ToSelection(
            OblaLio.IEvaluation eval,
            ScriptSelectionMode? mode = null)
        {
            if (mode == null)
            {
                mode = Session.Current.ScriptingContext.ScriptRecordManager.
                    SelectionMode;
            }

            if (mode != null)
            {
                switch (mode.Value)
                {
                    case ScriptSelectionMode.ById:
                        if (eval is IMeshPoint)
                        {
                            return ToSelection(
                                eval, ScriptSelectionMode.ByIndex);
                        }

                        return new Tuple<ScriptSelectionMode, object>(
                            ScriptSelectionMode.ById, ToId(eval));
                    case ScriptSelectionMode.ByIndex:
                        return new Tuple<ScriptSelectionMode, object>(
                            ScriptSelectionMode.ByIndex, ToIndex(eval));

                    case ScriptSelectionMode.ByRay:
                        return ToSelection(eval, ScriptSelectionMode.ById);

                    case ScriptSelectionMode.ByName:
                        var occ = ToOccurrenceObject(eval);
                        if (occ == null)
                        {
                            return ToSelection(
                                eval, ScriptSelectionMode.ById);
                        }

                        return new Tuple<ScriptSelectionMode, object>(
                            ScriptSelectionMode.ByName, occ);
                }
            }

            return null;
        }

        /// <summary>
        /// Writes "name = ..." from the pairs. The first pair's mode decides the form for all of
        /// them. Id mode joins the ids with ", ", so ids "id1" and "id2" give selection =
        /// Selection.CreateByIds("id1", "id2"). Index and ray modes join paths one per line. Name
        /// mode lists the smart variable names of occurrence payloads and skips other payloads. An
        /// empty collection gives null.
        /// </summary>
        public static string RecordSelection(
            ICollection<Tuple<ScriptSelectionMode, object>> selectionInfos,
            string name = "selection")
        {
            var firstOrDefault = selectionInfos.FirstOrDefault();
            if (firstOrDefault == null)
            {
                return null;
            }

            switch (firstOrDefault.Item1)
            {
                case ScriptSelectionMode.ById:
                    return
                        $"{name} = Selection.CreateByIds({selectionInfos.Select((info) => info.Item2).Aggregate((acc, id) => acc + ", " + id)})";
                case ScriptSelectionMode.ByIndex:
                case ScriptSelectionMode.ByRay:
                    return
                        $"{name} = Selection.Create({selectionInfos.Select((info) => info.Item2).Aggregate((acc, id) => acc + ",\n\t" + id)})";
                case ScriptSelectionMode.ByName:
                    {
                        var sb = new System.Text.StringBuilder(name);
                        sb.Append(" = Selection.Create(");
                        var count = 0;
                        foreach (var item in selectionInfos)
                        {
                            count++;
                            var occ = item.Item2 as IOccurrenceSmartVariable;
                            if (occ != null)
                            {
                                var obj =
                                    Session.Current.ScriptingContext
                                        .ScriptObjectManager
                                        .GetCreateScriptSmartVariable(occ);
                                sb.Append(obj.Name);
                                // The separator depends on the position in the whole collection,
                                // not on how many names were written.
                                if (count < selectionInfos.Count)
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
        /// Same rules as the evaluation overload. Here the name form asks for the occurrence
        /// variable of the point itself, so mesh regions and loops are wrapped first. Ray mode and
        /// the name fallback use the evaluation overload on the target.
        /// </summary>
        public static Tuple<ScriptSelectionMode, object> ToSelection(
            UserInterface.SelectionPoint point,
            ScriptSelectionMode? mode = null)
        {
            if (mode == null)
            {
                mode = Session.Current.ScriptingContext.ScriptRecordManager.
                    SelectionMode;
            }

            if (mode != null)
            {
                switch (mode.Value)
                {
                    case ScriptSelectionMode.ById:
                        if (point.Target is IMeshPoint)
                        {
                            return ToSelection(
                                point,
                                ScriptSelectionMode.ByIndex);
                        }

                        return new Tuple<ScriptSelectionMode, object>(
                            ScriptSelectionMode.ById,
                            ToId(point.Target));
                    case ScriptSelectionMode.ByIndex:
                        return new Tuple<ScriptSelectionMode, object>(
                            ScriptSelectionMode.ByIndex,
                            ToIndex(point.Target));

                    case ScriptSelectionMode.ByRay:
                        return ToSelection(
                            point.Target, ScriptSelectionMode.ById);

                    case ScriptSelectionMode.ByName:
                        var occ = ToOccurrenceObject(point);
                        if (occ == null)
                        {
                            return ToSelection(
                                point.Target, ScriptSelectionMode.ById);
                        }

                        return new Tuple<ScriptSelectionMode, object>(
                            ScriptSelectionMode.ByName, occ);
                }
            }

            return null;
        }

        /// <summary>
        /// The smart variable the script object manager returns for the evaluation; its Name is
        /// what the name form writes.
        /// </summary>
        public static IScriptSmartVariable ToObject(IEvaluation eval)
        {
            return Session.Current.ScriptingContext.ScriptObjectManager.
                GetCreateScriptSmartVariable(eval);
        }

        /// <summary>
        /// Chooses what the smart variable stands for, in this order. A mesh region or loop point
        /// is wrapped as a region or loop. Part of a dimension's presentation or graphics stands
        /// for the dimension itself. A sketch constraint proxy stands for itself. Any other point
        /// is passed as the selection point.
        /// </summary>
        public static IScriptSmartVariable ToObject(ISelectionPoint point)
        {
            if (point.Target is IMeshPoint mp)
            {
                if (mp.Code == MeshPointCode.Region)
                {
                    return Session.Current.ScriptingContext.ScriptObjectManager.
                        GetCreateScriptSmartVariable(
                            new Commands.ScriptObject.MeshRegion(point));
                }

                if (mp.Code == MeshPointCode.Loop)
                {
                    return Session.Current.ScriptingContext.ScriptObjectManager.
                        GetCreateScriptSmartVariable(
                            new Commands.ScriptObject.MeshLoop(point));
                }
            }

            // Dimension graphics hang one level below the presentation, so their parent's parent
            // is used when the direct parent is not a presentation.
            var dimensionParent = point.Target?.Parent as IDimensionPresentation;
            if (dimensionParent is null)
            {
                var graphicsParent = point.Target?.Parent as IDimensionGraphics;
                if (graphicsParent != null)
                {
                    dimensionParent = graphicsParent.Parent;
                }
            }
            var dimension = dimensionParent?.Dimension;

            if (dimension != null)
            {
                return Session.Current.ScriptingContext.ScriptObjectManager.
                    GetCreateScriptSmartVariable(dimension);
            }

            if (point.Target is ISketchConstraintProxy proxy)
            {
                return Session.Current.ScriptingContext.ScriptObjectManager.
                    GetCreateScriptSmartVariable(proxy);
            }

            return Session.Current.ScriptingContext.ScriptObjectManager.
                GetCreateScriptSmartVariable(point);
        }

        public static ISmartVariable ToOccurrenceObject(
            IEvaluation eval)
        {
            return Session.Current.ScriptingContext.ScriptObjectManager.
                GetCreateOccurrenceSmartVariable(eval);
        }

        /// <summary>
        /// Mesh regions and loops are wrapped as in ToObject. Dimensions and constraint proxies get
        /// no special case here.
        /// </summary>
        public static ISmartVariable ToOccurrenceObject(ISelectionPoint point)
        {
            if (point.Target is IMeshPoint mp)
            {
                if (mp.Code == MeshPointCode.Region)
                {
                    return Session.Current.ScriptingContext.ScriptObjectManager.
                        GetCreateOccurrenceSmartVariable(
                            new Commands.ScriptObject.MeshRegion(point));
                }

                if (mp.Code == MeshPointCode.Loop)
                {
                    return Session.Current.ScriptingContext.ScriptObjectManager.
                        GetCreateOccurrenceSmartVariable(
                            new Commands.ScriptObject.MeshLoop(point));
                }
            }

            return Session.Current.ScriptingContext.ScriptObjectManager.
                GetCreateOccurrenceSmartVariable(point);
        }

        /// <summary>
        /// Name-form writer that keeps occurrence smart variables as objects beside the script
        /// text. Special forms and feature-track blocks win first. The points are then grouped: a
        /// click selection writes its power-selection script and a named-selection result writes
        /// its group call, while other groups become occurrence variables. When any group has
        /// script text the result is the union form Selection.CreateByObjects([...]); otherwise it
        /// is Selection.Create(...).
        /// </summary>
        public static global::OblaLio.Api.Scripting.IScriptSelectionObject GetSelectionObjectTempVariables(IList<ISelectionPoint> points)
        {
            var special = CheckForSpecialSelection(points.Select((p) => p.Target), ScriptSelectionMode.ByName);
            if (special != null)
            {
                return new ScriptSelectionObject(special);
            }

            if (TryRecordBlocks(points.Select((p) => p.Target), out string formula))
            {
                return new ScriptSelectionObject(formula);
            }

            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups);
            var capableOfUnion = false;

            var occObjects = new List<IOccurrenceSmartVariable>();

            var strings = new List<string>();

            foreach (var selPoints in groups)
            {
                if (selPoints.Count < 1)
                {
                    continue;
                }

                var selectionInfo = selPoints.First().SelectionInfo;
                if (selectionInfo != null &&
                    selectionInfo.SelectionType == SelectType.ClickSelection)
                {
                    var powerSelect = GetPowerSelection(selPoints);
                    capableOfUnion = true;

                    // A single power-selection group is returned as written, without any wrapper.
                    if (groups.Count == 1)
                    {
                        return new ScriptSelectionObject(powerSelect);
                    }

                    // Each tab becomes two, so the nested script's lines sit one level deeper
                    // inside the surrounding list.
                    powerSelect = powerSelect.Replace("\t", "\t\t");
                    strings.Add(powerSelect);
                }
                else if (selectionInfo != null &&
                         selectionInfo.SelectionType ==
                         SelectType.SelectNamedSelectionResult)
                {
                    var namedSelection = GetNamedSelection(selPoints);
                    capableOfUnion = true;

                    if (groups.Count == 1)
                    {
                        return new ScriptSelectionObject(namedSelection);
                    }

                    namedSelection = namedSelection.Replace("\t", "\t\t");
                    strings.Add(namedSelection);
                }
                else if (selPoints.Count == 1)
                {
                    // The "as" cast drops a variable that is not an occurrence smart variable, so
                    // that point is left out.
                    var occObject =
                        ToOccurrenceObject(selPoints.First()) as
                            IOccurrenceSmartVariable;
                    if (occObject != null)
                    {
                        occObjects.Add(occObject);
                    }
                }
                else
                {
                    var target = selPoints.First().Target;

                    var set = new Collections.Set<IEvaluation>(
                        selPoints.Select(
                                g => g.Target));

                    var mainProxy =
                        selPoints
                            .FirstOrDefault(
                                p => p.SelectionInfo != null &&
                                     p.SelectionInfo.MainPoint);

                    // The connections found for the first target. A group that equals one of them
                    // as a set is written as a single connection object instead of one object per
                    // point.
                    var connections =
                        Commands.Scripting.ConnectionHelper.GetConnections(
                            target,
                            -2);

                    int connectionIndex = -1;
                    int index = -1;
                    foreach (var c in connections)
                    {
                        var cSet = new Collections.Set<IEvaluation>(c);
                        index++;
                        // Same count and an empty difference mean the two sets are equal. For
                        // example, {e1, e2} matches a connection {e1, e2}, while a connection {e1,
                        // e3} leaves e2 in the difference and does not match.
                        if ((set.Count == cSet.Count) &&
                            (set - cSet).Count == 0)
                        {
                            connectionIndex = index;
                            break;
                        }
                    }

                    var added = false;

                    if (connectionIndex >= 0)
                    {
                        // The point marked as the main point, if any, is passed with the set so
                        // the connection object knows which member was picked.
                        var connection =
                            Commands.ScriptObject.EvalConnectionHelper.Create(
                                set,
                                mainProxy);

                        if (connection != null)
                        {
                            var occ =
                                Session.Current.ScriptingContext
                                    .ScriptObjectManager
                                    .GetCreateOccurrenceSmartVariable(
                                        connection);
                            if (occ != null)
                            {
                                occObjects.Add(occ);
                                added = true;
                            }
                        }
                    }

                    // Without a matching connection object, every point in the group becomes its
                    // own occurrence variable.
                    if (!added)
                    {
                        foreach (var p in selPoints)
                        {
                            var occObject = ToOccurrenceObject(p)
                                as IOccurrenceSmartVariable;
                            if (occObject != null)
                            {
                                occObjects.Add(occObject);
                            }
                        }
                    }
                }
            }

            if (capableOfUnion)
            {
                // The prefix text, the occurrence objects and the closing text are kept apart. The
                // selection object puts the object names between them when it is written out.
                return new ScriptSelectionObject(
                    $@"Selection.CreateByObjects([{(strings.Any()
                           ? strings.Select(
                                     ind => ind)
                                 .Aggregate(
                                     (acc, ind) =>
                                         acc + ",\n\t" + ind)
                           : string.Empty)}",
                    occObjects,
                    "])");
            }

            return new ScriptSelectionObject(
                $@"Selection.Create({(strings.Any()
                        ? strings.Select(ind => ind)
                                 .Aggregate(
                                     (acc, ind) =>
                                         acc + ", " + ind)
                        : string.Empty)}",
                occObjects);
        }

        /// <summary>
        /// String form of the name writer. It falls back to index paths without metadata and
        /// returns a feature-track block formula when the blocks match. Groups are handled as in
        /// GetSelectionObjectTempVariables, but each object becomes a script smart variable name.
        /// With any power or named group the result is the union form, and a single name is
        /// returned bare. Several plain names are wrapped in a typed selection when all targets
        /// share a kind. An empty names list makes Aggregate throw, which name-mode callers catch
        /// and answer with the index form.
        /// </summary>
        public static string GetSelectionObject(IList<ISelectionPoint> points)
        {
            if (!Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return GetSelectionIndex(points);
            }

            if (TryRecordBlocks(points.Select((p) => p.Target), out string formula))
            {
                return formula;
            }

            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups);
            var capableOfUnion = false;

            var strings = new List<string>();


            foreach (var selPoints in groups)
            {
                if (selPoints.Count < 1)
                {
                    continue;
                }

                var selectionInfo = selPoints.First().SelectionInfo;
                if (selectionInfo != null &&
                    selectionInfo.SelectionType == SelectType.ClickSelection)
                {
                    var powerSelect = GetPowerSelection(selPoints);
                    capableOfUnion = true;

                    if (groups.Count == 1)
                    {
                        return powerSelect;
                    }

                    powerSelect = powerSelect.Replace("\t", "\t\t");
                    strings.Add(powerSelect);
                }
                else if (selectionInfo != null &&
                         selectionInfo.SelectionType ==
                         SelectType.SelectNamedSelectionResult)
                {
                    var namedSelection = GetNamedSelection(selPoints);
                    capableOfUnion = true;

                    if (groups.Count == 1)
                    {
                        return namedSelection;
                    }

                    namedSelection = namedSelection.Replace("\t", "\t\t");
                    strings.Add(namedSelection);
                }
                else if (selPoints.Count == 1)
                {
                    var thing = ToObject(selPoints.First());
                    if (thing != null)
                    {
                        strings.Add(thing.Name);
                    }
                }
                else
                {
                    var target = selPoints.First().Target;

                    var set = new Collections.Set<IEvaluation>(
                        selPoints.Select(
                            g => g.Target));

                    var mainProxy =
                        selPoints
                            .FirstOrDefault(
                                p => p.SelectionInfo != null &&
                                     p.SelectionInfo.MainPoint);

                    var connections =
                        Commands.Scripting.ConnectionHelper.GetConnections(
                            target,
                            -2);

                    int connectionIndex = -1;
                    int index = -1;
                    foreach (var c in connections)
                    {
                        var cSet = new Collections.Set<IEvaluation>(c);
                        index++;
                        if ((set.Count == cSet.Count) &&
                            (set - cSet).Count == 0)
                        {
                            connectionIndex = index;
                            break;
                        }
                    }

                    var added = false;
                    if (connectionIndex >= 0)
                    {
                        var connection =
                            Commands.ScriptObject.EvalConnectionHelper.Create(
                                set,
                                mainProxy);

                        if (connection != null)
                        {
                            // The connection is registered as a script smart variable here, not as
                            // an occurrence variable, so only its name enters the text.
                            var occ =
                                Session.Current.ScriptingContext
                                    .ScriptObjectManager
                                    .GetCreateScriptSmartVariable(
                                        connection);
                            if (occ != null)
                            {
                                strings.Add(occ.Name);
                                added = true;
                            }
                        }
                    }

                    if (!added)
                    {
                        foreach (var p in selPoints)
                        {
                            var name = ToObject(p);
                            if (name != null)
                            {
                                strings.Add(name.Name);
                            }
                        }
                    }
                }
            }

            if (capableOfUnion)
            {
                return
                    $@"Selection.CreateByObjects([{strings.Select(
                                                              ind => ind)
                                                          .Aggregate(
                                                              (acc, ind) =>
                                                                  acc + ",\n\t" +
                                                                  ind)}])";
            }

            // A single name is written bare, with no selection wrapper.
            if (strings.Count == 1)
            {
                return strings.FirstOrDefault();
            }

            var evals =
                points.Select((p) => p.Target)
                      .ToList();

            if (!evals.Any())
            {
                return string.Empty;
            }

            // The kind is judged from every target, including targets of groups that did not yield
            // a name.
            var type = CheckReturnEvaluationType(evals);

            switch (type)
            {
                case IPart _:
                    return
                        $@"PartSelection.Create({strings.Aggregate(
                                                             (acc, ind) =>
                                                                 acc + ", " +
                                                                 ind)})";
                case IComponent _:
                    return
                        $@"ComponentSelection.Create({strings.Aggregate(
                                                                 (acc, ind) =>
                                                                     acc +
                                                                     ", " +
                                                                     ind)})";
                case INominalBody _:
                    return
                        $@"BodySelection.Create({strings.Aggregate(
                                                            (acc, ind) =>
                                                                acc + ", " +
                                                                ind)})";
                case INominalFace _:
                    return
                        $@"FaceSelection.Create({strings.Aggregate(
                                                            (acc, ind) =>
                                                                acc + ", " +
                                                                ind)})";
                case INominalEdge _:
                    return
                        $@"EdgeSelection.Create({strings.Aggregate(
                                                            (acc, ind) =>
                                                                acc + ", " +
                                                                ind)})";
            }

            return
                $@"Selection.Create({strings.Aggregate(
                                                 (acc, ind) =>
                                                     acc + ", " + ind)})";
        }

        #endregion IScriptSelectionGenerator Members
        #region Internal methods
        /// <summary>
        /// Returns the first evaluation when all evaluations share its kind (part, component, body,
        /// face or edge), or null. The first element's kind is tested in that order, so an object
        /// matching several kinds is taken by the first case it meets. For example, [face, face]
        /// returns the first face, while [face, edge] or an empty list returns null.
        /// </summary>
        internal static IEvaluation CheckReturnEvaluationType(IEnumerable<IEvaluation> evals)
        {
            var firstEval = evals.FirstOrDefault();

            switch (firstEval)
            {
                case IPart _:
                    if (evals.Any((e) => !(e is IPart)))
                    {
                        break;
                    }

                    return firstEval;
                case IComponent _:
                    if (evals.Any((e) => !(e is IComponent)))
                    {
                        break;
                    }

                    return firstEval;
                case INominalBody _:
                    if (evals.Any((e) => !(e is INominalBody)))
                    {
                        break;
                    }

                    return firstEval;
                case INominalFace _:
                    if (evals.Any((e) => !(e is INominalFace)))
                    {
                        break;
                    }

                    return firstEval;
                case INominalEdge _:
                    if (evals.Any((e) => !(e is INominalEdge)))
                    {
                        break;
                    }

                    return firstEval;
            }

            return null;
        }

        /// <summary>
        /// In a feature-track environment, checks whether the selected blocks' selection values
        /// together hold exactly the given evaluations. If so, it writes one block's name or
        /// Selection.Union of the names in block order. For example, blocks b1 holding {f1, f2} and
        /// b2 holding {f3} against {f1, f2, f3} give "Selection.Union(b1, b2)". A block without a
        /// selection value, or any exception, disables the match.
        /// </summary>
        internal static bool TryRecordBlocks(
            IEnumerable<IEvaluation> evals,
            out string selectionString)
        {
            // While a script tool is active, blocks are never used.
            if (UserInterface.InteractionWindow.ActiveWindow.ActiveTool is IScriptTool)
            {
                selectionString = null;
                return false;
            }

            if (Session.Current.ScriptingContext.ActiveEnvironment is UserInterface.IFeatureTrackEnvironment ftEnvironment)
            {
                var features = new HashSet<IEvaluation>();
                var names = new List<string>();

                try
                {
                    foreach (var block in ftEnvironment.FeatureTrackManager.GetSelectedBlocks())
                    {
                        var bv = (block as global::OblaLio.Scripting.IHasValueBlock)?.__Value;
                        if (!(bv is V23.Scripting.Selection.ISelection sel))
                        {
                            // A single block whose value is not a selection rules out the block
                            // form for the whole set.
                            features = null;
                            break;
                        }
                        foreach (var eval in V23.Scripting.Selection.SelectionMethods.GetEvaluations(sel))
                        {
                            features.Add(eval);
                        }

                        names.Add(block.__Name);
                    }
                }
                catch
                {
                    features = null;
                }

                if (features != null)
                {
                    var selSet = new HashSet<IEvaluation>(evals);
                    // The union is compared as a set, so order and duplicates do not matter.
                    if (features.SetEquals(selSet))
                    {
                        if (names.Count == 1)
                        {
                            selectionString = names.First();
                            return true;
                        }
                        else
                        {
                            selectionString = "Selection.Union(" + names.Aggregate((acc, n) => acc + ", " + n) + ")";
                            return true;
                        }
                    }
                }
            }

            selectionString = null;
            return false;
        }

        /// <summary>
        /// Name form of one selection point, using the object's smart variable name and the
        /// parameters written invariantly with None for gaps. It uses the index form when metadata
        /// is unavailable or when naming throws.
        /// </summary>
        public static string GetSelectionPointObject(
            IEvaluation eval, double?[] parameters)
        {
            if (!Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return GenerateSelectPointIndex(eval, parameters);
            }

            try
            {
                string frame = ToObject(eval).Name;
                if (parameters == null)
                {
                    return $"SelectionPoint.Create({frame})";
                }

                return
                    $"SelectionPoint.Create({frame}, {StringHelper.CreateList(parameters.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
            }
            catch
            {
                return GenerateSelectPointIndex(eval, parameters);
            }
        }


        /// <summary>
        /// Writes a tuple; a null array gives "(name,)", a one-element tuple, and otherwise the
        /// listed parameters follow the name.
        /// </summary>
        private static
            string GetSelectionPointString(string variableName, double?[] parametes)
        {
            return parametes == null
                ? $"({variableName},)"
                : $"({variableName}, {StringHelper.CreateList(parametes.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
        }


        /// <summary>
        /// Tuple form of the name writer, for use inside SelectionPoint.CreateList. It falls back
        /// to the index tuple in the same cases.
        /// </summary>
        public static string GetSelectionPointObject(
            Tuple<IEvaluation, double?[]> point)
        {
            if (!Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData)
            {
                return GenerateSelectPointIndex(point);
            }

            try
            {
                string frame = ToObject(point.Item1).Name;
                if (point.Item2 == null)
                {
                    return $"({frame},)";
                }

                return
                    $"({frame}, {StringHelper.CreateList(point.Item2.Select((p) => p.HasValue ? p.Value.ToString(CultureInfo.InvariantCulture) : "None"))})";
            }
            catch
            {
                return GenerateSelectPointIndex(point);
            }
        }


        /// <summary>
        /// Id form for grouped points. When any group holds more than one point, each group is
        /// written on its own: a power or named group as its script, a single point as its id, and
        /// a group equal to a connection of its first target as Selection.FindConnection(ids).
        /// Other groups are written as their separate ids. Several groups are joined in
        /// Selection.CreateByObjects([...]). When every group is a single point, the targets are
        /// written flat by GenerateSelectId in group order.
        /// </summary>
        public static string GetSelectionId(IList<ISelectionPoint> points)
        {
            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups);
            if (groups.Any(
                g => g.Count > 1))
            {
                var strings = new List<string>();


                foreach (var selPoints in groups)
                {
                    if (selPoints.Count < 1)
                    {
                        continue;
                    }

                    var selectionInfo = selPoints.First().SelectionInfo;
                    if (selectionInfo != null &&
                        selectionInfo.SelectionType ==
                        SelectType.ClickSelection)
                    {
                        var powerSelect = GetPowerSelection(selPoints);

                        if (groups.Count == 1)
                        {
                            return powerSelect;
                        }

                        strings.Add(powerSelect.Replace("\t", "\t\t"));
                    }
                    else if (selectionInfo != null &&
                             selectionInfo.SelectionType ==
                             SelectType.SelectNamedSelectionResult)
                    {
                        var namedSelection = GetNamedSelection(selPoints);

                        if (groups.Count == 1)
                        {
                            return namedSelection;
                        }

                        strings.Add(namedSelection.Replace("\t", "\t\t"));
                    }
                    else if (selPoints.Count == 1)
                    {
                        strings.Add(
                            ToId(selPoints.First().Target));
                    }
                    else
                    {
                        var target = selPoints.First().Target;

                        // The ids of the whole group, in point order; only the FindConnection form
                        // uses them.
                        var ids =
                            ToIds(selPoints.Select((p) => p.Target));

                        var set = new Collections.Set<IEvaluation>(
                            selPoints.Select(
                                g => g.Target));

                        var connections =
                            Commands.Scripting.ConnectionHelper
                                    .GetConnections(
                                        target,
                                        -2);

                        int connectionIndex = -1;
                        int index = -1;
                        foreach (var c in connections)
                        {
                            var cSet = new Collections.Set<IEvaluation>(c);

                            index++;

                            if ((set.Count == cSet.Count) &&
                                (set - cSet).Count == 0)
                            {
                                connectionIndex = index;
                                break;
                            }
                        }

                        if (connectionIndex >= 0)
                        {
                            strings.Add(
                                $"Selection.FindConnection({ids})");
                        }
                        else
                        {
                            strings.AddRange(
                                selPoints.Select(
                                        (p) => ToId(p.Target))
                                         .ToList());
                        }
                    }
                }

                if (groups.Count == 1)
                {
                    if (groups.First().Count > 1)
                    {
                        // A single multi-point group is returned as its one piece, without a
                        // CreateByObjects wrapper.
                        return strings.First();
                    }

                    return
                        $@"Selection.CreateByIds({strings.Aggregate(
                                                              (acc, ind) =>
                                                                  acc + ", " +
                                                                  ind)})";
                }

                return
                    $@"Selection.CreateByObjects([{strings.Aggregate(
                                                              (acc, ind) =>
                                                                  acc+ ",\n\t" + ind)}])";
            }

            return GenerateSelectId(groups.SelectMany((l) => l.Select((g) => g.Target)));
        }

        /// <summary>
        /// Writes a power selection's script minus the objects the user removed from it. The
        /// missing objects are the full selection less the group's targets. For example, a full
        /// selection {f1, f2, f3} with {f1, f2} picked gives the script + " - " + the selection of
        /// {f3}. The plain selection of the targets is written instead when the group is larger
        /// than the full selection, when there is no scripter, or when the script comes back empty.
        /// </summary>
        public static string GetPowerSelection(ICollection<ISelectionPoint> group)
        {
            var info = group.First().SelectionInfo;

            string delScript = string.Empty;

            var missing = new HashSet<IEvaluation>(info.FullSelection);

            missing.ExceptWith(group.Select(p => p.Target));

            // More picked points than the power selection holds means the points are not a subset
            // of it, so the power script cannot describe them.
            if (group.Count > info.FullSelection.Count())
            {
                return GenerateSelection(group.Select((s) => s.Target));
            }

            if (missing.Any())
            {
                delScript =
                    " - " + GenerateSelection(missing);
            }

            var scripter = info.PowerSelectionScript;

            if (scripter == null)
            {
                return GenerateSelection(group.Select((s) => s.Target));
            }

            // The scripter's Script is read only after the record manager has generated it.
            Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(
                    scripter,
                    0,
                    false);

            if (string.IsNullOrEmpty(scripter.Script))
            {
                return GenerateSelection(
                    group.Select((s) => s.Target));
            }

            return scripter.Script + delScript;
        }

        /// <summary>
        /// Writes Selection.CreateByGroups for a named group, minus any members not picked. For
        /// example, the group "Holes" in bucket "Primary" with every member picked gives
        /// Selection.CreateByGroups(SelectionType.Primary, "Holes"). A bucket name without
        /// "Primary" selects the secondary group. An empty group name or a group larger than the
        /// full selection falls back to the plain selection of the targets.
        /// </summary>
        public static string GetNamedSelection(ICollection<ISelectionPoint> group)
        {
            var info = group.First().SelectionInfo;

            string delScript = string.Empty;

            var missing = new HashSet<IEvaluation>(info.FullSelection);

            // Both each target and its master are removed, so a member is not counted as missing
            // when its occurrence was picked.
            missing.ExceptWith(group.SelectMany((p) => new[] { p.Target, Occurrence.GetMaster(p.Target) }));

            if (group.Count > info.FullSelection.Count() || string.IsNullOrEmpty(info.NamedSelectionName))
            {
                return GenerateSelection(group.Select((s) => s.Target));
            }

            if (missing.Any())
            {
                delScript =
                    " - " + GenerateSelection(missing);
            }

            return $"Selection.CreateByGroups({(info.BucketName.Contains("Primary") ? GenerateCodeForParameter(SelectionType.Primary) : GenerateCodeForParameter(SelectionType.Secondary))}, \"{info.NamedSelectionName}\")" + delScript;
        }

        /// <summary>
        /// Index form for grouped points, laid out like GetSelectionId. A group equal to one of its
        /// first target's connections becomes that target's path plus .GetConnection(i), where i is
        /// the connection's position in the list. For example, a match on the third connection
        /// gives ".GetConnection(2)". With any multi-point group the result is always
        /// CreateByObjects([...]), even for one group; otherwise the flat GenerateSelectIndex form
        /// is used.
        /// </summary>
        public static string GetSelectionIndex(IList<ISelectionPoint> points)
        {
            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(points), groups);

            if (groups.Any(
                g => g.Count > 1))
            {
                var strings = new List<string>();
                foreach (var selPoints in groups)
                {
                    if (selPoints.Count < 1)
                    {
                        continue;
                    }

                    var selectionInfo = selPoints.First().SelectionInfo;
                    if (selectionInfo != null &&
                        selectionInfo.SelectionType ==
                        SelectType.ClickSelection)
                    {
                        var powerSelect = GetPowerSelection(selPoints);

                        if (groups.Count == 1)
                        {
                            return powerSelect;
                        }

                        powerSelect = powerSelect.Replace("\t", "\t\t");
                        strings.Add(powerSelect);
                    }
                    else if (selectionInfo != null &&
                             selectionInfo.SelectionType ==
                             SelectType.SelectNamedSelectionResult)
                    {
                        var namedSelection = GetNamedSelection(selPoints);

                        if (groups.Count == 1)
                        {
                            return namedSelection;
                        }

                        namedSelection = namedSelection.Replace("\t", "\t\t");
                        strings.Add(namedSelection);
                    }
                    else if (selPoints.Count == 1)
                    {
                        strings.Add(
                            ToIndex(selPoints.First().Target));
                    }
                    else
                    {
                        var target = selPoints.First().Target;

                        // The path of the first target; a matching connection is reached from it.
                        var ind = ToIndex(selPoints.First().Target);


                        var set = new Collections.Set<IEvaluation>(
                            selPoints.Select(
                                g => g.Target));

                        var connections =
                            Commands.Scripting.ConnectionHelper
                                    .GetConnections(
                                        target,
                                        -2);

                        int connectionIndex = -1;
                        int index = -1;
                        foreach (var c in connections)
                        {
                            var cSet = new Collections.Set<IEvaluation>(c);

                            index++;

                            if ((set.Count == cSet.Count) &&
                                (set - cSet).Count == 0)
                            {
                                connectionIndex = index;
                                break;
                            }
                        }

                        if (connectionIndex >= 0)
                        {
                            ind += string.Format(
                                $".GetConnection({connectionIndex})");

                            strings.Add(ind);
                        }
                        else
                        {
                            strings.AddRange(
                                selPoints.Select(
                                        (p) => ToIndex(p.Target))
                                         .ToList());
                        }
                    }
                }

                return
                    $@"Selection.CreateByObjects([{strings.Select(
                                                              ind => ind)
                                                          .Aggregate(
                                                              (acc, ind) =>
                                                                  acc+ ",\n\t" +
                                                                  ind)}])";
            }
            else
            {
                return GenerateSelectIndex(groups.SelectMany((l) => l.Select((g) => g.Target)));
            }            
        }

        /// <summary>
        /// Wraps index paths in a typed selection when all evaluations share a kind. One evaluation
        /// gives its path and several give a bracketed list. For example, two faces give
        /// FaceSelection.Create([path1,\n\tpath2]), and a face with an edge gives
        /// Selection.Create([...]). An empty set gives an empty string.
        /// </summary>
        public static string GenerateSelectIndex(IEnumerable<IEvaluation> evals)
        {
            var type = CheckReturnEvaluationType(evals);

            if (!evals.Any())
            {
                return string.Empty;
            }

            string index = evals.Count() > 1
                ? GenerateIndexList(evals)
                : ToIndex(evals.First());

            switch (type)
            {
                case IPart _:
                    return $"PartSelection.Create({index})";
                case IComponent _:
                    return $"ComponentSelection.Create({index})";
                case INominalBody _:
                    return $"BodySelection.Create({index})";
                case INominalFace _:
                    return $"FaceSelection.Create({index})";
                case INominalEdge _:
                    return $"EdgeSelection.Create({index})";
            }
            return $"Selection.Create({index})";
        }

        /// <summary>
        /// Partitions points by their SelectionInfo, recursing once per point. A point without
        /// info, or with UseGroup off, becomes a single group at once. A grouped point joins the
        /// open group when its info equals that group's first info, joins an earlier closed group
        /// with equal info, or closes the open group and starts a new one. For example, A(X),
        /// B(none), C(X), D(Y), E(X) give [[B], [A, C, E], [D]]. The open group is added only when
        /// closed or at the end.
        /// </summary>
        private
            static
            void GroupSelectionPoints(
                IList<ISelectionPoint> selPoints,
                ICollection
                    <ICollection<ISelectionPoint>> groups,
                ICollection<ISelectionPoint> current = null,
                int currentIndex = 0)
        {
            if (currentIndex >= selPoints.Count)
            {
                if (current != null && current.Count > 0)
                {
                    groups.Add(
                        current);
                }

                return;
            }

            var sPoint =
                selPoints.ElementAt(currentIndex);

            // Ungrouped points are added to the result directly, while the open group stays open,
            // so it can still absorb later points with its info.
            if (sPoint.SelectionInfo == null ||
                !sPoint.SelectionInfo.UseGroup)
            {
                groups.Add(
                    new List<ISelectionPoint> { sPoint });

                GroupSelectionPoints(
                    selPoints,
                    groups,
                    current,
                    currentIndex + 1);

                return;
            }

            if (current == null)
            {
                GroupSelectionPoints(
                    selPoints,
                    groups,
                    new List<ISelectionPoint> { sPoint },
                    currentIndex + 1);
                return;
            }

            if (current.First()
                       .SelectionInfo!.Equals(sPoint.SelectionInfo))
            {
                current.Add(sPoint);
                GroupSelectionPoints(
                    selPoints,
                    groups,
                    current,
                    currentIndex + 1);
                return;
            }


            // Closed groups are searched only after the open group, and only those whose first
            // point has UseGroup set and equal info.
            foreach (var group in groups)
            {
                if (group.First().SelectionInfo != null && 
                    (group.First().SelectionInfo.UseGroup == true && 
                    group.First().
                    SelectionInfo!
                    .Equals(sPoint.SelectionInfo)))
                {
                    group.Add(sPoint);
                    GroupSelectionPoints(
                        selPoints,
                        groups,
                        current,
                        currentIndex + 1);
                    return;
                }
            }

            groups.Add(current);
            GroupSelectionPoints(
                selPoints,
                groups,
                new List<ISelectionPoint> { sPoint },
                currentIndex + 1);
        }


        /// <summary>
        /// Ray-fire form. Each group is written as a power or named script, or as a ray fired again
        /// when the script runs, indexed into its hits. The ray comes from the recorded
        /// SelectionInfo, or else is built from the geometry. A single power or named group is
        /// returned bare, and useObjects returns just the joined pieces. Otherwise one piece gives
        /// Selection.Create(...) and more give Selection.CreateByObjects([...]). Several fallbacks
        /// return a whole-selection id or index form instead.
        /// </summary>
        public static
            string GetSelectionRay(
                IList<ISelectionPoint> sPoints, bool force = false, bool useObjects = false)
        {
            var pts = new System.Text.StringBuilder();
            var count = 0;

            var groups = new List<ICollection<ISelectionPoint>>();
            GroupSelectionPoints(new List<ISelectionPoint>(sPoints), groups);

            // Ray arguments are split over lines; with several groups they sit one tab deeper to
            // match the list around them.
            string join = groups.Count > 1 ? "\n\t\t" : "\n\t";

            foreach (var selPoints in groups)
            {
                var selectionInfo = selPoints.First().SelectionInfo;

                if (selectionInfo != null &&
                    selectionInfo.SelectionType == SelectType.ClickSelection)
                {
                    var powerSelect = GetPowerSelection(selPoints);

                    if (groups.Count == 1)
                    {
                        return powerSelect;
                    }

                    powerSelect = powerSelect.Replace("\t", "\t\t");

                    if (count == 0)
                    {
                        pts.Append(powerSelect);
                    }
                    else
                    {
                        pts.Append(",\n\t" + powerSelect);
                    }

                    count++;
                }
                else if (selectionInfo != null &&
                         selectionInfo.SelectionType ==
                         SelectType.SelectNamedSelectionResult)
                {
                    var namedSelection = GetNamedSelection(selPoints);

                    if (groups.Count == 1)
                    {
                        return namedSelection;
                    }

                    namedSelection = namedSelection.Replace("\t", "\t\t");

                    if (count == 0)
                    {
                        pts.Append(namedSelection);
                    }
                    else
                    {
                        pts.Append(",\n\t" + namedSelection);
                    }

                    count++;
                }
                else
                {
                    var selPoint = selPoints.First();

                    global::OblaLio.Geometry.Point3D? point = null;
                    Geometry.Direction? direction = null;

                    // The active view's pick tolerances are the defaults; a recorded ray replaces
                    // them with its own.
                    var pixelSize = UserInterface.InteractionWindow.
                                                  ActiveWindow.ActiveView.
                                                  CursorRay.PixelSize;
                    var hitRadius = UserInterface.InteractionWindow.
                                                 ActiveWindow.ActiveView.
                                                 CursorRay.HitRadius;

                    // A multi-point group is written as a connection of one hit object
                    // (AdjustCursor). Bodies and meshes are hit through their faces (Indirect).
                    // Anything else must be hit itself (Direct).
                    var clickType = ClickType.Direct;

                    if (selPoints.Count() > 1)
                    {
                        clickType = ClickType.AdjustCursor;
                    }
                    else if (selPoint.Target is INominalBody || selPoint.Target is IMesh)
                    {
                        clickType = ClickType.Indirect;
                    }

                    if (selPoint.SelectionInfo?.Ray == null)
                    {
                        // Without a recorded ray, a body is aimed at by projecting the origin onto
                        // its first face and firing along that face's normal from the projected
                        // point.
                        if (selPoint.Target is INominalBody b && b.Faces.Any())
                        {
                            var evaluation =
                                b.Faces.First().ModelerFace.ProjectPoint(
                                    global::OblaLio.Geometry.Point3D.Origin);

                            point = evaluation.Point;
                            direction = evaluation.Normal;
                        }

                        if (selPoint.Target is IMesh mesh)
                        {
                            // A mesh is aimed at the first vertex of its first display face along
                            // that face's normal.
                            var cm =
                                UserInterface.GraphicsSceneContext.
                                              GetMeshDisplay(mesh).ConnectedMesh;
                            if (cm != null && cm.Faces.Count > 0)
                            {
                                point =
                                    cm.Vertices[cm.Faces[0].V0].Position;
                                direction = cm.Faces[0].Normal;
                            }

                            // Display geometry is in the master's space, so occurrence meshes move
                            // point and direction into the occurrence's space.
                            if (mesh is MeshOcc mo && point.HasValue)
                            {
                                point = mo.TransformFromMaster *
                                point.Value;

                                direction = mo.TransformFromMaster *
                                    direction.Value;
                            }
                        }
                    }
                    else
                    {
                        point =
                            selPoint.SelectionInfo.Ray.Origin;
                        direction =
                            selPoint.SelectionInfo.Ray.Direction;
                        pixelSize =
                            selPoint.SelectionInfo.PixelSize;
                        hitRadius =
                            selPoint.SelectionInfo.HitRadius;

                        // A recorded click type is used only when it is not Direct and the point
                        // is grouped; otherwise the type chosen above stands.
                        if (selPoint.SelectionInfo.ClickType !=
                            ClickType.Direct &&
                            selPoint.SelectionInfo.UseGroup)
                        {
                            clickType =
                                selPoint.SelectionInfo.ClickType;
                        }
                    }

                    // With no point to fire from, the whole selection, not just this group, is
                    // written by id.
                    if (!point.HasValue)
                    {
                        return GenerateSelection(sPoints, ScriptSelectionMode.ById);
                    }

                    // The hit list decides the index written into the script. The same ray is
                    // fired again at run time, so the index stays valid only while the hits come
                    // back in the same order.
                    var hits =
                        Commands.Scripting.RayFireHelper.RayFire(
                            point.Value,
                            direction.Value,
                            pixelSize,
                            hitRadius);

                    var token = -1;
                    var pt = string.Empty;

                    if (selPoint.SelectionInfo != null && selPoint.SelectionInfo.MergedPoint != null)
                    {
                         // Merged points get their string from the facets helper, which takes the
                         // place of the click-type handling below.
                         pt = ScriptingHelperFacets.GetRayFireMergeString(selPoint.SelectionInfo, force, join, true);
                    }
                    else
                    {
                        switch (clickType)
                        {
                            case ClickType.Indirect:
                            case ClickType.Direct:
                            {
                                // The target's position in the hit list; -1 means the ray missed
                                // it.
                                var index = hits.IndexOf(selPoint.Target);
                                if (index < 0)
                                {
                                    if (!(selPoint.Target is IMeshPoint meshPoint))
                                    {
                                        // A missed target that is not a mesh point sends the whole
                                        // selection to the id form.
                                        return GetSelectionId(sPoints);
                                    }

                                    pt = ScriptingHelperFacets.GetRayFireForMeshPoint(meshPoint, hits, new SelectionInfo(clickType, new Geometry.Line(point.Value, direction.Value), pixelSize, hitRadius), force, join);
                                    if (pt == null)
                                    {
                                        // When the facets helper cannot express the mesh point,
                                        // the whole selection is written by index.
                                        return GetSelectionIndex(sPoints);
                                    }
                                }
                                else
                                {
                                    pt = string.Format(
                                        $"RayFire.Fire({GenerateCodeForParameter(point.Value)},{join}{GenerateCodeForParameter(direction.Value)},{join}" +
                                        $"{pixelSize.ToString(CultureInfo.InvariantCulture)}, {hitRadius.ToString(CultureInfo.InvariantCulture)})[{index}]");
                                }

                                break;
                            }
                            case ClickType.AdjustCursor:
                                break;
                            default:
                                break;
                        }

                        if (clickType == ClickType.AdjustCursor)
                        {
                            var set = new Collections.Set<IEvaluation>(
                                selPoints.Select(
                                    p => p.Target));

                            // The first group member the ray hits stands for the whole group.
                            var proxy =
                                selPoints
                                    .Select(p => p.Target)
                                    .FirstOrDefault(hits.Contains);

                            if (proxy == null)
                            {

                                // With no member hit, only a single mesh point can still be
                                // written, through the facets helper; otherwise the whole
                                // selection goes to the id form.
                                if (selPoints.Count != 1)
                                {
                                    return GetSelectionId(sPoints);
                                }

                                if (!(selPoints.First().Target is IMeshPoint meshPoint))
                                {
                                    return GetSelectionId(sPoints);

                                }

                                pt = ScriptingHelperFacets.GetRayFireForMeshPoint(meshPoint, hits, new SelectionInfo(clickType, new Geometry.Line(point.Value, direction.Value), pixelSize, hitRadius), force, join);
                                if (pt == null)
                                {
                                    return GetSelectionIndex(sPoints);
                                }

                            }
                            else
                            {
                                var index = hits.IndexOf(proxy);

                                int sSize = set.Count;
                                // token counts the connections tried and stops at the first of the
                                // same size that passes the ^ test with the set.
                                var connections = Commands.Scripting.ConnectionHelper.GetConnections(proxy, -2);
                                var matched = false;
                                foreach (var item in connections)
                                {
                                    token++;
                                    if (item.Count == sSize)
                                    {
                                        if (((item ^ set).Count == sSize))
                                        {
                                            matched = true;
                                            break;
                                        }
                                    }
                                }

                                // No match among at least one connection sets token to the count,
                                // which sends the group to the plain writer below.
                                if (!matched && token >= 0)
                                {
                                    token = connections.Count;
                                }

                                // With no connections at all, grouping is switched off on every
                                // point's SelectionInfo, so this changes the caller's objects. The
                                // selection is then written again in ray mode, where each point is
                                // fired on its own.
                                if (token == -1)
                                {
                                    foreach (var p in sPoints)
                                    {
                                        if (p.SelectionInfo != null)
                                        {
                                            p.SelectionInfo.UseGroup = false;
                                        }
                                    }

                                    return GenerateSelection(sPoints, ScriptSelectionMode.ByRay, force);
                                }
                                if (token >= connections.Count)
                                {
                                    return GenerateSelection(
                                    selPoints.Select((p) => p.Target).ToList());
                                }
                                // The hit object's index and the connection's position together
                                // reach the group: RayFire.Fire(...)[index].GetConnection(token).
                                pt = string.Format(
                                    $"RayFire.Fire({
                                            GenerateCodeForParameter(point
                                                                         .Value)},{join}{
                                            GenerateCodeForParameter(direction
                                                                         .Value)},{join}" +
                                    $"{pixelSize.ToString(CultureInfo.InvariantCulture)}, {hitRadius.ToString(CultureInfo.InvariantCulture)})[{index}].GetConnection({token})");
                            }
                        }
                    }
                    if (count == 0)
                    {
                        pts.Append(pt);
                    }
                    else
                    {
                        pts.Append(",\n\t" + pt);
                    }

                    count++;
                }
            }

            if (useObjects)
            {
                return pts.ToString();
            }

            if (count == 1)
            {
                return
                    $"Selection.Create({pts})";
            }

            return
                $@"Selection.CreateByObjects([{pts}])";

        }

        /// <summary>
        /// Writes an occurrence as its master's id followed by "/" and the master id of each
        /// instance in PathToRoot order. For example, a master with id M and a path of two
        /// instances gives "M/m1/m2". Objects that are not occurrences, or occurrences with an
        /// empty path, use their own id.
        /// </summary>
        public static string GetIdCompPath(IEvaluation eval)
        {
            if (!(eval is Occurrence occ) ||
                occ.PathToRoot == null ||
                occ.PathToRoot.IsEmpty())
            {
                return eval.Id.ToString();
            }

            return occ.PathToRoot.Aggregate(
                Occurrence.GetMaster(eval).Id.ToString(),
                (acc, inst) =>
                    acc + "/" +
                    Occurrence.GetMaster(inst).Id);
        }

        /// <summary>
        /// Each evaluation's quoted id in order, joined by StringHelper.CreateList.
        /// </summary>
        public static string ToIds(
            IEnumerable<IEvaluation> evals)
        {
            var list = new System.Collections.ObjectModel.Collection<string>();
            foreach (var eval in evals)
            {
                list.Add(ToId(eval));
            }

            return
                StringHelper.CreateList(list);
        }

        /// <summary>
        /// An implicit object that is not an occurrence is identified by its master's parent's
        /// quoted id, returned as a one-item list. Every other object is its quoted id path.
        /// </summary>
        public static string ToId(IEvaluation eval)
        {
            if (eval.IsImplicit && !(eval is IOccurrence))
            {
                var list = new System.Collections.ObjectModel.Collection<string>();
                if (eval.IsImplicit)
                {
                    var id =
                        $"\"{Occurrence.GetMaster(eval).Parent.Id}\"";
                    list.Add(id);
                }

                return
                    StringHelper.CreateList(list);
            }

            return
                $"\"{GetIdCompPath(eval)}\"";
        }

        public static string IdsToString(
            IEnumerable<ObjectId> ids)
        {
            return StringHelper.CreateList(
                ids
                    .Select(
                        (id) => $"\"{id}\"")
                    .ToList());
        }

        public static string GenerateCodeForBoolean(bool thing)
        {
            return thing ? "True" : "False";
        }

        public static string GenerateCodeForDouble(double value)
        {
            return value
                .ToString(CultureInfo.InvariantCulture);
        }

        public static string GenerateCodeForAngle(double? angle)
        {
            // A missing angle becomes float('nan') in the script, not an error.
            return angle.HasValue ? GenerateCodeForAngle(angle.Value) : "float('nan')";
        }

        public static string GenerateCodeForPercent(double? percent)
        {
            // Fractions become percentages; for example, 0.5 gives "PERCENT(50)".
            return percent.HasValue ? $"PERCENT({(percent.Value * 100.0).ToString(CultureInfo.InvariantCulture)})" : "float('nan')";
        }

        public static string GenerateCodeForAngle(double angle)
        {
            var angUnits = UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.AngularUnits;
            return GenerateCodeForAngle(angle, angUnits);
        }

        /// <summary>
        /// Degrees are written through Angle.ToDegrees and any other unit as radians; for example,
        /// π/2 with degrees gives "DEG(90)".
        /// </summary>
        public static string GenerateCodeForAngle(double angle,
            AngularUnits angleUnitType)
        {
            if (angleUnitType == AngularUnits.Degrees)
            {
                return
                    $"DEG({Angle.ToDegrees(angle).ToString(CultureInfo.InvariantCulture)})";
            }

            return $"RAD({angle.ToString(CultureInfo.InvariantCulture)})";
        }

        public static string GenerateCodeForLength(double? len)
        {
            return len.HasValue ? GenerateCodeForLength(len.Value) : "float('nan')";
        }

        public static string GenerateCodeForLength(double len)
        {
            return GenerateCodeForLength(
                len,
                UserInterface.InteractionWindow.
                              ActiveWindow.RootContext.Units.
                              LengthProperties.Type);
        }

        /// <summary>
        /// Writes a length in the given unit's script function. When the units use the large length
        /// scale, the value is multiplied by 1000 before conversion, so 0.002 becomes 2 first.
        /// Feet-and-inches is written in inches, and an unlisted unit writes the bare number.
        /// </summary>
        public static string GenerateCodeForLength(
            double len,
            LengthType lengthType)
        {
            if (UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.LengthProperties.IsMetersOrFeetInLargeLengthScale)
            {
                len *= 1000.0;
            }

            switch (lengthType)
            {
                case LengthType.Nanometers:
                    return
                        $"NM({Length.ConvertTo(len, LengthType.Nanometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Micrometers:
                    return
                        $"UM({Length.ConvertTo(len, LengthType.Micrometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Millimeters:
                    return
                        $"MM({Length.ConvertTo(len, LengthType.Millimeters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Centimeters:
                    return
                        $"CM({Length.ConvertTo(len, LengthType.Centimeters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Meters:
                    return
                        $"M({Length.ConvertTo(len, LengthType.Meters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Kilometers:
                    return
                        $"KM({Length.ConvertTo(len, LengthType.Kilometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Mil:
                    return
                        $"MIL({Length.ConvertTo(len, LengthType.Mil).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.FeetAndInches:
                case LengthType.Inches:
                    return
                        $"IN({Length.ConvertTo(len, LengthType.Inches).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Feet:
                    return
                        $"FT({Length.ConvertTo(len, LengthType.Feet).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Miles:
                    return
                        $"MI({Length.ConvertTo(len, LengthType.Miles).ToString(CultureInfo.InvariantCulture)})";

                default:
                    return len.ToString(CultureInfo.InvariantCulture);
            }
        }

        public static string GenerateCodeForLength2(double area)
        {
            return GenerateCodeForLength2(
                area,
                UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.
                              LengthProperties.Type);
        }

        public static string GenerateCodeForLength3(double volume)
        {
            return GenerateCodeForLength3(
                volume,
                UserInterface.InteractionWindow.ActiveWindow.RootContext.Units.
                              LengthProperties.Type);
        }

        /// <summary>
        /// Same unit functions squared. There is no large-scale factor here, and kilometers, miles
        /// and any other unit write the bare number.
        /// </summary>
        public static string GenerateCodeForLength2(
            double area,
            LengthType lengthType)
        {
            switch (lengthType)
            {
                case LengthType.Nanometers:
                    return
                        $"NM2({Area.ConvertTo(area, LengthType.Nanometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Micrometers:
                    return
                        $"UM2({Area.ConvertTo(area, LengthType.Micrometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Millimeters:
                    return
                        $"MM2({Area.ConvertTo(area, LengthType.Millimeters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Centimeters:
                    return
                        $"CM2({Area.ConvertTo(area, LengthType.Centimeters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Meters:
                    return
                        $"M2({Area.ConvertTo(area, LengthType.Meters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Mil:
                    return
                        $"MIL2({Area.ConvertTo(area, LengthType.Mil).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.FeetAndInches:
                case LengthType.Inches:
                    return
                        $"IN2({Area.ConvertTo(area, LengthType.Inches).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Feet:
                    return
                        $"FT2({Area.ConvertTo(area, LengthType.Feet).ToString(CultureInfo.InvariantCulture)})";

                default:
                    return area.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same unit functions cubed. There is no large-scale factor, and units not listed write
        /// the bare number.
        /// </summary>
        public static string GenerateCodeForLength3(
            double volume,
            LengthType lengthType)
        {
            switch (lengthType)
            {
                case LengthType.Nanometers:
                    return
                        $"NM3({Volume.ConvertTo(volume, LengthType.Nanometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Micrometers:
                    return
                        $"UM3({Volume.ConvertTo(volume, LengthType.Micrometers).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Millimeters:
                    return
                        $"MM3({Volume.ConvertTo(volume, LengthType.Millimeters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Centimeters:
                    return
                        $"CM3({Volume.ConvertTo(volume, LengthType.Centimeters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Meters:
                    return
                        $"M3({Volume.ConvertTo(volume, LengthType.Meters).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Mil:
                    return
                        $"MIL3({Volume.ConvertTo(volume, LengthType.Mil).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.FeetAndInches:
                case LengthType.Inches:
                    return
                        $"IN3({Volume.ConvertTo(volume, LengthType.Inches).ToString(CultureInfo.InvariantCulture)})";

                case LengthType.Feet:
                    return
                        $"FT3({Volume.ConvertTo(volume, LengthType.Feet).ToString(CultureInfo.InvariantCulture)})";

                default:
                    return volume.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// With a value type, the value is unboxed as a double, so a boxed int or float throws
        /// InvalidCastException. LengthOrSlider leaves the switch and is written by the untyped
        /// formatter, and a type not listed throws ArgumentOutOfRangeException. Without a type, the
        /// untyped formatter is used.
        /// </summary>
        public static string GenerateCodeForParameter(
            object parameter, ScriptValueType? type)
        {
            if (type != null)
            {
                double obj = (double)parameter;
                switch (type.Value)
                {
                    case ScriptValueType.Angle:
                        return GenerateCodeForAngle(obj);

                    case ScriptValueType.Area:
                        return GenerateCodeForLength2(obj);

                    case ScriptValueType.Boolean:
                    case ScriptValueType.ComponentSelection:
                    case ScriptValueType.Ignored:
                    case ScriptValueType.Integer:
                    case ScriptValueType.Selection:
                        return GenerateCodeForDouble(obj);

                    case ScriptValueType.Length:
                        return GenerateCodeForLength(obj);

                    case ScriptValueType.LengthOrSlider:
                        break;

                    case ScriptValueType.Percent:
                        return GenerateCodeForPercent(obj);

                    case ScriptValueType.Volume:
                        return GenerateCodeForLength3(obj);

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return GenerateCodeForParameter(parameter, paramName: null);
        }

        /// <summary>
        /// Null is written as None even when a name is given. Lengths use the active window's unit,
        /// or the user's default unit when no window is open. A matrix and a chamfer stop write
        /// their own lines and handle the name themselves. Everything else goes to the core
        /// formatter and is prefixed with "name = ".
        /// </summary>
        public static string GenerateCodeForParameter(
            object parameter, string paramName = null)
        {
            if (parameter == null)
            {
                return "None";
            }

            LengthType lengthType;

            if ((UserInterface.InteractionWindow.ActiveWindow) is { } iw)
            {
                lengthType = iw.RootContext.Units.LengthProperties.Type;
            }
            else
            {
                lengthType = UserSettings.Default.DefaultUnits.LengthProperties.
                    Type;
            }

            string code;
            var matrix = parameter as Geometry.Matrix;

            if (matrix != null)
            {
                return GenerateCodeForMatrix(
                    matrix, paramName);
            }

            var chamferStop = parameter as Commands.ChamferStopRecorder;
            if (chamferStop != null)
            {
                code = GenerateCodeForChamferStop(
                    chamferStop,
                    paramName);
            }
            else
            {
                code = GenerateCodeForParameter(
                    parameter,
                    lengthType);

                if (paramName != null)
                {
                    code = paramName + " = " + code;
                }
            }

            return code;
        }

        /// <summary>
        /// Core formatter, lengths written in lengthType. Order matters: selections come first, then
        /// geometry (the API's wrapped geometry is unwrapped and written as the program's), enums
        /// and scalars, and ToString is the last resort. newLine carries the current indentation
        /// for nested constructors.
        /// </summary>
        public static string GenerateCodeForParameter(object parameter, LengthType lengthType, string newLine = null)
        {
            // The line break carries the indentation; nested line and frame constructors add one
            // tab to it.
            if (newLine == null)
                newLine = Environment.NewLine;

            if (parameter == null)
                return "None";

            var selectionObject = parameter as ScriptSelectionObject;
            // Selection objects write themselves with false passed, before any other test.
            if (selectionObject != null)
                return selectionObject.GenerateSelection(false);

            var pointList = parameter as IEnumerable<ISelectionPoint>;
            // The mode is null and force is false, so the recorder's mode decides the form.
            if (pointList != null)
                return GenerateSelection(pointList.ToList(), null, false);

            var evalList = parameter as IEnumerable<IEvaluation>;
            if (evalList != null)
                return GenerateSelection(evalList);

            if (parameter is System.Collections.IEnumerable enumerable && !(parameter is string))
            {
                // A mixed collection is written as a selection of just its evaluations. A
                // collection without any evaluations falls through to the tests below.
                var evals = enumerable.OfType<IEvaluation>();
                if (evals.Any())
                    return GenerateSelection(evals);
            }

            // The API's geometry is written as the program's geometry it wraps.
            if (parameter is global::OblaLio.Api.V23.Geometry.Direction apiDirection)
                parameter = global::OblaLio.Api.V23.Geometry.Direction.Unwrap("parameter", apiDirection);
            else if (parameter is global::OblaLio.Api.V23.Geometry.DirectionUV apiDirectionUv)
                parameter = global::OblaLio.Api.V23.Geometry.DirectionUV.Unwrap("parameter", apiDirectionUv);
            else if (parameter is global::OblaLio.Api.V23.Geometry.Point apiPoint)
                parameter = global::OblaLio.Api.V23.Geometry.Point.Unwrap("parameter", apiPoint);
            else if (parameter is global::OblaLio.Api.V23.Geometry.Vector apiVector)
                parameter = global::OblaLio.Api.V23.Geometry.Vector.Unwrap("parameter", apiVector);
            else if (parameter is global::OblaLio.Api.V23.Geometry.Line apiLine)
                parameter = global::OblaLio.Api.V23.Geometry.Line.Unwrap("parameter", apiLine);
            else if (parameter is global::OblaLio.Api.V23.Geometry.Frame apiFrame)
                parameter = global::OblaLio.Api.V23.Geometry.Frame.Unwrap("parameter", apiFrame);
            else if (parameter is global::OblaLio.Api.V23.Geometry.Plane apiPlane)
                parameter = global::OblaLio.Api.V23.Geometry.Plane.Unwrap("parameter", apiPlane);
            else if (parameter is global::OblaLio.Api.V23.Geometry.Matrix apiMatrix)
                parameter = global::OblaLio.Api.V23.Geometry.Matrix.Unwrap("parameter", apiMatrix);

            if (parameter is Geometry.Direction direction)
            {
                double angle;
                // A direction within angular accuracy of an axis, or of its opposite, is written
                // as the named axis. For example, (0, 0, -1) gives "-Direction.DirZ". Any other
                // direction lists its three components.
                if (Geometry.Vector.TryGetAngleBetween(direction, Geometry.Direction.DirX, out angle))
                {
                    if (Geometry.Accuracy.AngleIsZero(angle))
                        return "Direction.DirX";
                    if (Geometry.Accuracy.AngleIsZero(angle - Math.PI))
                        return "-Direction.DirX";
                }

                if (Geometry.Vector.TryGetAngleBetween(direction, Geometry.Direction.DirY, out angle))
                {
                    if (Geometry.Accuracy.AngleIsZero(angle))
                        return "Direction.DirY";
                    if (Geometry.Accuracy.AngleIsZero(angle - Math.PI))
                        return "-Direction.DirY";
                }

                if (Geometry.Vector.TryGetAngleBetween(direction, Geometry.Direction.DirZ, out angle))
                {
                    if (Geometry.Accuracy.AngleIsZero(angle))
                        return "Direction.DirZ";
                    if (Geometry.Accuracy.AngleIsZero(angle - Math.PI))
                        return "-Direction.DirZ";
                }

                return string.Format("Direction.Create({0}, {1}, {2})", direction.X.ToString(CultureInfo.InvariantCulture),
                    direction.Y.ToString(CultureInfo.InvariantCulture), direction.Z.ToString(CultureInfo.InvariantCulture));
            }

            if (parameter is Geometry.DirectionUV directionUv)
            {
                double u = directionUv.U;
                double v = directionUv.V;

                // Components below the double accuracy are zeroed before the unit checks, so
                // (1e-20, -1) gives "-DirectionUV.DirV" and (0.6, 0.8) gives
                // DirectionUV.Create(0.6, 0.8).
                if (Math.Abs(u) < Geometry.Accuracy.DoubleAccuracy)
                    u = 0;

                if (Math.Abs(v) < Geometry.Accuracy.DoubleAccuracy)
                    v = 0;

                if (Geometry.Accuracy.EqualDoubles(u, 1))
                    return "DirectionUV.DirU";

                if (Geometry.Accuracy.EqualDoubles(u, -1))
                    return "-DirectionUV.DirU";

                if (Geometry.Accuracy.EqualDoubles(v, 1))
                    return "DirectionUV.DirV";

                if (Geometry.Accuracy.EqualDoubles(v, -1))
                    return "-DirectionUV.DirV";

                return string.Format("DirectionUV.Create({0}, {1})", u.ToString(CultureInfo.InvariantCulture),
                    v.ToString(CultureInfo.InvariantCulture));
            }

            if (parameter is Geometry.Point3D point)
            {
                return string.Format("Point.Create({0}, {1}, {2})", GenerateCodeForLength(point.X, lengthType),
                    GenerateCodeForLength(point.Y, lengthType), GenerateCodeForLength(point.Z, lengthType));
            }

            if (parameter is global::OblaLio.Api.V23.Scripting.Commands.Point2D point2D)
            {
                return string.Format("Point2D.Create({0}, {1})", GenerateCodeForLength(point2D.X, lengthType),
                    GenerateCodeForLength(point2D.Y, lengthType));
            }

            if (parameter is Geometry.ILine line)
            {
                newLine = newLine + "\t";
                // The origin stays on the first line and the direction follows on a new line one
                // tab deeper.
                return string.Format("Line.Create({1}, {0}{2})", newLine, GenerateCodeForParameter(line.Origin, lengthType, newLine),
                    GenerateCodeForParameter(line.Direction, lengthType, newLine));
            }

            if (parameter is Geometry.Vector vector)
            {
                return string.Format("Vector.Create({0}, {1}, {2})", GenerateCodeForLength(vector.X, lengthType),
                    GenerateCodeForLength(vector.Y, lengthType), GenerateCodeForLength(vector.Z, lengthType));
            }

            if (parameter.GetType().IsEnum)
            {
                // Enums are written as TypeName.Value; for example, SelectionType.Primary.
                return string.Format("{0}.{1}", parameter.GetType().Name, parameter);
            }

            if (parameter is Geometry.IPlane plane)
            {
                // The three standard planes are written by name; any other plane is written from
                // its frame.
                if (Geometry.Plane.Equivalent(plane, Geometry.Plane.PlaneXY))
                    return "Plane.PlaneXY";
                if (Geometry.Plane.Equivalent(plane, Geometry.Plane.PlaneZX))
                    return "Plane.PlaneZX";
                if (Geometry.Plane.Equivalent(plane, Geometry.Plane.PlaneYZ))
                    return "Plane.PlaneYZ";

                return string.Format("Plane.Create({0})", GenerateCodeForParameter(plane.Frame, lengthType, newLine));
            }

            if (parameter is Geometry.IFrame frame)
            {
                newLine = newLine + "\t";
                // The origin follows the call's opening and each axis direction starts a new line
                // one tab deeper.
                return string.Format("Frame.Create({1}, {0}{2}, {0}{3})", newLine,
                    GenerateCodeForParameter(frame.Origin, lengthType, newLine), GenerateCodeForParameter(frame.DirX, lengthType, newLine),
                    GenerateCodeForParameter(frame.DirY, lengthType, newLine));
            }

            // Only trimmed lines are written, as a segment between their start and end points;
            // other curves fall through to ToString.
            if (parameter is Geometry.TrimmedCurve trim && trim.Curve is Geometry.ILine)
            {
                return string.Format("CurveSegment.Create({0}, {1})",
                    GenerateCodeForParameter(trim.StartPoint, lengthType, newLine),
                    GenerateCodeForParameter(trim.EndPoint, lengthType, newLine));
            }

            if (parameter is string text)
                return Quote(text);

            if (parameter is double number)
                return GenerateCodeForDouble(number);

            if (parameter is float single)
                return GenerateCodeForDouble(single);

            // The last resort for any other type is its ToString text.
            return parameter.ToString();
        }

        /// <summary>
        /// SelectionPoint.Create with the quoted id, and the parameters when given, each invariant
        /// or None.
        /// </summary>
        public static string GenerateSelectPointId(
            IEvaluation eval, double?[] parameters)
        {
            string id = ToId(eval);
            if (parameters == null)
            {
                return $"SelectionPoint.Create({id})";
            }

            return
                $"SelectionPoint.Create({id}, {StringHelper.CreateList(parameters.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
        }

        /// <summary>
        /// Tuple form for SelectionPoint.CreateList; a null array gives the one-element tuple
        /// "(id,)".
        /// </summary>
        public static string GenerateSelectPointId(
            Tuple<IEvaluation, double?[]> point)
        {
            string id = ToId(point.Item1);
            if (point.Item2 == null)
            {
                return $"({id},)";
            }

            return
                $"({id}, {StringHelper.CreateList(point.Item2.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
        }

        /// <summary>
        /// Empty input, or ids that join to an empty string, give an empty string instead of an
        /// empty CreateByIds call.
        /// </summary>
        public static string GenerateSelectId(
            IEnumerable<IEvaluation> evals)
        {
            if (!evals.Any())
            {
                return string.Empty;
            }

            var ids = ToIds(evals);

            if (ids == string.Empty)
            {
                return string.Empty;
            }

            return $"Selection.CreateByIds({ids})";
        }

        public static string GenerateSelectId(
            IEnumerable<ObjectId> ids)
        {
            if (!ids.Any())
            {
                return string.Empty;
            }

            return $"Selection.CreateByIds({IdsToString(ids)});";
        }

        /// <summary>
        /// Writes a chamfer stop call. With a name, it writes two lines: "edgeSelection = ..." and
        /// then "name = Chamfer.ChamferStop(edgeSelection, start, parameter...)". Without a name,
        /// the selection is written inline. A stop that is not on the left adds ",True", and a
        /// non-zero apex offset adds it as a length. For example, a start stop at 0.5 on the left
        /// with no offset gives ChamferStop(sel, True, 0.5).
        /// </summary>
        public static
            string GenerateCodeForChamferStop(
                Commands.ChamferStopRecorder recorder,
                string paramName)
        {
            var sb = new System.Text.StringBuilder();

            if (paramName != null)
            {
                sb.AppendLine(
                    "edgeSelection = " +
                    recorder.Selection.GenerateSelection());

                sb.AppendLine(
                    paramName +
                        $" = Chamfer.ChamferStop(edgeSelection, {
                                GenerateCodeForBoolean(recorder.Stop.IsStart)}, {
                                recorder.Parameter}{
                                (recorder.IsLeft ? string.Empty : "," + GenerateCodeForBoolean(true))}{
                                (Geometry.Accuracy.EqualDoubles(recorder.ApexOffset, 0.0) ? string.Empty : ", " + GenerateCodeForLength(recorder.ApexOffset))})");
            }
            else
            {
                sb.AppendLine(
                        $"Chamfer.ChamferStop({
                            recorder.Selection.GenerateSelection()}, {
                                GenerateCodeForBoolean(recorder.Stop.IsStart)}, {recorder.Parameter}{
                                (recorder.IsLeft ? string.Empty : "," + GenerateCodeForBoolean(true))}{
                                (Geometry.Accuracy.EqualDoubles(recorder.ApexOffset, 0.0) ? string.Empty : ", " + GenerateCodeForLength(recorder.ApexOffset))})");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes a script that fills the named list with HoleLocation objects. For each face,
        /// "selection = ..." is written once, then each location on it adds a pointUV from its
        /// projection onto the face surface and a HoleLocation appended to the list. A null face
        /// abandons all lines written so far and returns one comment line.
        /// </summary>
        private string GenerateCodeForHoleLocations(
            Collections.IMultiValueDictionary<INominalFace, Commands.CreateStandardHolesCommand.HoleLocation> locations, string paramName)
        {
            var result = new System.Text.StringBuilder();

            result.AppendLine(paramName + " = []");

            foreach (var kvp in locations)
            {
                var face = kvp.Key;

                if (face == null)
                {
                    return "# Unable to record null face";
                }

                result.AppendLine(
                    "selection = " +
                    GenerateSelection(
                        face.List()));

                foreach (var holePoint in kvp.Value)
                {
                    var extraplanePoint = !holePoint.OverridePlanePoint.HasValue ? string.Empty : ", " + GenerateCodeForParameter(holePoint.OverridePlanePoint.Value);
                    // When only the plane point is overridden, None keeps the direction's place,
                    // so the plane point stays the fourth argument.
                    var extraDirection = !holePoint.OverrideDirection.HasValue ? string.IsNullOrEmpty(extraplanePoint) ? string.Empty : ", None" : ", " + GenerateCodeForParameter(holePoint.OverrideDirection.Value);
                    Geometry.ParamUV param =
                        face.ModelerFace.Geometry.Surface.
                             ProjectPointToSurface(holePoint.Point).Param;

                    // The surface (u, v) are written with the length formatter.
                    result.AppendLine(
                        string.Format(
                            $"pointUV = PointUV.Create({GenerateCodeForLength(param.U)}, {GenerateCodeForLength(param.V)})"));

                    result.AppendLine(
                        string.Format(
                            $"holeLocation = HoleLocation(selection, pointUV{extraDirection}{extraplanePoint})"));

                    result.AppendLine(paramName + ".Add(holeLocation)");
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Writes a script that rebuilds the matrix from its parts. Starting from Matrix.Identity,
        /// the named variable (default "matrix") is multiplied by rotation, then translation, then
        /// scale, each only when present. For example, a pure translation gives the identity line
        /// and one CreateTranslation line. A "rotationAxis" line comes first when a rotation axis
        /// and angle can be extracted.
        /// </summary>
        public static string GenerateCodeForMatrix(
            Geometry.Matrix inMat,
            string name = null)
        {
            //Api.V23.Geometry.Matrix: has the functionality for translate,
            // rotate, scale, mirror to API layer
            global::OblaLio.Api.V23.Geometry.Matrix tempMatrix = global::OblaLio.Api.V23.Geometry.Matrix.Wrap(inMat);

            //prepare
            System.Text.StringBuilder matrixStr =
                new System.Text.StringBuilder();
            global::OblaLio.Api.V23.Geometry.Line rotationAxis = null;
            double ang = 0;
            bool hasRotation;
            global::OblaLio.Api.V23.Geometry.Matrix rotationMatrix = default;
            global::OblaLio.Api.V23.Geometry.Vector vect;
            double scale;

            //decompose
            tempMatrix.Decompose(
                out rotationMatrix,
                out vect,
                out scale);

            // A rotation counts only when the matrix reports one and an axis and angle can be
            // extracted from the rotation part; otherwise no rotation lines are written.
            hasRotation = tempMatrix.HasRotation;

            if (hasRotation)
            {
                hasRotation = rotationMatrix.TryGetRotation(
                    out rotationAxis,
                    out ang);
            }

            if (hasRotation)
            {
                matrixStr.AppendLine(
                    string.Format(
                        $"rotationAxis = Line.Create(\n\tPoint.Create({
                            GenerateCodeForLength(rotationAxis.Origin.X)}, {
                                GenerateCodeForLength(rotationAxis.Origin.Y)}, {
                                GenerateCodeForLength(rotationAxis.Origin.Z)}),\n\t" +
                                                $"Direction.Create({
                                                    GenerateCodeForDouble(rotationAxis.Direction.X)}, {
                                                    GenerateCodeForDouble(rotationAxis.Direction.Y)}, {
                                                    GenerateCodeForDouble(rotationAxis.Direction.Z)}))"));
            }

            matrixStr.AppendLine(
                $"{name ?? "matrix"} = Matrix.Identity");

            if (hasRotation)
            {
                matrixStr.AppendLine(
                        $"{name ?? "matrix"} = {name ??
                            "matrix"} * Matrix.CreateRotation(rotationAxis, {
                                GenerateCodeForAngle(ang)})");
            }

            if (tempMatrix.HasTranslation)
            {
                matrixStr.AppendLine(
                        $"{name ?? "matrix"} = {name ??
                            "matrix"} * Matrix.CreateTranslation(Vector.Create({
                                GenerateCodeForLength(vect.X)}, {
                                GenerateCodeForLength(vect.Y)}, {
                                GenerateCodeForLength(vect.Z)}))");
            }

            if (tempMatrix.HasScale)
            {
                matrixStr.AppendLine(
                        $"{name ?? "matrix"} = {name ?? "matrix"} * Matrix.CreateScale({scale.ToString(CultureInfo.InvariantCulture)})");
            }

            return matrixStr.ToString();
        }

        /// <summary>
        /// Joins index paths into "[a,\n\tb]"; an empty input gives "[]".
        /// </summary>
        public static string GenerateIndexList(
            IEnumerable<IEvaluation> evals)
        {
            var ind = string.Empty;

            ind += "[";
            int count = 0;

            foreach (var eval in evals)
            {
                if (count > 0)
                {
                    ind += ",\n\t";
                }

                ind += ToIndex(eval);
                count++;
            }

            ind += "]";

            return ind;
        }

        /// <summary>
        /// Index form of one selection point; the parameters are written invariantly with None for
        /// gaps.
        /// </summary>
        public static string GenerateSelectPointIndex(
            IEvaluation eval, double?[] parameters)
        {
            string ind = ToIndex(eval);
            if (parameters == null)
            {
                return $"SelectionPoint.Create({ind})";
            }

            return
                $"SelectionPoint.Create({ind}, {StringHelper.CreateList(parameters.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
        }

        public static string GenerateSelectPointIndex(
            Tuple<IEvaluation, double?[]> point)
        {
            string ind = ToIndex(point.Item1);
            if (point.Item2 == null)
            {
                return $"({ind},)";
            }

            return
                $"({ind}, {StringHelper.CreateList(point.Item2.Select((p) => p?.ToString(CultureInfo.InvariantCulture) ?? "None"))})";
        }

        #region String conversion

        /// <summary>
        /// Suffix that picks a point inside a mesh. Faces, vertices and edges need exactly one
        /// index from MeshHelper, otherwise the result is empty. A loop is written as the
        /// connection of its first edge. Any other code gives an empty string.
        /// </summary>
        private static string IndexForMeshPoint(IEvaluation value)
        {
            var meshPoint = value as IMeshPoint;
            if (meshPoint is null)
            {
                return string.Empty;
            }

            var info = Commands.Scripting.MeshHelper.GetIndex(meshPoint);

            switch (meshPoint.Code)
            {
                case MeshPointCode.Face:
                    if (info.Count != 1)
                    {
                        return string.Empty;
                    }

                    return string.Format($".GetFace({info.First()})");
                case MeshPointCode.Vertex:
                case MeshPointCode.ProjectedViewVertex:
                case MeshPointCode.ExtendedViewVertex:
                    if (info.Count != 1)
                    {
                        return string.Empty;
                    }

                    return string.Format($".GetVertex({info.First()})");
                case MeshPointCode.Edge:
                case MeshPointCode.ProjectedViewEdge:
                case MeshPointCode.ExtendedViewEdge:
                    if (info.Count != 1)
                    {
                        return string.Empty;
                    }

                    return string.Format($".GetEdge({info.First()})");
                case MeshPointCode.Region:
                    {
                        var rv = new System.Text.StringBuilder();
                        if (meshPoint.Facets is null || meshPoint.Facets.Count == 0)
                        {
                            return string.Empty;
                        }

                        // Sorted facets are folded into runs. For example, {1, 2, 3, 7, 9, 10}
                        // gives ".GetRegion([ (1, 3), 7, (9, 10)])"; only the leading comma is
                        // stripped, so a space remains. Repeated facets merge into their run.
                        var facets = meshPoint.Facets.OrderBy(f => f);
                        var start = facets.First();
                        var prev = facets.First();

                        foreach (var f in facets)
                        {
                            if (prev != f)
                            {
                                if (f != prev + 1)
                                {
                                    rv.Append(start != prev ? string.Format($", ({start}, {prev})") : string.Format($", {start}"));
                                    start = f;
                                }
                                prev = f;
                            }
                        }

                        rv.Append(start != prev ? string.Format($", ({start}, {prev})") : string.Format($", {start}"));

                        return string.Format($".GetRegion([{rv.ToString().Substring(1)}])");
                    }
                case MeshPointCode.Loop:
                    if (meshPoint.MeshHitInfoInternal is null || meshPoint.MeshHitInfoInternal.Edges is null || meshPoint.MeshHitInfoInternal.Edges.Length == 0)
                    {
                        return string.Empty;
                    }
                    return string.Format($".GetEdge({meshPoint.MeshHitInfoInternal.Edges.First()}).GetConnection(True)");
            }

            return string.Empty;
        }

        /// <summary>
        /// The mesh's position among its parent's meshes; occurrence meshes are reached through
        /// .Content.
        /// </summary>
        private static string IndexForMesh(IEvaluation value)
        {
            IMesh mesh = value as IMesh;

            if (mesh == null) return string.Empty;

            int index = 0;

            foreach (var _mesh in mesh.Parent.Meshes)
            {
                if (ReferenceEquals(_mesh, mesh))
                {
                    if (_mesh is MeshOcc) return string.Format($".Content.Meshes[{index}]");
                    else return string.Format($".Meshes[{index}]");
                }
                index++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Counts across the curves of every curve container under the curve's grandparent,
        /// container after container. Under a part occurrence the path goes through .Content.
        /// </summary>
        private static string IndexForCurve(IEvaluation value)
        {
            var curve = value as ISketchCurve;

            if (curve == null) return string.Empty;

            int index = 0;

            foreach (var c in ((IEvaluation)curve).Parent.Parent.GetChildren<ISketchCurveContainer>().SelectMany((container) => container.SketchCurves))
            {
                if (value.Parent.Parent is PartOcc)
                {
                    if (!ReferenceEquals(c, curve)) { index++; continue; }
                    return string.Format($".Content.Curves[{index}]");
                }
                else
                {
                    if (ReferenceEquals(c, curve)) return string.Format($".Curves[{index}]");
                    index++;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The beam's position among its parent's beams, reached through .Content when the parent
        /// is a part occurrence.
        /// </summary>
        private static string IndexForBeam(IEvaluation value)
        {
            var beam = value as IBeam;

            if (beam == null) return string.Empty;

            int index = 0;

            foreach (var c in ((IEvaluation)beam).Parent.GetChildren<IBeam>())
            {
                if (value.Parent is PartOcc)
                {
                    if (!ReferenceEquals(c, beam)) { index++; continue; }
                    return string.Format($".Content.Beams[{index}]");
                }
                else
                {
                    if (ReferenceEquals(c, beam)) return string.Format($".Beams[{index}]");
                    index++;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The bolt's position among its parent's bolts, reached through .Content when the parent
        /// is a part occurrence.
        /// </summary>
        private static string IndexForBolt(IEvaluation value)
        {
            var bolt = value as OblaLio.IBolt;

            if (bolt == null) return string.Empty;

            int index = 0;

            foreach (var c in ((IEvaluation)bolt).Parent.GetChildren<OblaLio.IBolt>())
            {
                if (value.Parent is PartOcc)
                {
                    if (!ReferenceEquals(c, bolt)) { index++; continue; }
                    return string.Format($".Content.Bolts[{index}]");
                }
                else
                {
                    if (ReferenceEquals(c, bolt)) return string.Format($".Bolts[{index}]");
                    index++;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The object's position in its parent's Faces or Edges, compared by reference.
        /// </summary>
        private static string IndexForEdgeOrFace(IEvaluation value)
        {
            if (value is INominalFace face)
            {
                int index = 0;

                foreach (var pf in face.Parent.Faces)
                {
                    if (ReferenceEquals(pf, value)) return string.Format($".Faces[{index}]");
                    index++;
                }
            }

            if (value is INominalEdge edge)
            {
                int index = 0;

                foreach (var pe in edge.Parent.Edges)
                {
                    if (ReferenceEquals(pe, value)) return string.Format($".Edges[{index}]");
                    index++;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A datum plane not found among its parent's datum children gives an empty string;
        /// occurrences go through .Content.
        /// </summary>
        private static string IndexForDatumPlane(IEvaluation value)
        {
            if (!(value is IDatum datum)) return string.Empty;
            int index = ((IEvaluation)datum).Parent.GetChildren<IDatum>().IndexOf(datum);

            if (index < 0) return string.Empty;

            if (datum is DatumOcc)
            {
                return string.Format($".Content.DatumPlanes[{index}]");
            }

            return string.Format($".DatumPlanes[{index}]");
        }

        private static string IndexForDatumLine(IEvaluation value)
        {
            if (!(value is IDatumLine datumLine)) return string.Empty;
            int index = datumLine.Parent.GetChildren<IDatumLine>().IndexOf(datumLine);

            if (index < 0) return string.Empty;

            if (datumLine is DatumLineOcc)
            {
                return string.Format($".Content.DatumLines[{index}]");
            }

            return string.Format($".DatumLines[{index}]");
        }

        private static string IndexForDatumPoint(IEvaluation value)
        {
            if (!(value is IDatumPoint datumPoint)) return string.Empty;
            int index = datumPoint.Parent.GetChildren<IDatumPoint>().IndexOf(datumPoint);

            if (index < 0) return string.Empty;

            if (datumPoint is DatumPointOcc)
            {
                return string.Format($".Content.DatumPoints[{index}]");
            }

            return string.Format($".DatumPoints[{index}]");
        }

        /// <summary>
        /// Only bodies whose parent is a part get a suffix; under a part occurrence the path goes
        /// through .Content.
        /// </summary>
        private static string IndexForBody(IEvaluation value)
        {
            if (value.Parent is IPart p)
            {
                int index = 0;

                foreach (var pb in p.Bodies)
                {
                    if (value.Parent is PartOcc)
                    {
                        if (!ReferenceEquals(pb, value)) { index++; continue; }
                        return string.Format($".Content.Bodies[{index}]");
                    }
                    else
                    {
                        if (ReferenceEquals(pb, value)) return string.Format($".Bodies[{index}]");
                        index++;
                    }
                }
            }

            return string.Empty;
        }

        private static string IndexForComp(IEvaluation child)
        {
            if (child is IComponent comp)
            {
                if (comp.Parent is IPart p)
                {
                    int index = 0;

                    foreach (var pc in p.Components)
                    {
                        if (ReferenceEquals(pc, comp)) return string.Format($".Components[{index}]");
                        index++;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A part occurrence is found as its immediate instance's position among the components of
        /// that instance's parent part.
        /// </summary>
        private static string IndexForPartOcc(IEvaluation child)
        {
            if (child is IPartOcc occ)
            {
                if (occ.ImmediateInstance.Parent is IPart p)
                {
                    int index = 0;

                    foreach (var pc in p.Components)
                    {
                        if (ReferenceEquals(pc, occ.ImmediateInstance))
                        {
                            return string.Format($".Components[{index}]");
                        }

                        index++;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The hole's position among its parent's hole children, written as a
        /// GetDescendants[IHole]() call.
        /// </summary>
        private static string IndexForHole(IEvaluation child)
        {
            if (child is INominalHole hole)
            {
                var part = hole.Parent;

                if (part != null)
                {
                    int index = 0;

                    foreach (var h in part.GetChildren<INominalHole>())
                    {
                        if (ReferenceEquals(h, hole))
                        {
                            return
                                string.Format($".GetDescendants[IHole]()[{index}]");
                        }

                        index++;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A coordinate system's position among its parent's coordinate systems; occurrences go
        /// through .Content.
        /// </summary>
        private static string IndexForCoordinateSystem(
            IEvaluation value)
        {
            if (!(value is ICoordinateSystem coordSys)) return string.Empty;
            int index = coordSys.Parent.GetChildren<ICoordinateSystem>().IndexOf(coordSys);

            if (index < 0) return string.Empty;

            if (coordSys is CoordinateSystemOcc)
            {
                return string.Format($".Content.CoordinateSystems[{index}]");
            }

            return string.Format($".CoordinateSystems[{index}]");
        }

        /// <summary>
        /// An axis of an implicit coordinate system is written as its place among the system's
        /// axes, X, Y and Z in that order, as the axes of a coordinate system are.
        /// </summary>
        private static string IndexForImplicitCoordinateAxis(IEvaluation value)
        {
            if (!(value is IHasImplicitEvalIndex<global::OblaLio.AxisId> axis)) return string.Empty;

            return string.Format($".Axes[{(int)axis.ImplicitEvalIndex}]");
        }

        /// <summary>
        /// An explicit axis's position among its parent's axis children.
        /// </summary>
        private static string IndexForCoordinateAxis(
            IEvaluation value)
        {
            if (!(value is ICoordinateSystemAxis coordAxis)) return string.Empty;
            var index = coordAxis.Parent.GetChildren<ICoordinateSystemAxis>().IndexOf(coordAxis);

            if (index < 0) return string.Empty;

            return string.Format($".Axes[{index}]");
        }

        /// <summary>
        /// The blocking's position among its parent's blockings, written as a
        /// GetDescendants[IBlocking]() call.
        /// </summary>
        private static string IndexForBlocking(IEvaluation value)
        {
            if (value is IBlocking blocking)
            {
                var index =  blocking.Parent.GetChildren<IBlocking>().IndexOf(blocking);
                if (index >= 0)
                {
                    return string.Format($".GetDescendants[IBlocking]()[{index}]");
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A blocking entity's position in its blocking's list of that kind; an entity whose parent
        /// is not a blocking gives an empty string.
        /// </summary>
        private static string IndexForBlockingEntity(
            IEvaluation value)
        {
            var blocking = value.Parent as IBlocking;
            if (blocking is null)
            {
                return string.Empty;
            }

            int index = -1;

            switch (value)
            {
                case IBlockVolume volume: 
                    index = blocking.BlockVolumes.ToList().IndexOf(volume);
                    if (index < 0)
                    {
                        return string.Empty;
                    }

                    return string.Format($".BlockVolumes[{index}]");

                case IBlockEdge edge:
                    index = blocking.BlockEdges.ToList().IndexOf(edge);
                    if (index < 0)
                    {
                        return string.Empty;
                    }

                    return string.Format($".BlockEdges[{index}]");

                case IBlockVertex vertex:
                    index = blocking.BlockVertices.ToList().IndexOf(vertex);
                    if (index < 0)
                    {
                        return string.Empty;
                    }

                    return string.Format($".BlockVertices[{index}]");

                case IBlockFace face:
                    index = blocking.BlockFaces.ToList().IndexOf(face);
                    if (index < 0)
                    {
                        return string.Empty;
                    }

                    return string.Format($".BlockFaces[{index}]");

                case IBlockMaterial material:
                    index = blocking.BlockMaterials.ToList().IndexOf(material);
                    if (index < 0)
                    {
                        return string.Empty;
                    }

                    return string.Format($".BlockMaterials[{index}]");
            }

            return string.Empty;
        }

        /// <summary>
        /// A face point's position among its parent's face points, written as a
        /// GetDescendants[IFacePoint]() call.
        /// </summary>
        private static string IndexForFacePoint(IEvaluation value)
        {
            if (!(value is IFacePoint facePoint))
            {
                return string.Empty;
            }

            int ind = facePoint.Parent.GetChildren<IFacePoint>().IndexOf(facePoint);
            if (ind >= 0)
            {
                return $".GetDescendants[IFacePoint]()[{ind}]";
            }

            return string.Empty;
        }


        

        /// <summary>
        /// Named selections are written as a global GetGroup call, with backslashes and quotes in
        /// the name escaped; a null name leaves the quotes empty.
        /// </summary>
        private static string IndexForNamedSelection(IEvaluation value)
        {
            if (!(value is INamedSelection selection))
            {
                return string.Empty;
            }

            return "NamedSelection.GetGroup(\"" + selection.Name?.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\")";
        }


        /// <summary>
        /// Builds a path from the active window's root part by walking up the parents and putting
        /// each step's suffix in front. For example, a body in a part occurrence whose instance is
        /// a component of the root part gives "GetRootPart().Components[0].Content.Bodies[1]". Some
        /// branches set the name instead of prefixing it. A type with no branch is reached through
        /// its API wrapper's GetChildren. When no path can be built, an unsupported-type comment is
        /// returned.
        /// </summary>
        public static string ToIndex(IEvaluation value)
        {
            IPart rootPart = CurrentPartHelper.GetRootPart(
                UserInterface.InteractionWindow.ActiveWindow);
            string name = string.Empty;
            IEvaluation start = value;
            bool first = true;
            if (value is INamedSelection)
            {
                return IndexForNamedSelection(value);
            }

            while (!ReferenceEquals(value, rootPart) && value != null)
            {
                if (value is IComponent)
                {
                    name = IndexForComp(value) + name;
                    value = (value as IComponent).Parent;
                }
                else if (value is IPartOcc)
                {
                    // A part occurrence asked for directly is written as its instance's path plus
                    // .Content.
                    if (first)
                    {
                        name = ToIndex((value as IPartOcc).ImmediateInstance);
                        return name + ".Content";
                    }

                    name = IndexForPartOcc(value) + name;
                    value = (value as IPartOcc).ImmediateInstance.Parent;
                }
                else if (value is IPart)
                {
                    // A part that is not the root is searched for depth-first among all components
                    // of the root part. The first whose source occurrence has this part as its
                    // master supplies the path.
                    Stack<IComponent> comps = new Stack<IComponent>();

                    foreach (var comp in rootPart.Components)
                    {
                        comps.Push(comp);
                    }

                    while (comps.Any())
                    {
                        var temp = comps.Pop();

                        if (ReferenceEquals(
                            temp.SourceOccurrence.Master, value))
                        {
                            return ToIndex(
                                temp.SourceOccurrence);
                        }

                        foreach (IComponent c in
                            temp.SourceOccurrence.Components)
                        {
                            comps.Push(c);
                        }
                    }

                    return
                        "# Unsupported type -- try a different selection type.";
                }
                else if (value is INominalBody)
                {
                    name = IndexForBody(value) + name;
                    value = value.Parent;
                }
                else if (value is INominalFace || value is INominalEdge)
                {
                    name = IndexForEdgeOrFace(value) + name;
                    value = value.Parent;
                }
                else if (value is ISketchCurve)
                {
                    // Curves, mesh points, datum lines and points, holes, beams, bolts, axes,
                    // blocking entities and face points set the name rather than prefixing it.
                    name = IndexForCurve(value);

                    // A curve's container sits between it and its owner, so two levels are
                    // skipped.
                    value = value.Parent.Parent;
                }
                else if (value is IMesh)
                {
                    name = IndexForMesh(value) + name;
                    value = value.Parent;
                }
                else if (value is IMeshPoint )
                {
                    name = IndexForMeshPoint(value);
                    value = value.Parent;
                }
                else if (value is IDatum)
                {
                    name = IndexForDatumPlane(value) + name;

                    value = value.Parent;
                }
                else if (value is IDatumLine)
                {
                    name = IndexForDatumLine(value);
                    value = value.Parent;
                }
                else if (value is IDatumPoint)
                {
                    name = IndexForDatumPoint(value);
                    value = value.Parent;
                }
                else if (value is INominalHole)
                {
                    name = IndexForHole(value);

                    value = value.Parent;
                }
                else if (value is IBeam)
                {
                    name = IndexForBeam(value);

                    value = value.Parent;
                }
                else if (value is OblaLio.IBolt)
                {
                    name = IndexForBolt(value);

                    value = value.Parent;
                }
                else if (value is ImplicitCoordinateSystemAxis)
                {
                    name = IndexForImplicitCoordinateAxis(value);

                    value = value.Parent;
                }
                else if (value is ICoordinateSystemAxis)
                {
                    name = IndexForCoordinateAxis(value);

                    value = value.Parent;
                }
                else if (value is ICoordinateSystem)
                {
                    name = IndexForCoordinateSystem(value) + name;

                    value = value.Parent;
                }
                else if (value is IBlocking)
                {
                    name = IndexForBlocking(value) + name;

                    value = value.Parent;
                }
                else if (
                    value is IBlockVolume || 
                    value is IBlockEdge || 
                    value is IBlockVertex || 
                    value is IBlockFace ||
                    value is IBlockMaterial)
                {
                    name = IndexForBlockingEntity(value);
                    value = value.Parent;
                }
                else if (value is IFacePoint)
                {
                    name = IndexForFacePoint(value);
                    value = value.Parent;
                }
                else
                {
                    try
                    {
                        if (value.Parent != null)
                        {
                            // The start object, not the current step, is wrapped. Its interface is
                            // the one whose name without the first letter begins the wrapper's
                            // type name.
                            var docObj = DocObjectGeneral.Wrap(start);
                            var iface = (docObj).GetType().GetInterfaces().FirstOrDefault((i)=> docObj.GetType().Name.StartsWith(i.Name.Substring(1)));

                            name = ToIndex(value.Parent);

                            var docObjParent = DocObjectGeneral.Wrap(value.Parent);
                            // The object's position among the wrapped parent's children of that
                            // interface, found by calling the generic GetChildren through
                            // reflection.
                            var index = (docObjParent.GetType().GetMethod("GetChildren").MakeGenericMethod(iface).Invoke(docObjParent, new object[] { }) as System.Collections.IList).IndexOf(docObj);

                            name += string.Format($".GetChildren[{iface.Name}]()[{index}]");

                            return name;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Returned as script text, so callers write this comment line in place of a
                    // selection.
                    return
                        "# Unsupported type -- try a different selection type.";
                }

                // After the first step, a part occurrence is a link in the path rather than the
                // object asked for.
                first = false;
            }

            return "GetRootPart()" + name;
        }

        /// <summary>
        /// Empty input gives an empty Selection.Create() call rather than an empty string.
        /// </summary>
        public static string GenerateSelectObject(
            IEnumerable<ObjectId> ids)
        {
            if (!ids.Any())
            {
                return
                    string.Format(
                        $"Selection.Create()");
            }

            return
                $"Selection.CreateByIds({IdsToString(ids)})";
        }

        /// <summary>
        /// Writes a call that adds the objects to the secondary selection by id; empty input gives
        /// an empty string.
        /// </summary>
        public static string GenerateSecondarySelect(
            IEnumerable<IEvaluation> evals)
        {
            if (!evals.Any())
            {
                return string.Empty;
            }

            return
                $@"Window.ActiveWindow.ActiveContext.SecondarySelectById({ToIds(
                                                                         evals)})";
        }

        /// <summary>
        /// Backslashes are escaped before quotes, so the backslashes added for quotes are not
        /// doubled again. For example, a"b\c becomes "a\"b\\c".
        /// </summary>
        private static string Quote(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        #endregion String conversion

        #endregion Internal methods

        /// <summary>
        /// Set only while CheckForSpecialSelection writes the active power selections; any special
        /// check reached during that time returns null.
        /// </summary>
        static bool _inCheck = false;

        /// <summary>
        /// Enum type to converter method, filled from one scripting assembly on the first lookup
        /// that finds it empty.
        /// </summary>
        static readonly ConcurrentDictionary<Type, System.Reflection.MethodInfo> _extensionMap = new ConcurrentDictionary<Type, System.Reflection.MethodInfo>();

        /// <summary>
        /// Converts between enum types by name. The source value's invariant text is parsed into
        /// the target type, so a source Left gives the target's Left when it exists. An undefined
        /// source value turns into digits, which Enum.TryParse accepts as a number. Text that does
        /// not parse throws ArgumentException.
        /// </summary>
        public static T1 ConvertEnum<T1, T2>(T2 from)
            where T1 : struct, IConvertible
            where T2 : struct, IConvertible
        {
            if (!Enum.TryParse(
                    from.ToString(CultureInfo.InvariantCulture), out T1 res))
            {
                throw new ArgumentException(
                    string.Format(
                        $"Unable to convert between enum types {typeof(T1)}, {
                                typeof(T2)}"));
            }

            return res;
        }
    }
}
