/*
 * Generates recorded script text for curve fitting, for repair commands that fix inexact edges,
 * simplification and small curves, for workpiece creation and for face detaching. Most generators
 * split the work across two calls. GeneratePreScript turns the initializer's geometry into
 * selection strings and stores them in a field, and GenerateScript later reads that field, so the
 * pre-script call has to come first on the same instance. Several GenerateScript methods return
 * null when the session has no scripting context or recording is off. For curve fitting and small
 * curves, an options object is written only when at least one setting differs from its default or
 * recording is verbose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Scripting.Utils;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records FitCurves, adding an options object only when some setting departs from its default
    /// or recording is verbose.
    /// </summary>
    public class FitCurveConvertScriptGenerator : ScriptGenerator<FitCurvesCommandInitializer>
    {
        /// <summary>
        /// Holds the complete "selection = ..." line built in GeneratePreScript. GenerateScript
        /// appends it as it is, so the pre-script call must run first.
        /// </summary>
        private string _selectString;

        public override void GeneratePreScript(FitCurvesCommandInitializer initializer)
        {
            // The curves are copied into a list before the helper builds the selection from them.
            _selectString = string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.Curves.ToList()));
        }

        public override string GenerateScript(FitCurvesCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // This is true whenever at least one option line will be written below, because every
            // option condition that follows implies one of these terms. Example: default
            // tolerance, FitLines and FitArcs true, FitSplines and Tangentize false, and no
            // verbose recording give false. No options object is then created, and the call
            // becomes FitCurves.Execute(selection).
            bool verboseOutput =
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.Tolerance, FitCurvesOptions.DefaultTolerance) ||
                !initializer.FitLines ||
                !initializer.FitArcs ||
                initializer.FitSplines ||
                initializer.Tangentize;

            if (verboseOutput)
            {
                sb.AppendLine("options = FitCurvesOptions()");
            }

            // Tolerance is compared with the default through Accuracy.EqualLengths rather than ==,
            // and is written only when that comparison fails or recording is verbose.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.Tolerance, FitCurvesOptions.DefaultTolerance))
            {
                sb.AppendLine(string.Format("options.Tolerance = {0}",
                    ScriptingHelper.GenerateCodeForLength(initializer.Tolerance)));
            }

            // FitLines is written when it is false, which matches the condition that creates
            // options.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !initializer.FitLines)
            {
                sb.AppendLine(string.Format("options.FitLines = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.FitLines)));
            }

            // FitArcs follows the same rule as FitLines. It is written when false, and a false
            // value creates options.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !initializer.FitArcs)
            {
                sb.AppendLine(string.Format("options.FitArcs = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.FitArcs)));
            }

            // FitSplines and Tangentize work the other way from the two above: they are off by
            // default, so they are written only when true.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.FitSplines)
            {
                sb.AppendLine(string.Format("options.FitSplines = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.FitSplines)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Tangentize)
            {
                sb.AppendLine(string.Format("options.Tangentize = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.Tangentize)));
            }

            ICommandInfo commandInfo = initializer.CommandInfo;

            sb.AppendLine(_selectString);
            // The options argument is passed only when verboseOutput created it above. The command
            // name, when there is one, comes after it with its own leading comma. Example: with
            // FitSplines on and a named command, the call gets selection, options and the name, in
            // that order.
            sb.AppendLine(string.Format("result = FitCurves.Execute(selection{0}{1})", verboseOutput ? ", options" : String.Empty,
                string.Empty + (commandInfo != null ? ", " + commandInfo.Name : string.Empty)));
            return sb.ToString();
        }
    }

    /// <summary>
    /// Records a fix of specific inexact edges from selection points gathered in GeneratePreScript.
    /// </summary>
    public class FixTolerantEdgesScriptGenerator : ScriptGenerator<FixTolerantEdgesCommandInitializer>
    {
        private string _selectionString;

        public override string GenerateScript(FixTolerantEdgesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            ICommandInfo commandInfo = initializer.CommandInfo;
            string name = commandInfo != null ? ", " + commandInfo.Name : string.Empty;
            // The selection string comes from GeneratePreScript. The command name is appended only
            // when present, and it already carries its leading comma.
            return string.Format("result = FixInexactEdges.FixSpecific({0}{1})", _selectionString, name);
        }

        public override void GeneratePreScript(FixTolerantEdgesCommandInitializer initializer)
        {
            if (initializer.Points != null)
            {
                // The points are cast to ISelectionPoint and put in a list, so the point-based
                // overload of GenerateSelection is used.
                _selectionString =
                    ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList(), null, true, false);
            }
        }
    }

    /// <summary>
    /// Records either a plain find-and-fix of inexact edges or a fix that first excludes chosen
    /// problem areas.
    /// </summary>
    public class FixAllTolerantEdgesScriptGenerator : ScriptGenerator<FixAllTolerantEdgesCommandInitializer>
    {
        /// <summary>
        /// Holds one selection string per excluded area; GeneratePreScript fills it and
        /// GenerateScript reads it.
        /// </summary>
        private ICollection<string> _excluded;

        public override void GeneratePreScript(FixAllTolerantEdgesCommandInitializer initializer)
        {
            // Each excluded area becomes its own selection string, so an area made of several
            // points still yields a single ExcludeProblemArea line.
            _excluded = initializer.ExcludedAreas.Select(p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true, false)).ToList();
        }

        public override string GenerateScript(FixAllTolerantEdgesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            ICommandInfo commandInfo = initializer.CommandInfo;
            // Unlike the other generators, no leading comma is added here, because the name is the
            // only argument of Fix or FindAndFix.
            string name = commandInfo != null ? commandInfo.Name : string.Empty;

            // With exclusions, the script builds a command object, finds the problem areas,
            // excludes each area and then fixes; without them, a single FindAndFix call is enough.
            // Example: two excluded areas give five lines, the last being command.Fix with the
            // name.
            if (_excluded != null && _excluded.Count > 0)
            {
                sb.AppendLine("command = FixInexactEdges()");
                sb.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string s in _excluded)
                {
                    sb.AppendLine(string.Format(@"command.ExcludeProblemArea({0})", s));
                }

                sb.AppendLine(string.Format("result = command.Fix({0})", name));
            }
            else
            {
                sb.AppendLine(string.Format("result = FixInexactEdges.FindAndFix({0})", name));
            }            

            return sb.ToString();
        }
    }

    /// <summary>
    /// Records a simplification fix of specific curves or faces whose selection is built
    /// beforehand.
    /// </summary>
    public class FixSimplifyScriptGenerator : ScriptGenerator<FixSimplifyCommandInitializer>
    {
        /// <summary>
        /// The selection.
        /// </summary>
        private string _selectionString;

        #region Methods

        public override string GenerateScript(FixSimplifyCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            // The selection from GeneratePreScript goes straight into FixSpecific, with no command
            // name appended.
            return string.Format("result = FixSimplify.FixSpecific({0})", this._selectionString);
        }

        public override void GeneratePreScript(FixSimplifyCommandInitializer initializer)
        {
            // Only the initializer itself is null-tested. Curves and Faces have their Count read
            // directly, so both must be present.
            if (initializer != null && initializer.Curves.Count > 0)
            {
                this._selectionString = ScriptingHelper.GenerateSelection(initializer.Curves, null);
            }

            if (initializer != null && initializer.Faces.Count > 0)
            {
                this._selectionString = ScriptingHelper.GenerateSelection(initializer.Faces, null);
            }
        }
        #endregion
    }

    /// <summary>
    /// ScriptGenerator for FixSimplifyAllCommand
    /// </summary>
    public class FixAllSimplifyScriptGenerator : ScriptGenerator<FixAllSimplifyCommandInitializer>
    {
        /// <summary>
        /// The selection.
        /// </summary>
        private ICollection<string> _selection;

        #region Methods

        /// <summary>
        /// Collects up to two selection strings, one for the curves and one for the faces, for
        /// GenerateScript to exclude or group.
        /// </summary>
        public override void GeneratePreScript(FixAllSimplifyCommandInitializer initializer)
        {
            // The list is recreated on every pre-script call, so selections from an earlier
            // command do not carry over.
            _selection = new List<string>();
            if ((initializer != null) && (initializer.Curves.Count > 0))
            {
                var selectionString = ScriptingHelper.GenerateSelection(initializer.Curves, null);
                // A null selection string is skipped, so the list holds only usable entries and
                // may stay empty.
                if (selectionString != null)
                {
                    _selection.Add(selectionString);
                }
            }
            if ((initializer != null) && (initializer.Faces.Count > 0))
            {
                var selectionString = ScriptingHelper.GenerateSelection(initializer.Faces, null);
                if (selectionString != null)
                {
                    _selection.Add(selectionString);
                }
            }
        }

        public override string GenerateScript(FixAllSimplifyCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            // There are three outcomes. Not from selection with entries: each entry is excluded
            // from the found problem areas before Fix. From selection with entries: the entries
            // are gathered into a group for FixGroup. An empty list in either mode falls back to
            // FindAndFix with no arguments.
            if ((!initializer.FromSelection) && (this._selection != null && this._selection.Count > 0))
            {
                sb.AppendLine(string.Format("command = {0}()", "FixSimplify"));
                sb.AppendLine("problemAreas = command.FindProblemAreas()"); // use if necessary to exclude specific areas.

                foreach (string s in this._selection)
                {
                    sb.AppendLine(string.Format("command.ExcludeProblemArea({0})", s)); // used to exclude areas.
                }

                sb.AppendLine(string.Format("result = command.Fix()"));
            }
            else if (initializer.FromSelection && this._selection != null && this._selection.Count > 0)
            {

                // List[ISelection]() is the script's generic list construction, filled below by
                // one Add line per stored selection.
                sb.AppendLine("group = List[ISelection]()");

                foreach (string s in this._selection)
                {
                    sb.AppendLine(string.Format("group.Add({0})", s)); 
                }

                sb.AppendLine(string.Format("result = FixSimplify.FixGroup(group)"));            
                
            }
            else
            {
                sb.AppendLine(string.Format("result = {0}.FindAndFix()", "FixSimplify"));
                
            }
            return sb.ToString();
        }
        #endregion
    }


    /// <summary>
    /// Records a fix of specific small curves from a selection built in GeneratePreScript.
    /// </summary>
    public class FixSmallCurvesScriptGenerator : ScriptGenerator<FixSmallCurvesCommandInitializer>
    {
        private string _selectionString;

        public override string GenerateScript(FixSmallCurvesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            return string.Format("result = FixSmallCurves.FixSpecific({0})", _selectionString);
        }

        public override void GeneratePreScript(FixSmallCurvesCommandInitializer initializer)
        {
            if (initializer.TypedEvals != null)
            {
                // The cast selects the IEvaluation overload of GenerateSelection.
                _selectionString = ScriptingHelper.GenerateSelection((IEnumerable<IEvaluation>)initializer.TypedEvals);
            }
        }
    }

    public class FixAllSmallCurvesScriptGenerator: ScriptGenerator<FixAllSmallCurvesCommandInitializer>
    {
        private ICollection<string> _curves;

        public override void GeneratePreScript(FixAllSmallCurvesCommandInitializer initializer)
        {
            // Each group of curves becomes one selection string, which GenerateScript later either
            // excludes from the problem areas or adds to a group.
            _curves = initializer.Curves.Select(p => ScriptingHelper.GenerateSelection((IEnumerable<IEvaluation>)p)).ToList();
        }

        public override string GenerateScript(FixAllSmallCurvesCommandInitializer initializer)
        {
            if ((Session.Current.ScriptingContext == null) || (!Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            // Option lines go into their own buffer first, so the options constructor is written
            // only when at least one line exists, and it comes before those lines.
            StringBuilder commandOptionsCode = new StringBuilder();

            // MaxCurveLength is compared with the default edge length through
            // Accuracy.EqualLengths. When they match and recording is not verbose, the buffer
            // stays empty.
            if (!Accuracy.EqualLengths(initializer.MaxCurveLength, FixShortEdgesOptions.DefaultMaxEdgeLength) ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                commandOptionsCode.AppendLine(string.Format("options.MaxCurveLength = {0}",
                    ScriptingHelper.GenerateCodeForLength(initializer.MaxCurveLength)));
            }

            // optionsDone records whether the options variable exists, so each call below passes
            // it only in that case.
            bool optionsDone = false;
            if (!string.IsNullOrEmpty(commandOptionsCode.ToString()))
            {
                sb.AppendLine("options = FixSmallCurvesOptions()");
                sb.Append(commandOptionsCode);
                optionsDone = true;
            }

            // Example: no verbose recording, the default MaxCurveLength and no curves give one
            // line, result = FixSmallCurves.FindAndFix(). With a changed length and curves not
            // from selection, options are set and passed to the FixSmallCurves constructor before
            // the exclusions.
            if (!initializer.FromSelection && this._curves != null && this._curves.Count > 0)
            {
                sb.AppendLine(string.Format("command = FixSmallCurves({0})", (optionsDone ? "options" : string.Empty)));
                sb.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string s in this._curves)
                {
                    sb.AppendLine(string.Format("command.ExcludeProblemArea({0})", s));
                }

                sb.AppendLine(string.Format("result = command.Fix()"));
            }
            else if (initializer.FromSelection && this._curves != null && this._curves.Count > 0)
            {
                sb.AppendLine("group = List[ISelection]()");

                foreach (string s in this._curves)
                {
                    sb.AppendLine(string.Format("group.Add({0})", s));
                }

                sb.AppendLine(!optionsDone
                    ? string.Format("result = FixSmallCurves.FixGroup(group)")
                    : string.Format("result = FixSmallCurves.FixGroup(group, options)"));
            }
            else
            {
                sb.AppendLine(string.Format("result = FixSmallCurves.FindAndFix({0})",
                    (optionsDone ? "options" : string.Empty)));
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// ScriptGenerator for CreateWorkpieceCommand
    /// </summary>
    public class CreateWorkpieceScriptGenerator : ScriptGenerator<CreateWorkpieceCommandInitializer>
    {
        /// <summary>
        /// There is nothing to prepare; the whole script is built in GenerateScript from the
        /// initializer.
        /// </summary>
        public override void GeneratePreScript(CreateWorkpieceCommandInitializer initializer) { }

        public override string GenerateScript(CreateWorkpieceCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            IScriptObject commandInfo = initializer.CommandInfo;

            sb.AppendLine("options = WorkpieceOptions()");
            // The workpiece type is written in its string form after the WorkpieceType prefix.
            sb.AppendLine(string.Format("options.WorkpieceType = WorkpieceType.{0}", initializer.Workpiece.Type));
            // Each cushion type is tried in turn with as and written with its own constructor; a
            // cushion of none of these types writes no WorkpieceCushion line. A box takes low and
            // high values on X, Y and Z, a cylinder takes the axis range and the radius, and a
            // sphere takes only the radius.
            BoxWorkpieceCushion boxCushion = initializer.Workpiece.Cushion as BoxWorkpieceCushion;
            if (boxCushion != null)
            {
                sb.AppendLine(string.Format(
                    "options.WorkpieceCushion = BoxWorkpieceCushion({0},{1},{2},{3},{4},{5})",
                    ScriptingHelper.GenerateCodeForLength(boxCushion.X.Low),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.X.High),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Y.Low),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Y.High),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Z.Low),
                    ScriptingHelper.GenerateCodeForLength(boxCushion.Z.High)));
            }
            CylinderWorkpieceCushion cylCushion = initializer.Workpiece.Cushion as CylinderWorkpieceCushion;
            if (cylCushion != null)
            {
                sb.AppendLine(string.Format(
                    "options.WorkpieceCushion = CylinderWorkpieceCushion({0},{1},{2})",
                    ScriptingHelper.GenerateCodeForLength(cylCushion.Axis.Low),
                    ScriptingHelper.GenerateCodeForLength(cylCushion.Axis.High),
                    ScriptingHelper.GenerateCodeForLength(cylCushion.Radius)));
            }
            SphereWorkpieceCushion sphereCushion = initializer.Workpiece.Cushion as SphereWorkpieceCushion;
            if (sphereCushion != null)
            {
                sb.AppendLine(string.Format(
                    "options.WorkpieceCushion = SphereWorkpieceCushion({0})",
                    ScriptingHelper.GenerateCodeForLength(sphereCushion.Radius)));
            }
            // The frame is written when recording is verbose or the frame is not Frame.World.
            // Inside, a null frame is written as Frame.World, so the helper is given only a frame
            // that exists.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Workpiece.Frame != OblaLio.Geometry.Frame.World)
            {
                if(initializer.Workpiece.Frame == null)
                    sb.AppendLine(string.Format("options.Frame = Frame.World"));
                else
                    sb.AppendLine(string.Format("options.Frame = {0}",
                        ScriptingHelper.GenerateCodeForParameter(initializer.Workpiece.Frame, (string)null)));
            }
            // The cushion proportion is compared with 0.05 through Accuracy.EqualDoubles, and it
            // is written as a percent only when it differs or recording is verbose.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualDoubles(initializer.Cushion, 0.05))
            {
                sb.AppendLine(string.Format("options.CushionProportion = {0}",
                    ScriptingHelper.GenerateCodeForPercent(initializer.Cushion)));
            }
            OblaLio.Collections.Set<ISelectionPoint> list =
                new OblaLio.Collections.Set<ISelectionPoint>();
            // Body and face selection points are gathered into one collection, with each source
            // skipped when null, so a single selection covers both.
            if (initializer.NomBodiesSelPoints != null)
            {
                list.AddRange(initializer.NomBodiesSelPoints);
            }
            if (initializer.NomFacesSelPoints != null)
            {
                list.AddRange(initializer.NomFacesSelPoints);
            }
            sb.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(list.ToList(), null, false, false)));
            // The command name, when there is one, follows options with its own comma.
            sb.AppendFormat("result = Workpiece.Create(selection, options{0}) \n",
                commandInfo != null ? string.Format(", {0}", commandInfo.Name) : string.Empty);
            return sb.ToString();
        }
    }

    /// <summary>
    /// ScriptGenerator for DetachFaceCommand
    /// </summary>
    public class DetachFacesScriptGenerator : ScriptGenerator<DetachFacesCommandInitializer>
    {
        /// <summary>
        /// Holds the whole assignment line for either selBodies or selFaces, or null when neither
        /// had any entries.
        /// </summary>
        string _selectionString;

        public override void GeneratePreScript(DetachFacesCommandInitializer initializer)
        {
            // The field is reset first, so a command with no bodies and no faces leaves it null
            // and GenerateScript writes nothing.
            _selectionString = null;

            // Bodies take priority: when both bodies and faces are present, only the body
            // selection is kept.
            if ((initializer.NomBodies?.Count ?? 0) > 0)
            {
                _selectionString = "selBodies = " + ScriptingHelper.GenerateSelection(initializer.NomBodies);
                return;
            }

            if ((initializer.NomFaces?.Count ?? 0) > 0)
            {
                _selectionString = "selFaces = " + ScriptingHelper.GenerateSelection(initializer.NomFaces);
            }
        }

        public override string GenerateScript(DetachFacesCommandInitializer initializer)
        {
            if (string.IsNullOrEmpty(_selectionString))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(_selectionString);

            // The same body count test as in GeneratePreScript picks the variable, so the call
            // names the variable that was actually assigned. This requires the initializer's
            // bodies to be unchanged between the two calls.
            if ((initializer.NomBodies?.Count ?? 0) > 0)
            {
                sb.AppendLine("result = DetachFaces.Execute(selBodies)");
            }
            else
            {
                sb.AppendLine("result = DetachFaces.Execute(selFaces)");
            }

            return sb.ToString();
        }
    }
}
