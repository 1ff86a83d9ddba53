/*
 * Finds faces on the selected bodies that are smaller than an area limit or narrower than a width
 * limit, and repairs them through the application's batch small-face command. Each face found
 * becomes its own problem area. Callers may exclude problem areas or include extra ones before
 * fixing. Fix then gathers the non-excluded faces into two kinds of fix command and runs them all
 * through one initializer. FindProblemAreas must run before Fix, because Fix only works on problem
 * areas that already exist.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.ProblemAreas;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class FixSmallFaces : FixCommand
    {
        /// <summary>
        /// Holds the area and width limits. The constructors never leave this null, so the rest of
        /// the class reads it without checks.
        /// </summary>
        private readonly FixSmallFacesOptions _options;

        /// <summary>
        /// The base class gets the options exactly as passed, possibly null, while the field falls
        /// back to default options.
        /// </summary>
        public FixSmallFaces(ISelection selectObject, FixSmallFacesOptions opts = default(FixSmallFacesOptions))
            : base(selectObject, opts)
        {
            _options = opts ?? new FixSmallFacesOptions();
        }

        /// <summary>
        /// Passes a null selection to the base class, so the set of bodies in BodyList depends on
        /// how the base class handles that case.
        /// </summary>
        public FixSmallFaces(FixSmallFacesOptions opts = default(FixSmallFacesOptions))
            : base(null)
        {
            _options = opts ?? new FixSmallFacesOptions();
        }

        #region Public static methods

        public static CommandResult FindAndFix(ISelection selectObject, FixSmallFacesOptions opts, ICommandInfo commandInfo = null)
        {
            if (opts == null)
            {
                opts = new FixSmallFacesOptions();
            }
            // The steps must run in this order: find first, then fix. Fix acts only on the problem
            // areas that FindProblemAreas has filled in.
            var fixer = new FixSmallFaces(selectObject, opts);
            fixer.FindProblemAreas();
            return fixer.Fix(commandInfo);
        }

        public static CommandResult FindAndFix(ISelection selectObject, ICommandInfo commandInfo = null)
        {
           return FindAndFix(selectObject, new FixSmallFacesOptions(), commandInfo);
        }

        public static CommandResult FindAndFix(FixSmallFacesOptions opts, ICommandInfo commandInfo = null)
        {
            if (opts == null)
            {
                opts = new FixSmallFacesOptions();
            }

            var fixer = new FixSmallFaces(opts);
            fixer.FindProblemAreas();
            return fixer.Fix(null);
        }

        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix(new FixSmallFacesOptions(), commandInfo);
        }

        #endregion Public static methods



        #region Public instance methods

        /// <summary>
        /// Each limit that is set runs its own search, and each hit is appended as a one-face
        /// problem area. A face caught by both the area search and the width search is added twice.
        /// If both limits are null, nothing is added.
        /// </summary>
        public override IList<ProblemArea> FindProblemAreas()
        {
            if (BodyList.Any())
            {
                if (_options.Area != null)
                {
                    foreach (INominalBody body in BodyList)
                    {
                        foreach (INominalFace face in FindFixHelper.FindSmallFaces(body, _options.Area.Value))
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject> { DocObjectHelper.CreateWrapper(face) }));
                    }
                }
                // The width search runs independently of the area search, and its results are
                // appended after the area results.
                if (_options.Width != null)
                {
                    foreach (INominalBody body in BodyList)
                    {
                        foreach (INominalFace face in FindFixHelper.FindSliverFacesUsingAcisDetect(body, _options.Width.Value))
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject> { DocObjectHelper.CreateWrapper(face) }));
                    }
                }
            }
            return ProblemAreas;
        }

        /// <summary>
        /// Run fix all command
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// </summary>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            // Holds only real faces taken from included problem areas. Wrapped objects that do not
            // unwrap to a face are dropped here.
            var facesToFix = new List<INominalFace>();
            var fixCommands = new List<OblaLio.Commands.IFixCommand>();

            foreach (ProblemArea problem in problemAreas)
            {
                if (!problem.Excluded)
                {
                    foreach (var eval in DocObjectGeneral.Unwrap("objs", problem.DocObjects))
                    {
                        var face = eval as INominalFace;
                        if (face != null)
                            facesToFix.Add(face);
                    }
                }
            }

            // Connected faces are grouped so that each touching cluster gets a single short-edge
            // command instead of one command per face.
            var faceGroups = ConnectivityHelper.GetConnectedFaceGroups(facesToFix);


            foreach (var faceGroup in faceGroups)
            {
                // The tolerance is the area limit when it is set, otherwise the width limit. For
                // example, with area null and width 0.002 the tolerance is 0.002. With both null
                // it falls back to 0.
                fixCommands.Add(new FixShortEdgesCommand(InteractionWindow.ActiveWindow,
                    faceGroup.Select(e => new SelectionPoint(e)).ToList(), _options.Area ?? _options.Width.GetValueOrDefault()));
            }


            // Each included problem area also gets its own small-face command, which receives both
            // limits unchanged.
            foreach (ProblemArea problem in this.ProblemAreas)
            {
                if (!problem.Excluded)
                {
                    var faces = problem.DocObjects
                        .Select(face => face.RemoveWrapper() as INominalFace).ToList();
                    fixCommands.Add(new FixSmallFacesCommand(InteractionWindow.ActiveWindow,
                        faces.Select(e => new SelectionPoint(e)).ToList(), _options.Area, _options.Width));
                }
            }

            // The initializer is built with the same limits, and SetCommand hands it the whole
            // list, so every fix command runs within one execution.
            FixAllSmallFacesCommandInitializer _mInitializer =
                new FixAllSmallFacesCommandInitializer(InteractionWindow.ActiveWindow, null,
                    _options.Area, _options.Width, false, false, null);
            _mInitializer.SetCommand(fixCommands);

            // The boolean returned by Execute becomes the success flag of the result.
            return new CommandResult(_mInitializer.Execute());
        }

        /// <summary>
        /// Fix the small faces.
        /// </summary>
        /// <param name="specifics">Selection containing the small faces to fix.</param>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of the command.</returns>
        public static CommandResult FixSpecific(ISelection specifics, ICommandInfo commandInfo = null)
        {

            // Passes null for both limits, so the selection is fixed directly without any search
            // or thresholds from this class.
            var fixCommand = new FixSmallFacesCommandInitializer(InteractionWindow.ActiveWindow,
                SelectionMethods.GetEvaluations(specifics).Select(eval => new SelectionPoint(eval)).ToList(), null, null,
                commandInfo);

            return new CommandResult(fixCommand.Execute());
        }


        /// <summary>
        /// Fix a group of selections as faces. Will not find any problem areas first before fixing.
        /// </summary>
        /// <param name="group">Selections to fix.</param>
        /// <param name="options">Small face fix options.</param>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of the command.</returns>
        public static CommandResult FixGroup(ICollection<ISelection> group, FixSmallFacesOptions options,
            ICommandInfo commandInfo = null)
        {
            //Find nothing, directly fix
            var runner = new FixSmallFaces(options);
            // Runs the normal search and then excludes everything it found. Only the selections
            // added below reach Fix.
            foreach (var problemArea in runner.FindProblemAreas())
            {
                problemArea.Excluded = true;
            }
            foreach (var selection in group)
            {
                // Each selection in the group becomes an included problem area.
                runner.IncludeProblemArea(selection);
            }
            return runner.Fix(commandInfo);
        }

        /// <summary>
        /// Fix a group of selections as faces. Will not find any problem areas first before fixing.
        /// </summary>
        /// <param name="group">Selections to fix.</param>
        /// <param name="commandInfo">{C717D5EC-B0D2-4DDE-910A-E8E5139F00B7}</param>
        /// <returns>Result of the command.</returns>
        public static CommandResult FixGroup(ICollection<ISelection> group, ICommandInfo commandInfo = null)
        {
            // Null options are replaced with default options by the constructor.
            return FixGroup(group, null, commandInfo);
        }

        #endregion Public instance methods

    }
}
