using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// The FixShortEdges command.
    /// </summary>
    public class FixShortEdges : FixCommand
    {
        #region Fields

        readonly CommandOptions.FixShortEdgesOptions shortEdgesOptions;

        #endregion
        #region Public Methods

        /// <summary>
        /// Find and fix short edges.
        /// </summary>
        /// <param name="selectObject">Select object to fix short edges.</param>
        /// <param name="options">Options for finding short edges.</param>
        /// <param name="commandInfo"></param>
        /// <returns>Detailed results from the fix command.</returns>
        [SelectionValidationAttribute2("FixShortEdges", "selectObject", SelectionType.AllTypes, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError"),
        LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult FindAndFix(ISelection selectObject,
                                               FixShortEdgesOptions options, ICommandInfo commandInfo = null)
        {
            FixShortEdges sCmd = new FixShortEdges(selectObject, options);
            sCmd.FindProblemAreas();
            return sCmd.Fix(commandInfo);
        }

        /// <summary>
        /// Find and fix short edges.
        /// </summary>
        /// <param name="selectObject">Select object to fix short edges.</param>
        /// <param name="commandInfo"></param>
        /// <returns>Detailed results from the fix command.</returns>
        [SelectionValidationAttribute2("FixShortEdges", "selectObject", SelectionType.AllTypes, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult FindAndFix(ISelection selectObject, ICommandInfo commandInfo = null)
        {
            return FindAndFix(selectObject, new FixShortEdgesOptions(),commandInfo);
        }

        /// <summary>
        /// Find and fix short edges in all visible bodies.
        /// </summary>
        /// <param name="options">Options for finding short edges.</param>
        /// <param name="commandInfo"></param>
        /// <returns>Detailed results from the fix command.</returns>
        [LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult FindAndFix(FixShortEdgesOptions options, ICommandInfo commandInfo = null)
        {
            // The visible bodies are read from the active window's context when the call runs, so
            // a script that changes visibility beforehand changes the scope.
            FixShortEdges sCmd = new FixShortEdges(Selection.Selection.Create(Window.ActiveWindow.ActiveContext.VisibleBodies), options);
            sCmd.FindProblemAreas();
            return sCmd.Fix(commandInfo);
        }

        /// <summary>
        /// Find and fix short edges in all visible bodies.
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <returns>Detailed results from the fix command.</returns>
        public static CommandResult FindAndFix(ICommandInfo commandInfo = null)
        {
            return FindAndFix(new FixShortEdgesOptions(), commandInfo);
        }

        /// <summary>
        /// The constructor for FixShortEdges.
        /// </summary>
        /// <param name="selectObject">The selection to fix short edges.</param>
        /// <param name="opts">Options for find and/or fix short edges.  Default options are used if this parameter left null.</param>
        public FixShortEdges(ISelection selectObject, FixShortEdgesOptions opts = null) : base(selectObject, null)
        {
            // A null argument falls back to default options, so shortEdgesOptions is never null.
            if (opts == null)
            {
                shortEdgesOptions = new FixShortEdgesOptions();
                return;
            }
            shortEdgesOptions = opts;
        }

        /// <summary>
        /// The constructor for FixShortEdges.
        /// </summary>
        /// <param name="opts">Options for find and/or fix short edges.  Default options are used if this parameter left null.</param>
        public FixShortEdges(FixShortEdgesOptions opts = null) : base(null)
        {
            if (opts == null)
            {
                shortEdgesOptions = new FixShortEdgesOptions();
                return;
            }
            shortEdgesOptions = opts;
        }

        /// <summary>
        /// Find all short edges.  This also populates the problem area collection.
        /// </summary>
        /// <returns>A list of problem areas.</returns>
        public override IList<ProblemArea> FindProblemAreas()
        {
            // With no bodies, the area list is returned unchanged. Each call appends to
            // ProblemAreas, so calling it twice adds duplicates.
            if (BodyList.Any())
            {
                foreach (INominalEdge foundEdge in FindFixHelper.FindShortEdges(BodyList, shortEdgesOptions.MaxEdgeLength))
                {
                    // Each short edge becomes its own problem area, so it can be excluded or
                    // included on its own.
                    ProblemAreas.Add(new ProblemArea(new List<IDocObject>() { DocObjectHelper.CreateWrapper(foundEdge) }));
                }
            }

            return ProblemAreas;
        }

        /// <summary>
        /// Fix any problem areas found or resulting from FindProblemAreas.
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <returns>Detailed results from the fix command.</returns>
        public override CommandResult Fix(ICommandInfo commandInfo = null)
        {
            // A set is used so that an edge reached from more than one problem area is passed to
            // the fix command once.
            Set<INominalEdge> edges = new Set<INominalEdge>();
            foreach (ProblemArea currentProbArea in ProblemAreas)
            {
                // Excluded areas are skipped, which is how FixGroup limits the fix to the included
                // selections.
                if (currentProbArea.Excluded)
                {
                    continue;
                }

                // Unwrapping uses "as", so any wrapped object that is not an INominalEdge becomes
                // null and is still added to the set.
                List<INominalEdge> foundEdges = currentProbArea.DocObjects.Select(nomEdge => DocObjectHelper.RemoveWrapper(nomEdge) as INominalEdge).ToList();
                edges.AddRange(foundEdges);
            }

            // The initializer takes the same maximum length used by the search, so the fix works
            // to the threshold the edges were found with.
            FixAllShortEdgesCommandInitializer init = new FixAllShortEdgesCommandInitializer(InteractionWindow.ActiveWindow, null, shortEdgesOptions.MaxEdgeLength, false, false, commandInfo);
            // All included edges go into a single FixShortEdgesCommand rather than one command per
            // problem area.
            init.SetCommand(new List<IFixCommand>()
            {
                new FixShortEdgesCommand(InteractionWindow.ActiveWindow, edges.Select(e => new SelectionPoint(e)).ToList(), shortEdgesOptions.MaxEdgeLength)
            });

            return new CommandResult(init.Execute());
        }

        /// <summary>
        /// Fix specific edges.
        /// </summary>
        /// <param name="selectObject">The selected edges.</param>
        /// <param name="commandInfo"></param>
        /// <returns>The result set from the fix edges command.</returns>
        [SelectionValidationAttribute2("FixShortEdges", "selectObject", SelectionType.Edge, 0, ValidationComparer.Equal, "ScriptSelection", null, "ScriptEdgeSelectionError"),
        LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult FixSpecific(ISelection selectObject, ICommandInfo commandInfo = null)
        {
            // Only the components that pass this method's own selection validation attribute are
            // kept, and of those only INominalEdge items, so faces or bodies in the selection are
            // dropped silently.
            var validComponents = Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selectObject).OfType<INominalEdge>();
            // Scaling the largest selected length by 1.1 keeps every selected edge strictly below
            // the threshold, so none is skipped as too long. For example, edges of 2.0 and 5.0
            // give a threshold of 5.5. An empty edge selection makes Max throw.
            double maxLength = validComponents.Max(e => e.TrimmedCurve.Length)*1.1; //The threshold is forced to be larger than the selected edges.
            FixShortEdgesCommandInitializer init = new FixShortEdgesCommandInitializer(InteractionWindow.ActiveWindow, validComponents.Select(eval => new SelectionPoint(eval)).ToList(), maxLength);
            return new CommandResult(init.Execute());
        }

        /// <summary>
        /// Perform fix operation on pre-specified group.
        /// </summary>
        /// <param name="group">The group of selections</param>
        /// <param name="options">The options for the fix short edges operation.</param>
        /// <param name="commandInfo"></param>
        [LocalizedParameter("group", "ScriptGroup"),LocalizedParameter("options", "ScriptOptions")]
        public static CommandResult FixGroup(ICollection<ISelection> group, FixShortEdgesOptions options, ICommandInfo commandInfo = null)
        {
            // The command is built without a selection, so FindProblemAreas searches whatever
            // BodyList the base class provides for that case.
            FixShortEdges operation = new FixShortEdges(options);
            // Every found area is excluded first, so that only areas matched by the group are
            // fixed below.
            foreach (ProblemArea area in operation.FindProblemAreas())
            {
                area.Excluded = true;
            }
            foreach (ISelection selection in group)
            {
                // Each selection in the group is re-included. A selection that matches no found
                // area adds nothing to the fix.
                operation.IncludeProblemArea(selection);
            }
            return operation.Fix(commandInfo);
        }

        /// <summary>
        /// Perform fix operation on pre-specified group. This method uses the default set of FixShortEdgesOptions.
        /// </summary>
        /// <param name="group">The group of selections</param>
        /// <param name="commandInfo"></param>
        /// <returns></returns>
        [LocalizedParameter("group", "ScriptGroup")]
        public static CommandResult FixGroup(ICollection<ISelection> group, ICommandInfo commandInfo = null)
        {
            // Null options make the constructor fall back to default FixShortEdgesOptions.
            return FixGroup(group, null, commandInfo);
        }
        #endregion Puclic Methods
    }
}
