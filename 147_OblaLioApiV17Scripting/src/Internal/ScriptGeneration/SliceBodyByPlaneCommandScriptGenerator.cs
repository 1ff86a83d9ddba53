/*
 * Turns recorded beam and body-slicing command initializers into lines of script text, using
 * ScriptingHelper to render selections, lengths, doubles and enum parameters. Each generator
 * builds zero or more assignment lines and then a "result = ..." call, adding the command info
 * name as a trailing argument when one is present. The generators for slicing, fixing connections
 * and fixing splits work in two steps: GeneratePreScript stores selection text in instance fields,
 * and GenerateScript reads those fields later, so the pre-script step must run first on the same
 * instance. Both connection generators share GetSelectionPoints, which maps gap geometry to sketch
 * curve points. The fix generators return null when there is no scripting context or recording is
 * off.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;
    using System.Linq;
    using System.Text;

    using OblaLio.Api.Scripting;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using OblaLio.Api.V17.Scripting.Commands;
    using CommandOptions = OblaLio.Api.V17.Scripting.Commands.CommandOptions;
    
    /// <summary>
    /// Records a body split by a plane as a SplitBody.Execute call, passing the plane either as a
    /// selection variable or as an inline parameter.
    /// </summary>
    public class SliceBodyByPlaneCommandScriptGenerator : ScriptGenerator<SliceBodyByPlaneCommandInitializer>
    {
        /// <summary>
        /// Written by GeneratePreScript on every call; GenerateScript copies it to the output only
        /// when it is non-null.
        /// </summary>
        private string selectionString;
        /// <summary>
        /// Stays null when the plane evaluation is absent or transient, which makes GenerateScript
        /// write the plane inline instead.
        /// </summary>
        private string planeString;

        public override void GeneratePreScript(SliceBodyByPlaneCommandInitializer initializer)
        {
            // TargetNomBodies is rendered as one selection expression that the final call
            // references by the variable name "selection".
            selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies));
            // Cleared first so a plane string from an earlier call on this instance cannot reach a
            // command that has no selectable plane.
            planeString = null;
            // A TransientGeometryBase evaluation does not get a "plane = ..." selection line; the
            // else branch in GenerateScript writes initializer.Plane with GenerateCodeForParameter
            // instead.
            if (initializer.PlaneEval != null && !(initializer.PlaneEval is TransientGeometryBase))
            {
                // The single plane evaluation is wrapped in a one-item list because
                // GenerateSelection takes a list.
                planeString = string.Format("plane = {0}", ScriptingHelper.GenerateSelection(ListHelper.List<IEvaluation>(initializer.PlaneEval)));
            }
        }

        public override string GenerateScript(SliceBodyByPlaneCommandInitializer initializer)
        {

            StringBuilder scriptCodeBuilder = new StringBuilder();
            if (selectionString != null)
            {
                scriptCodeBuilder.AppendLine(selectionString);
            }

            ICommandInfo commandInfo = initializer.CommandInfo;
            // With a command info named "info" this gives ", info", which goes after the last
            // argument, for example "SplitBody.Execute(selection, plane, info)". With no command
            // info it adds nothing.
            string commandInfoArgument = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            // The plane line must come before the Execute line because the call uses the "plane"
            // variable.
            if (planeString != null)
            {
                scriptCodeBuilder.AppendLine(planeString);
                scriptCodeBuilder.AppendLine(string.Format("result = SplitBody.Execute(selection, plane{0})", commandInfoArgument));
            }
            else
            {
                // No plane variable is defined in this case, so the plane value is rendered
                // directly in the argument list.
                scriptCodeBuilder.AppendLine(string.Format("result = SplitBody.Execute(selection, {0}{1})", ScriptingHelper.GenerateCodeForParameter(initializer.Plane), commandInfoArgument));
            }

            return scriptCodeBuilder.ToString();
        }
    }

    /// <summary>
    /// Records beam creation from a selection and a profile, writing the profile differently for
    /// each script selection mode.
    /// </summary>
    public class CreateBeamScriptGenerator : ScriptGenerator<CreateBeamCommandInitializer>
    {
        public override string GenerateScript(CreateBeamCommandInitializer initializer)
        {
            StringBuilder scriptCodeBuilder = new StringBuilder();
            // The selection is always emitted first because both branches pass "selection" to
            // Beams.Create.
            scriptCodeBuilder.AppendLine("selection = " + initializer.SelectionObject.GenerateSelection(false));
            // In ModelObject mode the profile becomes a smart variable and is used through its
            // ".Item". In other modes a separate "profile = ..." selection line is written and
            // then passed to the call.
            if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ModelObject)
            {
                scriptCodeBuilder.AppendLine(string.Format("result = Beams.Create(selection, {0}.Item)", ScriptingHelper.ToObject(initializer.Profile).Name));
            }
            else
            {
                scriptCodeBuilder.AppendLine(string.Format("profile = {0}", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.Profile))));
                scriptCodeBuilder.AppendLine("result = Beams.Create(selection, profile)");
            }
            return scriptCodeBuilder.ToString();
        }
    }
    
    /// <summary>
    /// Records creating a beam profile from a library as a single CreateBeamProfile.FromLibrary
    /// line.
    /// </summary>
    public class CreateBeamProfileFromLibraryScriptGenerator : ScriptGenerator<CreateBeamProfileFromLibraryCommandInitializer>
    {
        public override string GenerateScript(CreateBeamProfileFromLibraryCommandInitializer initializer)
        {
            ICommandInfo commandInfo = initializer.CommandInfo;
            string commandInfoArgument = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            // The item type and creation type are converted with
            // CrossSectionEnumHelper.GetExternal before rendering. The item, family, modifier and
            // library names are placed between double quotes exactly as they are.
            return string.Format(
                "result = CreateBeamProfile.FromLibrary({0}, \"{1}\", \"{2}\", \"{3}\", \"{4}\", {5}{6})",
                ScriptingHelper.GenerateCodeForParameter(CrossSectionEnumHelper.GetExternal(initializer.ItemType)),
                initializer.ItemName, initializer.FamilyName, initializer.Modifier, initializer.LibraryName,
                ScriptingHelper.GenerateCodeForParameter(CrossSectionEnumHelper.GetExternal(initializer.CreationType)),
                commandInfoArgument);
        }
    }
    
    /// <summary>
    /// Records loading a beam profile from a file, shortening the path to a relative one when it
    /// lies under a beam profile search path.
    /// </summary>
    public class InsertBeamProfileScriptGenerator : ScriptGenerator<InsertBeamProfileCommandInitializer>
    {
        public override string GenerateScript(InsertBeamProfileCommandInitializer initializer)
        {
            ICommandInfo commandInfo = initializer.CommandInfo;
            string commandInfoArgument = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            // Starts as the full path and is shortened only when a search path is a prefix of the
            // original filename.
            string filename = initializer.Filename;
            // Example: Filename "C:\Lib\Steel\I.xml" with the single search path "C:\Lib" becomes
            // "Steel\I.xml" after the search path and the leading backslash are removed. If a
            // second search path also matches, the check below restores the full path and the loop
            // stops.
            foreach (string searchPath in LoadDocumentWorker.BeamProfileSearchPath)
            {
                if (initializer.Filename.StartsWith(searchPath))
                {
                    // A difference here means an earlier search path already shortened the name. A
                    // file under more than one search path is therefore always written with its
                    // full path.
                    if (filename != initializer.Filename) 
                    {
                        filename = initializer.Filename;
                        break;
                    }
                    filename = filename.Replace(searchPath, string.Empty);
                    // Removes every leading backslash left after the search path, so the result
                    // never starts with a separator.
                    while (filename.StartsWith("\\"))
                    {
                        filename = filename.Substring(1);
                    }
                }
            }

            // The FileType is chosen by comparing against the unchanged path: the value 1 when no
            // shortening was kept, and 0 when the name is relative to a search path.
            FileType filetype = (FileType)(initializer.Filename == filename ? 1 : 0);
            
            return string.Format(
                "result = CreateBeamProfile.FromFile(\"{0}\", \"{1}\", {2}{3})",
                filename.Replace("\\", "\\\\"), 
                initializer.ItemName,
                ScriptingHelper.GenerateCodeForParameter(filetype),
                commandInfoArgument);
        }
    }

    /// <summary>
    /// Records fixing one specific beam connection gap as a FixBeamConnections.FixSpecific call
    /// over points collected in GeneratePreScript.
    /// </summary>
    public class FixBeamConnectionsScriptGenerator : ScriptGenerator<OblaLio.Commands.FixConnectBeamsCommandInitializer>
    {
        /// <summary>
        /// Set only when the initializer has a CurveTable. Otherwise it keeps its earlier value, or
        /// null on a fresh instance.
        /// </summary>
        private string _selectionString;
        
        public override string GenerateScript(OblaLio.Commands.FixConnectBeamsCommandInitializer initializer)
        {
            // Nothing is recorded without a scripting context or while recording is disabled.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            // If _selectionString is null, string.Format inserts an empty string and the output is
            // "FixSpecific()".
            return string.Format("result = FixBeamConnections.FixSpecific({0})", _selectionString);
        }

        public override void GeneratePreScript(FixConnectBeamsCommandInitializer initializer)
        {
            if (initializer.CurveTable != null)
            {
                // The CurveTable check only decides whether points are collected; the points
                // themselves come from Gap and CurveMap.
                List<ISelectionPoint> selectionPoints = GetSelectionPoints(initializer.Gap, initializer.CurveMap);
                _selectionString = ScriptingHelper.GenerateSelection(selectionPoints, null, true);
            }
        }

        /// <summary>
        /// Collects selection points for a gap in three passes: end points, then edges, then
        /// vertices. Each pass maps a trimmed curve to its sketch curve through curveMap, first by
        /// exact key and then by the first key whose form is coincident. An item with no match is
        /// skipped. One HashSet spans all three passes, so an evaluation added by an earlier item
        /// is not added again, and the list keeps the order in which items were first added.
        /// </summary>
        public static List<ISelectionPoint> GetSelectionPoints(OblaLio.Modeler.FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> curveMap)
        {
            List<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
            HashSet<IEvaluation> evaluationSet = new HashSet<IEvaluation>();

            foreach (var endPoint in gap.EndPoints)
            {
                ISketchCurve sketchCurve;
                ITrimmedCurve trimmedCurveOwner = endPoint.TrimmedCurveOwner;
                if (!curveMap.TryGetValue(trimmedCurveOwner, out sketchCurve))
                {
                    // Linear scan over every key; the first coincident curve wins when several
                    // qualify.
                    ITrimmedCurve similarKey = curveMap.Keys.FirstOrDefault((ITrimmedCurve k) => GeometryComparisonHelper.CoincidentForms(trimmedCurveOwner, k));
                    if (similarKey == null)
                        continue;
                    sketchCurve = curveMap[similarKey];
                }

                // An existing end point of the sketch curve at exactly the same position is
                // preferred. Only when none matches is a new curve point requested with
                // GetCurvePoint.
                ICurvePoint curvePoint = sketchCurve.GetEndPoints().FirstOrDefault((ICurvePoint p) => p.Point == endPoint.Point) ?? sketchCurve.GetCurvePoint(endPoint.Point);
                // HashSet.Add returns false for a duplicate, so the point is appended at most
                // once.
                if (curvePoint != null && evaluationSet.Add(curvePoint))
                    selectionPoints.Add(new SelectionPoint(curvePoint));
            }

            foreach (var edge in gap.Edges)
            {
                ITrimmedCurve trimmedCurve = edge.Shape;
                ISketchCurve sketchCurve;
                if (!curveMap.TryGetValue(trimmedCurve, out sketchCurve))
                {
                    ITrimmedCurve similarKey = curveMap.Keys.FirstOrDefault((ITrimmedCurve k) => GeometryComparisonHelper.CoincidentForms(trimmedCurve, k));
                    if (similarKey == null)
                        continue;
                    sketchCurve = curveMap[similarKey];
                }

                // For edges the whole sketch curve is selected rather than a point on it.
                // evaluationSet is never null here, so only the Add result decides.
                if (evaluationSet != null && evaluationSet.Add(sketchCurve))
                    selectionPoints.Add(new SelectionPoint(sketchCurve));
            }

            foreach (var vertex in gap.Vertices)
            {
                // Only the first edge at a vertex is used to find the curve. A vertex with no
                // edges is skipped.
                OblaLio.Modeler.CurveEdgeTable.Edge edge = vertex.Edges.FirstOrDefault();
                if (edge == null)
                    continue;

                ITrimmedCurve trimmedCurve = edge.Shape;
                ISketchCurve sketchCurve;
                if (!curveMap.TryGetValue(trimmedCurve, out sketchCurve))
                {
                    ITrimmedCurve similarKey = curveMap.Keys.FirstOrDefault((ITrimmedCurve k) => GeometryComparisonHelper.CoincidentForms(trimmedCurve, k));
                    if (similarKey == null)
                        continue;
                    sketchCurve = curveMap[similarKey];
                }

                // Same end-point-first lookup as for gap end points, using the vertex position.
                ICurvePoint curvePoint = sketchCurve.GetEndPoints().FirstOrDefault((ICurvePoint p) => p.Point == vertex.Position) ?? sketchCurve.GetCurvePoint(vertex.Position);
                if (curvePoint != null && evaluationSet.Add(curvePoint))
                    selectionPoints.Add(new SelectionPoint(curvePoint));
            }

            return selectionPoints;
        }
    }
    
    /// <summary>
    /// Records fixing all beam connections, either by finding problem areas and excluding listed
    /// gaps, by fixing a listed group, or by finding and fixing everything.
    /// </summary>
    public class FixAllBeamConnectionsScriptGenerator : ScriptGenerator<OblaLio.Commands.FixAllConnectBeamsCommandInitializer>
    {
        private ICollection<string> _points;

        public override void GeneratePreScript(FixAllConnectBeamsCommandInitializer initializer)
        {
            // Produces one selection string per gap tuple, where Item1 is the gap and Item2 is its
            // curve map, in the same order as initializer.Gaps.
            _points = initializer.Gaps.Select(p => ScriptingHelper.GenerateSelection(FixBeamConnectionsScriptGenerator.GetSelectionPoints(p.Item1, p.Item2), null, true)).ToList();
        }
        
        public override string GenerateScript(OblaLio.Commands.FixAllConnectBeamsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder scriptCodeBuilder = new StringBuilder();
            StringBuilder optionsBuilder = new StringBuilder();
            // An option line is written only when the value differs from the default, compared
            // within length accuracy, or when verbose recording is on.
            if (!Accuracy.EqualLengths(initializer.Distance, CommandOptions.FixBeamConnectionsOptions.DefaultDistance) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsBuilder.AppendLine(string.Format("options.Distance = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Distance)));

            // FreeEndsOnly is written when true or in verbose mode; a false value is otherwise
            // left out.
            if (initializer.FreeEndsOnly || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsBuilder.AppendLine(string.Format("options.FreeEndsOnly = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.FreeEndsOnly)));

            bool hasOptions = false;
            // The options object is created only if at least one option line exists, and
            // hasOptions then decides which call signatures are used below.
            if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
            {
                scriptCodeBuilder.AppendLine("options = FixBeamConnectionsOptions()");
                scriptCodeBuilder.Append(optionsBuilder);
                hasOptions = true;
            }

            // If the gaps were not chosen from a selection, the listed gaps are excluded from the
            // found problem areas before Fix. If they were chosen from a selection, they are fixed
            // as a group. With no gaps, FindAndFix runs over everything.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                // Without options this produces "FixBeamConnections()".
                scriptCodeBuilder.AppendLine(string.Format("command = FixBeamConnections({0})", hasOptions ? "options" : string.Empty));
                scriptCodeBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (string point in _points)
                    scriptCodeBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", point));
                scriptCodeBuilder.AppendLine(string.Format("result = command.Fix()", new object[0]));
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                scriptCodeBuilder.AppendLine("group = List[ISelection]()");
                foreach (string point in _points)
                    scriptCodeBuilder.AppendLine(string.Format("group.Add({0})", point));
                if (hasOptions)
                    scriptCodeBuilder.AppendLine(string.Format("result = FixBeamConnections.FixGroup(group, options)", new object[0]));
                else
                    scriptCodeBuilder.AppendLine(string.Format("result = FixBeamConnections.FixGroup(group)", new object[0]));
            }
            else if (hasOptions)
                scriptCodeBuilder.AppendLine(string.Format("result = FixBeamConnections.FindAndFix(options)", new object[0]));
            else
                scriptCodeBuilder.AppendLine(string.Format("result = FixBeamConnections.FindAndFix()", new object[0]));
            return scriptCodeBuilder.ToString();
        }
    }
    
    /// <summary>
    /// Records fixing one beam split as a FixBeamSplits.FixSpecific call with the selected beam
    /// pair and the intersection type.
    /// </summary>
    public class FixBeamSplitsScriptGenerator : ScriptGenerator<FixSplitBeamsCommandInitializer>
    {
        private string _selectionString;

        public override string GenerateScript(FixSplitBeamsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            ICommandInfo commandInfo = initializer.CommandInfo;
            string commandInfoArgument = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
            // The selection and the intersection type are joined by a comma with no space, and the
            // command info argument follows.
            return string.Format("result = FixBeamSplits.FixSpecific({0},{1}{2})",
                _selectionString,
                ScriptingHelper.GenerateCodeForParameter(IntersectionTypeHelper.GetExternal(initializer.BeamIntersection.InOutType)),
                commandInfoArgument);
        }

        public override void GeneratePreScript(FixSplitBeamsCommandInitializer initializer)
        {
            // Pairs the target point with a selection of the tool beam. The tool selection gets a
            // copy of the target's ray info rather than the same object.
            List<ISelectionPoint> beams = new List<ISelectionPoint>
            {
                initializer.BeamIntersection.TargetPoint,
                new SelectionPoint(initializer.BeamIntersection.ToolBeam, initializer.BeamIntersection.TargetPoint.SelectionInfo.CopyRayInfo())
            };
            _selectionString = ScriptingHelper.GenerateSelection(beams, null, true);
        }
    }
    
    /// <summary>
    /// Records fixing all beam splits, with the same three-way choice of exclude, group, or
    /// find-and-fix as the connection generator.
    /// </summary>
    public class FixAllBeamSplitsScriptGenerator : ScriptGenerator<FixAllSplitBeamsCommandInitializer>
    {
        private ICollection<string> _points;

        public override void GeneratePreScript(FixAllSplitBeamsCommandInitializer initializer)
        {
            _points = new List<string>();
            // FromSelection chooses the Include entries; otherwise the ExcludePoints entries are
            // used, and GenerateScript later writes them as exclusions.
            foreach (var include in initializer.FromSelection ? initializer.Include : initializer.ExcludePoints)
            {
                List<ISelectionPoint> beams = new List<ISelectionPoint>
                {
                    include.Intersection.TargetPoint,
                    new SelectionPoint(include.Intersection.ToolBeam, include.Intersection.TargetPoint.SelectionInfo)
                };
                string selectionString = ScriptingHelper.GenerateSelection(beams, null, true);
                string intersectionString = ScriptingHelper.GenerateCodeForParameter(IntersectionTypeHelper.GetExternal(include.Intersection.InOutType));
                // Each entry becomes "selection, type". The same text serves as the
                // ExcludeProblemArea arguments and as the BeamSplit constructor arguments.
                _points.Add(string.Format("{0}, {1}", selectionString, intersectionString));
            }
        }

        public override string GenerateScript(FixAllSplitBeamsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder scriptCodeBuilder = new StringBuilder();

            ICommandInfo commandInfo = initializer.CommandInfo;
            string commandInfoString = commandInfo == null ? string.Empty : commandInfo.Name;
            // An empty command info name is treated like a missing one, so no stray ", " is
            // written.
            string commandInfoArgument = string.IsNullOrEmpty(commandInfoString) ? string.Empty : ", " + commandInfoString;

            StringBuilder optionsBuilder = new StringBuilder();
            if (!Accuracy.EqualDoubles(initializer.SimilarityValue, CommandOptions.FixBeamSplitsOptions.DefaultIgnoreSimilarPercent) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsBuilder.AppendLine(string.Format("options.IgnoreSimilarPercent = {0}", ScriptingHelper.GenerateCodeForDouble(initializer.SimilarityValue)));

            // IgnoreEndCases is written when it is false or in verbose mode; true is otherwise
            // left out.
            if (!initializer.IgnoreEndCases || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                optionsBuilder.AppendLine(string.Format("options.IgnoreEndCases = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.IgnoreEndCases)));

            bool hasOptions = false;
            if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
            {
                scriptCodeBuilder.AppendLine("options = FixBeamSplitsOptions()");
                scriptCodeBuilder.Append(optionsBuilder);
                hasOptions = true;
            }

            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                scriptCodeBuilder.AppendLine(string.Format("command = FixBeamSplits({0})", hasOptions ? "options" : string.Empty));
                scriptCodeBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
                foreach (string point in _points)
                    scriptCodeBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", point));
                // The command info name is the only argument to Fix, with no leading comma, so the
                // output is "Fix()" when there is none.
                scriptCodeBuilder.AppendLine(string.Format("result = command.Fix({0})", commandInfoString));
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                scriptCodeBuilder.AppendLine("group = List[BeamSplit]()");
                foreach (string point in _points)
                    scriptCodeBuilder.AppendLine(string.Format("group.Add(BeamSplit({0}))", point));
                if (hasOptions)
                    scriptCodeBuilder.AppendLine(string.Format("result = FixBeamSplits.FixGroup(group, options{0})", commandInfoArgument));
                else
                    scriptCodeBuilder.AppendLine(string.Format("result = FixBeamSplits.FixGroup(group{0})", commandInfoArgument));
            }
            else if (hasOptions)
                scriptCodeBuilder.AppendLine(string.Format("result = FixBeamSplits.FindAndFix(options{0})", commandInfoArgument));
            else
                scriptCodeBuilder.AppendLine(string.Format("result = FixBeamSplits.FindAndFix({0})", commandInfoString));

            return scriptCodeBuilder.ToString();
        }
    }
    
    /// <summary>
    /// Records assigning a profile to each beam, writing one Execute line per beam.
    /// </summary>
    public class SetBeamProfileScriptGenerator : ScriptGenerator<SetBeamProfileCommandInitializer>
    {
        public override string GenerateScript(SetBeamProfileCommandInitializer initializer)
        {
            StringBuilder scriptCodeBuilder = new StringBuilder();
            foreach (OblaLio.IBeam beam in initializer.Beams)
            {
                // The mode is checked inside the loop, so every beam uses the same branch.
                if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ModelObject)
                {
                    IScriptSmartVariable beamVariable = ScriptingHelper.ToObject(beam);
                    // A new SelectionPoint for the profile is wrapped for every beam in the list.
                    IScriptSmartVariable profileVariable = ScriptingHelper.ToObject(new SelectionPoint(initializer.Profile));
                    scriptCodeBuilder.AppendLine(string.Format("result = SetBeamProfile.Execute({0}.Item, {1}.Item)", beamVariable.Name, profileVariable.Name));
                }
                else
                {
                    // The beam is cast to ISelectionPoint to build a one-item selection. Each
                    // iteration reassigns "beam", "profile" and "result", so after the script
                    // runs, result holds the last beam's outcome.
                    scriptCodeBuilder.AppendLine(string.Format("beam = {0}", ScriptingHelper.GenerateSelection(ListHelper.List((ISelectionPoint)beam), null, true)));
                    scriptCodeBuilder.AppendLine(string.Format("profile = {0}", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.Profile))));
                    scriptCodeBuilder.AppendLine("result = SetBeamProfile.Execute(beam, profile)");
                }
            }
            return scriptCodeBuilder.ToString();
        }
    }

    
    /// <summary>
    /// Records setting the rigidity of each beam, writing one Execute line per beam with the same
    /// rigidity value.
    /// </summary>
    public class SetBeamRigidityScriptGenerator : ScriptGenerator<SetBeamRigidityCommandInitializer>
    {
        public override string GenerateScript(SetBeamRigidityCommandInitializer initializer)
        {
            StringBuilder scriptCodeBuilder = new StringBuilder();
            foreach (OblaLio.IBeam beam in initializer.Beams)
            {
                if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ModelObject)
                {
                    IScriptSmartVariable beamVariable = ScriptingHelper.ToObject(beam);
                    // In ModelObject mode the beam is referenced through its smart variable's
                    // ".Item", and the rigidity is rendered as a parameter.
                    scriptCodeBuilder.AppendLine(string.Format("result = SetBeamRigidity.Execute({0}.Item, {1})", beamVariable.Name, ScriptingHelper.GenerateCodeForParameter(initializer.Rigidity)));
                }
                else
                {
                    scriptCodeBuilder.AppendLine(string.Format("beam = {0}", ScriptingHelper.GenerateSelection(ListHelper.List((ISelectionPoint)beam), null, true)));
                    scriptCodeBuilder.AppendLine(string.Format("result = SetBeamRigidity.Execute(beam, {0})", ScriptingHelper.GenerateCodeForParameter(initializer.Rigidity)));
                }
            }
            return scriptCodeBuilder.ToString();
        }
    }
}
