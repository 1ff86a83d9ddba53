using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Finds and fixes missing shared topology between bodies, beams and curves using Force Share
    /// </summary>
    public class ForceShare : FixCommand
    {
        private readonly CommandOptions.ForceShareOptions _opts;
        private readonly ICollection<OblaLio.Sketch.ISketchCurve> _curves;

        private ForceShare() : base(null) { }


        /// <summary>
        /// Fixes the Share Topology for body
        /// </summary>
        /// <param name="selection">Body selection</param>
        /// <param name="opts">Options</param>
        /// <param name="commandInfo">Tracks the recording of any scripts. Recommend using the static constructor RecordingOptions.FromCommandInfo(this). To record a script, simply set this value to null.</param>
        /// <returns></returns>
        /// <example><para>FixSpecific(selection, opts, commandInfo)</para></example>
        [SelectionValidationAttribute2("ForceShare", "selection", SelectionType.All, 0, ValidationComparer.GreaterThan, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static CommandResults.CommandResult FixSpecific(
            Selection.ISelection selection,
            CommandOptions.ForceShareOptions opts,
            OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            const bool result = false;
            // Only runs with two or more evaluations, since sharing needs at least two pieces. A
            // null selection, or one with zero or one item, returns a false result and runs no
            // command.
            if (selection != null && Selection.SelectionMethods.GetEvaluations(selection).Count > 1)
            {
                List<IEvaluation> list = new List<IEvaluation>();
                foreach (IEvaluation eval in Selection.SelectionMethods.GetEvaluations(selection))
                {
                    // A sketch curve is replaced by the beam built on it, so the command works on
                    // beams rather than raw segments. A curve with no beam is dropped from the
                    // list.
                    if (eval is OblaLio.Sketch.ISketchCurve curve)
                    {
                        var beam = BeamReferenceHelper.GetBeamForSegment(curve);
                        if (beam != null)
                        {
                            list.Add(beam);
                        }
                    }
                    else
                    {
                        list.Add(eval);
                    }
                }

                // The tolerance comes from the caller's options, so the result depends on the
                // value the script passes in.
                var initializer = new OblaLio.Commands.AdvancedForceShareTopologyCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                    list.Select(eval => new OblaLio.UserInterface.SelectionPoint(eval)).ToList(),
                    opts.Tolerance,
                    commandInfo);
                return new CommandResults.CommandResult(initializer.Execute());
            }

            return new CommandResults.CommandResult(result);
        }


        /// <summary>
        /// Fixes the Share Topology for body
        /// </summary>
        /// <param name="selection">Body selection</param>
        /// <param name="commandInfo">Tracks the recording of any scripts. Recommend using the static constructor RecordingOptions.FromCommandInfo(this). To record a script, simply set this value to null.</param>
        /// <returns><see cref="CommandResults.CommandResult"/></returns>
        /// <example><para>FixSpecific(selection, commandInfo)</para></example>
        [SelectionValidationAttribute2("ForceShare", "selection", SelectionType.All, 0, ValidationComparer.GreaterThan, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResults.CommandResult FixSpecific(Selection.ISelection selection, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            // GetOptions validates the selection first. It then supplies the tolerance, which is
            // always the fit tolerance in this overload.
            var opts = GetOptions(selection, out var docObjects);
            const bool result = false;
            // Same rule as the overload that takes options: fewer than two evaluations gives a
            // false result and does nothing.
            if (selection != null && Selection.SelectionMethods.GetEvaluations(selection).Count > 1)
            {
                List<IEvaluation> list = new List<IEvaluation>();
                foreach (IEvaluation eval in Selection.SelectionMethods.GetEvaluations(selection))
                {
                    // Curves become their beams, and curves without a beam are skipped, as in the
                    // overload that takes options.
                    if (eval is OblaLio.Sketch.ISketchCurve curve)
                    {
                        var beam = BeamReferenceHelper.GetBeamForSegment(curve);
                        if (beam != null)
                        {
                            list.Add(beam);
                        }
                    }
                    else
                    {
                        list.Add(eval);
                    }
                }

                var initializer = new OblaLio.Commands.AdvancedForceShareTopologyCommandInitializer(
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                    list.Select(eval => new OblaLio.UserInterface.SelectionPoint(eval)).ToList(),
                    opts.Tolerance,
                    commandInfo);
                return new CommandResults.CommandResult(initializer.Execute());
            }

            return new CommandResults.CommandResult(result);
        }


        /// <summary>
        /// Fixes the Force Share with default ForceShareOptions.
        /// </summary>
        /// <param name="commandInfo">Tracks the recording of any scripts. Recommend using the static constructor RecordingOptions.FromCommandInfo(this). To record a script, simply set this value to null.</param>
        /// <returns></returns>
        /// <example><para>FindAndFix(commandInfo)</para></example>
        public static CommandResults.CommandResult FindAndFix(
            OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            return FindAndFix(new CommandOptions.ForceShareOptions(), commandInfo);
        }

        /// <summary>
        /// Find problem areas for ForceShare across the specified bodies
        /// </summary>
        private static ICollection<ProblemAreas.ProblemArea> FindProblemAreasIUO(ICollection<INominalBody> nomBodies, double tol, out bool interrupted)
        {
            List<ProblemAreas.ProblemArea> list = new List<ProblemAreas.ProblemArea>();
            var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            OblaLio.IPart rootPart = window.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart;

            // Exclude the nominals whose instances are also under root,
            // Because the Advanced ForceShare can do it
            var nBodies = new HashSet<INominalBody>();
            CollectionHelper.AddRange(nBodies, nomBodies);
            var instanceNBodies = OblaLio.Commands.ShareTopologyHelper.GetInstancedBodies(window, rootPart);
            nBodies.ExceptWith(instanceNBodies);

            // Cleared before the search because FindMissedContactAreas reads and updates it by
            // reference. After the call it tells whether the search was interrupted.
            interrupted = false;
            // AddUnique stops an area that is found twice from being added twice. The "as" cast
            // yields null for any area that is not a ProblemArea.
            CollectionHelper.AddUnique(list,
                OblaLio.Commands.ShareTopologyHelper.FindMissedContactAreas(
                    rootPart,
                    nBodies,
                    new ForceShareProblemAreaFactory(),
                    tol,
                    false,
                    ref interrupted).Select(area => area as ProblemAreas.ProblemArea));

            return list;
        }

        /// <summary>
        /// Fixes the Force Share for a given ForceShareOptions parameter.
        /// </summary>
        /// <param name="opts">ForceShareOption</param>
        /// <param name="commandInfo">Tracks the recording of any scripts. Recommend using the static constructor RecordingOptions.FromCommandInfo(this). To record a script, simply set this value to null.</param>
        /// <returns></returns>
        /// <example><para>FindAndFix(opts, commandInfo)</para></example>
        [LocalizedParameter("opts", "ScriptOptions", null)]
        public static CommandResults.CommandResult FindAndFix(
            CommandOptions.ForceShareOptions opts,
            OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            // A null options argument falls back to the default options, so the tolerance read
            // below is always available.
            opts ??= new CommandOptions.ForceShareOptions();
            // The bodies to search are taken from the BodyList of a new command built only from
            // the options. No selection is involved.
            var bodylist = new ForceShare(opts).BodyList;
            bool interrupted;
            var areas = FindProblemAreasIUO(bodylist, opts.Tolerance, out interrupted);

            var commands = new List<OblaLio.Commands.ICommand>();
            // Every area found is passed to one advanced command. No exclusion step happens here,
            // unlike in Fix.
            var command = OblaLio.Commands.AdvancedForceShareTopologyCommand.Create(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                areas.Cast<OblaLio.Commands.ICoincidentProblemArea>().ToList(),
                null,
                opts.Tolerance,
                false);
            commands.Add(command);

            return FixSpecificCommands(commands, commandInfo);
        }

        /// <summary>
        /// Fixes the ForceShare.
        /// </summary>
        /// <param name="selectObject">The select object.</param>
        /// <param name="opts"><see cref="CommandOptions.ForceShareOptions"/>.</param>
        public ForceShare(Selection.ISelection selectObject, CommandOptions.ForceShareOptions opts = null) : base(null)
        {
            var result = Selection.SelectionMethods.GetEvaluations(selectObject).OfType<INominalBody>().ToList();
            result.Sort((a, b) => BodyList.IndexOf(a).CompareTo(BodyList.IndexOf(b)));
            BodyList = new List<INominalBody>(result);
            {
                // Curves are read from the script selection items and unwrapped to sketch curves.
                // This needs selectObject to be an IScriptSelection, or the cast throws.
                _curves = ((global::OblaLio.Api.V23.Unsupported.IScriptSelection)selectObject).Items.OfType<IDesignCurve>().Select(d => DesignCurveGeneral.Unwrap("curve", d)).ToList<OblaLio.Sketch.ISketchCurve>();
                // A null options argument falls back to the defaults, so Fix and FindProblemAreas
                // can always read the tolerance.
                _opts = opts ?? new CommandOptions.ForceShareOptions();
            }
        }

        /// <summary>
        /// Constructor for the ForceShare command
        /// </summary>
        /// <param name="opts"><see cref="CommandOptions.ForceShareOptions"/></param>
        public ForceShare(CommandOptions.ForceShareOptions opts = null) : base(null)
        {
            _opts = opts ?? new CommandOptions.ForceShareOptions();
        }

        /// <summary>
        /// Fixes the ForceShare.
        /// </summary>
        /// <param name="commandInfo">Tracks the recording of any scripts. Recommend using the static constructor RecordingOptions.FromCommandInfo(this). To record a script, simply set this value to null.</param>
        /// <returns>CommandResults.CommandResult</returns>
        public override CommandResults.CommandResult Fix(OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            List<OblaLio.Commands.ICommand> list = new List<OblaLio.Commands.ICommand>();

            var unexcludedProblemAreas = new List<ProblemAreas.ProblemArea>();
            // Only areas not marked Excluded are passed on. ExcludeProblemArea must run before Fix
            // for an exclusion to take effect.
            foreach (ProblemAreas.ProblemArea problemArea in ProblemAreas)
            {
                if (!problemArea.Excluded)
                {
                    unexcludedProblemAreas.Add(problemArea);
                }
            }

            var command = new OblaLio.Commands.AdvancedForceShareTopologyCommand(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                unexcludedProblemAreas.Cast<OblaLio.Commands.ICoincidentProblemArea>().ToList(),
                _opts.Tolerance);
            list.Add(command);
            if (unexcludedProblemAreas.Count == 0)
                return new CommandResults.CommandResult(false);
            return FixSpecificCommands(list, commandInfo);
        }

        /// <summary>
        /// Finds the problem areas.
        /// </summary>
        /// <returns>IList&lt;ProblemAreas.ProblemArea&gt;</returns>
        public override IList<ProblemAreas.ProblemArea> FindProblemAreas()
        {
            new ScriptInterruptHandle();
            // Cleared first so that calling this again replaces the earlier results instead of
            // adding to them.
            ProblemAreas.Clear();

            var bodylist = BodyList;
            bool interrupted;
            // The interrupted flag is read but not passed to the caller. An interrupted search
            // still returns the areas found so far.
            var areas = FindProblemAreasIUO(bodylist, _opts.Tolerance, out interrupted);
            foreach (var area in areas)
            {
                ProblemAreas.Add(area);
            }

            return ProblemAreas;
        }

        /// <summary>
        /// Get options of Force Share.
        /// </summary>
        /// <param name="selection">The input selection that may be two bodyes or have a body.</param>
        /// <param name="docObjects"></param>
        /// <returns></returns>
        [SelectionValidationAttribute2("ForceShare", "selection", SelectionType.All, 0, ValidationComparer.GreaterThan, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("docObjects", "ScriptDocObjects", null)]
        private static CommandOptions.ForceShareOptions GetOptions(Selection.ISelection selection, out ICollection<IDocObject> docObjects)
        {
            // The rules are read by reflection from the SelectionValidationAttribute2 on this
            // method. That attribute must stay on GetOptions, or no rules are applied.
            var evaluations = SelectionValidation.SelectionValid(
                System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(
                    OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(),
                selection,
                "selection");

            List<OblaLio.Geometry.Box> boxes = new List<OblaLio.Geometry.Box>();

            HashSet<INominalBody> adds = new HashSet<INominalBody>();
            HashSet<OblaLio.Sketch.ISketchCurve> curves = new HashSet<OblaLio.Sketch.ISketchCurve>();
            foreach (var eval in evaluations)
            {
                // A nominal body is kept as it is. Any other evaluation is checked for each of the
                // cases below, so one item can match more than one case.
                if (eval is INominalBody body)
                {
                    adds.Add(body);
                }
                else
                {
                    // Get the nominal body whose occurrence is eval
                    if (eval.Parent is INominalBody nBody)
                    {
                        adds.Add(nBody);
                    }

                    // Check whether current selected eval is curve
                    if (eval is OblaLio.Sketch.ISketchCurve curve)
                    {
                        curves.Add(curve);
                    }

                    if (eval is OblaLio.Geometry.IBounded bound)
                    {
                        OblaLio.Geometry.Matrix mat = OblaLio.Geometry.Matrix.Identity;
                        // Occurrences are measured through TransformFromMaster so their boxes are
                        // in occurrence space. All other items use the identity matrix.
                        if (eval is ITransformOcc tOcc)
                        {
                            mat = tOcc.TransformFromMaster;
                        }
                        OblaLio.Geometry.Box box = bound.GetBoundingBox(mat);
                        boxes.Add(box);
                    }
                }
            }

            var opts = new CommandOptions.ForceShareOptions();
            // The tolerance is always the fit tolerance, whatever the selection holds.
            opts.Tolerance = OblaLio.Geometry.Accuracy.FitTolerance;
            // The sets remove repeated bodies and curves. Union then removes any doc object that
            // appears in both groups.
            docObjects = adds.Select(DocObjectGeneral.Wrap).Union(curves.Select(DocObjectGeneral.Wrap)).ToList();
            return opts;
        }

        /// <summary>
        /// Fix all the specific commands.
        /// </summary>
        /// <param name="commands">The commands collection.</param>
        /// <param name="commandInfo">Tracks the recording of any scripts. Recommend using the static constructor RecordingOptions.FromCommandInfo(this). To record a script, simply set this value to null.</param>
        /// <returns></returns>
        [LocalizedParameter("commands", "ScriptCommands", null)]
        private static CommandResults.CommandResult FixSpecificCommands(ICollection<OblaLio.Commands.ICommand> commands, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            // All commands run through one initializer, so they execute together and are recorded
            // through the one commandInfo.
            OblaLio.Commands.FixAllForceShareTopologyCommandInitializer initializer = new OblaLio.Commands.FixAllForceShareTopologyCommandInitializer(commandInfo);
            initializer.SetCommand(commands.OfType<OblaLio.Commands.ICommand>().ToList());
            return new CommandResults.CommandResult(initializer.Execute());
        }

        /// <summary>
        /// Exclude the selected problem areas for ForceShare,
        /// When you call this method followed by Fix, it will not work on the excluded problem areas.
        /// </summary>
        /// <param name="selectObject">Faces, edges or curves</param>
        public override void ExcludeProblemArea(Selection.ISelection selectObject)
        {
            var faces = Selection.SelectionMethods.GetEvaluations(selectObject).OfType<INominalFace>().ToList();
            var edges = Selection.SelectionMethods.GetEvaluations(selectObject).OfType<INominalEdge>().ToList();
            var curves = Selection.SelectionMethods.GetEvaluations(selectObject).OfType<OblaLio.Sketch.ISketchCurve>().ToList();

            foreach (ProblemAreas.ProblemArea area in problemAreas)
            {
                ICollection<IEvaluation> targEvals = ((OblaLio.Commands.ICoincidentProblemArea)area).Evals;
                bool result = true;
                // The rule for each kind of item: an area is excluded only if every selected face
                // is among its evaluations. Edges and curves follow the same rule. A kind with
                // nothing selected does not count, so a selection with no faces, edges or curves
                // excludes every area.
                if (faces.Any() && !faces.All(e => targEvals.Contains(e)))
                {
                    result = false;
                }
                if (edges.Any() && !edges.All(e => targEvals.Contains(e)))
                {
                    result = false;
                }
                if (curves.Any() && !curves.All(e => targEvals.Contains(e)))
                {
                    result = false;
                }

                if (result)
                {
                    // Exclusion is only ever set here, never cleared, so repeated calls add to the
                    // excluded set.
                    area.Excluded = true;
                }
            }
        }

        #region CoincidentContactProblemArea
        /// <summary>
        /// A problem area that holds the contacting evaluations and the tolerance they were found
        /// with. Merging and updating do nothing here, so the area stays as it was created.
        /// </summary>
        private class CoincidentContactProblemArea : ProblemAreas.ProblemArea, OblaLio.Commands.ICoincidentProblemArea
        {
            internal CoincidentContactProblemArea(ICollection<IEvaluation> evals, double imprintTolerance)
               : base(DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
            {
                Tol = imprintTolerance;
                Evals = evals;
            }

            public ICollection<IEvaluation> Evals
            {
                get;
            }

            public ICollection<OblaLio.Geometry.ITrimmedCurve> TrimmedCurves
            {
                get;
            }

            public bool ConnectivityPreviewByColor
            {
                get;
                set;
            }

            public ICollection<INominalBody> Bodies
            {
                get
                {
                    return null;
                }
            }

            public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<OblaLio.IBeam> otherBeams)
            {
            }


            public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
            {
            }

            public ICollection<OblaLio.IBeam> Beams
            {
                get
                {
                    return null;
                }
            }

            public double Tol
            {
                get;
            }

            public bool IsFixed
            {
                get; set;
            }

            public bool IsExcluded
            {
                get; set;
            }

            public bool Selected
            {
                get; set;
            }

            public bool IsInformational
            {
                get
                {
                    return false;
                }
            }
        }
        #endregion


        /// <summary>
        /// Passed to FindMissedContactAreas so that every contact found becomes a
        /// CoincidentContactProblemArea. FindAndFix and Fix rely on this when they cast the areas
        /// to ICoincidentProblemArea.
        /// </summary>
        internal class ForceShareProblemAreaFactory : OblaLio.Commands.ISTContactProblemAreaFactory
        {
            public OblaLio.Commands.ICoincidentProblemArea CreateCoincidentContactProblemArea(ICollection<IEvaluation> contacts, double tolerance)
            {
                return new CoincidentContactProblemArea(contacts, tolerance);
            }
        }
    }
}
