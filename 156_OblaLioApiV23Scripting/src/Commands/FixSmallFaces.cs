using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// The FixSmallFaces command.
    /// </summary>
    public class FixSmallFaces : FixCommand
    {
        #region Fields

        readonly CommandOptions.FixSmallFacesOptions _options;

        #endregion
        #region Constructors

        /// <summary>
        /// The constructor for FixSmallFaces.
        /// </summary>
        /// <param name="selectObject">The selection used to fix small planar faces.</param>
        /// <param name="opts">The options for determined if planar faces should be fixed.</param>
        public FixSmallFaces(ISelection selectObject, CommandOptions.FixSmallFacesOptions opts = null)
            : base(selectObject, opts)
        {
            // The options are also passed to the base class. _options is never null after
            // construction.
            _options = opts ?? new CommandOptions.FixSmallFacesOptions();
        }

        /// <summary>
        /// The constructor for FixSmallFaces.
        /// </summary>
        /// <param name="opts">The options for determined if planar faces should be fixed.</param>
        public FixSmallFaces(CommandOptions.FixSmallFacesOptions opts = null)
            : base(null)
        {
            _options = opts ?? new CommandOptions.FixSmallFacesOptions();
        }

        #endregion Constructor


        #region Public Methods

        /// <summary>
        /// Find and fix small planar faces.
        /// </summary>
        /// <param name="selectObject">Select object to fix small planar faces.</param>
        /// <param name="opts">Options for finding small planar faces.</param>
        /// <param name="commandInfo"></param>
        /// <returns>The detailed results from the fix command.</returns>
        [SelectionValidationAttribute2("FixSmallFaces", "selectObject", SelectionType.AllTypes, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError"),
        LocalizedParameter("opts", "ScriptOpts")]
        public static CommandResult FindAndFix(ISelection selectObject,
                                               FixSmallFacesOptions opts, ICommandInfo commandInfo = null)
        {
            // The constructor also defaults null options. Defaulting here as well makes sure the
            // same instance reaches it.
            opts = opts ?? new CommandOptions.FixSmallFacesOptions();
            FixSmallFaces sCmd = new FixSmallFaces(selectObject, opts);
            sCmd.FindProblemAreas();
            return sCmd.Fix(commandInfo);
        }

        /// <summary>
        /// Find and fix small planar faces.
        /// </summary>
        /// <param name="selectObject">Select object to fix small planar faces.</param>
        /// <param name="commandInfo"></param>
        /// <returns>The detailed results from the fix command.</returns>
        [SelectionValidationAttribute2("FixSmallFaces", "selectObject", SelectionType.AllTypes, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult FindAndFix(ISelection selectObject, ICommandInfo commandInfo = null)
        {
            return FindAndFix(selectObject, new FixSmallFacesOptions(), commandInfo);
        }

        /// <summary>
        /// Find and fix small planar faces in all visible bodies. If options are not provided, default options are used.
        /// </summary>
        /// <param name="opts">Options for finding small planar faces.</param>
        /// <param name="commandInfo"></param>
        /// <returns>The detailed results from the fix command.</returns>
        [LocalizedParameter("opts", "ScriptOpts")]
        public static CommandResult FindAndFix(CommandOptions.FixSmallFacesOptions opts, ICommandInfo commandInfo = null)
        {
            opts = opts ?? new CommandOptions.FixSmallFacesOptions();
            FixSmallFaces sCmd = new FixSmallFaces(opts);
            sCmd.FindProblemAreas();
            // commandInfo is passed on here, as in the selection overload.
            return sCmd.Fix(commandInfo);
        }

        /// <summary>
        /// Find and fix small planar faces in all visible bodies. This overload will use the default options.
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <returns>The detailed results from the fix command.</returns>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix(new FixSmallFacesOptions(), commandInfo);
        }
        #endregion Public Methods

        /// <summary>
        /// Find all small planar faces.
        /// </summary>
        /// <returns>A list of problem areas.</returns>
        public override IList<ProblemArea> FindProblemAreas()
        {
            if (BodyList.Any())
            {
                // The search for no-display faces runs only when Area is set. With only Width set,
                // such faces are never found.
                if (_options.Area.HasValue)
                {
                    foreach (var body in BodyList)
                    {
                        // Area is known to have a value here, so .Value cannot throw.
                        var tmpArea = _options.Area;
                        foreach (INominalFace foundFace in FindFixHelper.FindSmallFaces(body, tmpArea.Value))
                        {
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject>() { DocObjectHelper.CreateWrapper(foundFace) }));
                        }

                        //Now, perform a search for No Display Faces.
                        foreach (INominalFace foundFace in FindFixHelper.FindNoDisplayFaces(body.Faces))
                        {
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject>() { DocObjectHelper.CreateWrapper(foundFace) }));
                        }
                    }
                }

                // Sliver search is independent of Area. A face that is both small and thin can
                // appear in two problem areas.
                if (_options.Width.HasValue)
                {
                    foreach (var body in BodyList)
                    {
                        foreach (INominalFace foundFace in FindFixHelper.FindSliverFacesUsingAcisDetect(body, _options.Width.Value))
                        {
                            ProblemAreas.Add(new ProblemArea(new List<IDocObject>() { DocObjectHelper.CreateWrapper(foundFace) }));
                        }
                    }
                }
            }

            return ProblemAreas;
        }

        /// <summary>
        /// Fix any problem areas that were found or are the results of FindProblemAreas.
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <returns>Detailed results from the fix command.</returns>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            //Collect all the selections to be fixed
            List<INominalFace> fixFaces = new List<INominalFace>();
            List<IFixCommand> fixCommands = new List<IFixCommand>();
            foreach (ProblemArea currentProbArea in ProblemAreas)
            {
                if (currentProbArea.Excluded)
                {
                    continue;
                }
                // Unwrapping keeps only INominalFace items. Other objects in a problem area are
                // left out of the grouping.
                var foundFaces = DocObjectGeneral.Unwrap("objs", currentProbArea.DocObjects);
                foreach (var face in foundFaces)
                {
                    if (face is INominalFace nomFace)
                    {
                        fixFaces.Add(nomFace);
                    }
                }
            }

            // Faces are grouped by connectivity, so that touching small faces are repaired
            // together by one command.
            ICollection<ICollection<INominalFace>> groupedData = ConnectivityHelper.GetConnectedFaceGroups(fixFaces);

            foreach (ICollection<INominalFace> group in groupedData)
            {
                // When Area is set it is the threshold, and Width is used only otherwise. If
                // neither is set the threshold is 0. A FixShortEdgesCommand is queued for each
                // connected group of faces.
                fixCommands.Add(new FixShortEdgesCommand(InteractionWindow.ActiveWindow, group.Select(e => new SelectionPoint(e)).ToList(), _options.Area ?? _options.Width.GetValueOrDefault()));
            }

            foreach (ProblemArea currentProbArea in ProblemAreas)
            {
                if (currentProbArea.Excluded)
                {
                    continue;
                }

                // Unlike the loop above, "as" leaves null entries for non-face objects. Each
                // non-excluded area also gets its own FixSmallFacesCommand, on top of the group
                // commands.
                List<INominalFace> foundFaces = currentProbArea.DocObjects.Select(face => DocObjectHelper.RemoveWrapper(face) as INominalFace).ToList();
                fixCommands.Add(new FixSmallFacesCommand(InteractionWindow.ActiveWindow, foundFaces.Select(e => new SelectionPoint(e)).ToList(), _options.Area, _options.Width));
            }

            ICollection<INominalFace> excludedFaces = null;

            //Find faces that do not have a display, but should for the displayed data
            excludedFaces = FindFixHelper.FindNoDisplayFaces(fixFaces);
            foreach (ICollection<INominalFace> nbs in groupedData)
            {
                foreach (INominalFace face in excludedFaces)
                {
                    nbs.Remove(face);
                }
            }

            //Group those faces and perform proper fix operations on them.
            ICollection<ICollection<INominalFace>> noDisplayGroups = ConnectivityHelper.GetConnectedFaceGroups(excludedFaces);

            if (noDisplayGroups.Count > 0)
            {
                foreach (ICollection<INominalFace> nds in noDisplayGroups)
                {
                    FixSmallFacesCommand smallFacesCommand = new FixSmallFacesCommand(InteractionWindow.ActiveWindow, nds);
                    smallFacesCommand.AddNoDisplayFaces(nds);
                    fixCommands.Add(smallFacesCommand);
                }
            }


            // The initializer also receives the no-display faces and both options. The queued
            // commands replace the initializer's own command list.
            FixAllSmallFacesCommandInitializer init = new FixAllSmallFacesCommandInitializer(InteractionWindow.ActiveWindow, null, excludedFaces, _options.Area, _options.Width, false, false, null);
            init.SetCommand(fixCommands);

            return new CommandResult(init.Execute());
        }

        /// <summary>
        /// Fix specific faces that are of type INominalCylindricalFace or INominalPlanarFace.
        /// </summary>
        /// <param name="specifics"></param>
        /// <param name="commandInfo"></param>
        /// <returns>The result set from the fix faces command.</returns>
        [SelectionValidationAttribute2("FixSmallFaces", "specifics", SelectionType.BodyFace, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptBodyFaceSelectionError")]
        public static CommandResult FixSpecific(ISelection specifics, ICommandInfo commandInfo = null)
        {
            var validComponents = Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), specifics);

            // Validated components are passed without an area or width, so the initializer is
            // called with null for both thresholds.
            FixSmallFacesCommandInitializer init = new FixSmallFacesCommandInitializer(InteractionWindow.ActiveWindow, validComponents.Select(eval => new SelectionPoint(eval)).ToList(), null, null, commandInfo);
            return new CommandResult(init.Execute());
        }

        /// <summary>
        /// Perform fix operation on pre-specified group.
        /// </summary>
        /// <param name="group">The group of selections.</param>
        /// <param name="options">The options for the fix small faces operation.</param>
        /// <param name="commandInfo"></param>
        [LocalizedParameter("group", "ScriptGroup"),LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult FixGroup(ICollection<ISelection> group, FixSmallFacesOptions options, ICommandInfo commandInfo = null)
        {
            FixSmallFaces operation = new FixSmallFaces(options);
            // Every found area is excluded, then only those matching the group are re-included.
            // Because no selection is given, the search runs on whatever BodyList the base class
            // provides.
            foreach (ProblemArea area in operation.FindProblemAreas())
            {
                area.Excluded = true;
            }
            foreach (ISelection selection in group)
            {
                operation.IncludeProblemArea(selection);
            }
            return operation.Fix(commandInfo);
        }

        /// <summary>
        /// Perform fix operation on pre-specified group. This method uses the default set of FixSmallFacesOptions.
        /// </summary>
        /// <param name="group">The group of selections</param>
        /// <param name="commandInfo"></param>
        /// <returns></returns>
        public static CommandResult FixGroup(ICollection<ISelection> group, ICommandInfo commandInfo = null)
        {
            // Null options make the constructor use default FixSmallFacesOptions.
            return FixGroup(group, null, commandInfo);
        }
    }
}
