using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Modeler;
using OblaLio.UserInterface;

using System.ComponentModel.Design;


namespace OblaLio.Api.V23.Scripting.Commands
{
	/// <summary>
	/// This class is used to modify duplicate faces.
	/// </summary>
	public class FixDuplicateFaces : FixCommand
	{

        /// <summary>
        /// Container for all of the parameters (options) used during the command
        /// </summary>
        public CommandOptions.FixDuplicateFacesOptions Options { get; set; }

		#region FindAndFix overloads

		/// <summary>
		/// exposing the Find and Fix with Uniformity Test command overload which takes options to the Python API.
		/// </summary>
		/// <param name="selectObject">WorkingObjects that were already selected</param>
		/// <param name="opts">User inputted Options for fixing the duplicate faces</param>
		/// <param name="info">The command info for undo messages.</param>
		[SelectionValidationAttribute2(nameof(FixDuplicateFaces), "selectObject", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
		[LocalizedParameter("opts","ScriptOpts")]
		public static CommandResult FindAndFix(ISelection selectObject,
		                                       FixDuplicateFacesOptions opts,
			                                   ICommandInfo info = null)
		{
			// FindProblemAreas must run first because Fix only reads the ProblemAreas list it
			// fills.
			var command = new FixDuplicateFaces(selectObject, opts);
			command.FindProblemAreas();
			return command.Fix(info);
		}

		/// <summary>
		/// exposing the Find and Fix without any options to the Python API.
		/// </summary>
		/// <param name="selectObject">WorkingObjects that were already selected</param>
		/// <param name="info">The command info for undo messages.</param>
		[SelectionValidationAttribute2(nameof(FixDuplicateFaces), "selectObject", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResult FindAndFix(ISelection selectObject,
			                                   ICommandInfo info = null)
		{
			// Default options are used, including the default maximum gap.
			var command = new FixDuplicateFaces(selectObject, new CommandOptions.FixDuplicateFacesOptions());
			command.FindProblemAreas();
			return command.Fix(info);
		}

		/// <summary>
		/// exposing the Find and Fix without a selection to the Python API
		/// </summary>
		/// <param name="opts">User inputted Options for fixing the duplicate faces</param>
		/// <param name="info">The command info for undo messages.</param>
		[LocalizedParameter("opts", "ScriptOpts")]
		public static CommandResult FindAndFix(FixDuplicateFacesOptions opts,
		                                       ICommandInfo info = null)
		{
			// With no selection passed, the search covers whatever BodyList holds when no
			// selection constrains it.
			var command = new FixDuplicateFaces(opts);
			command.FindProblemAreas();
			return command.Fix(info);
		}

		/// <summary>
		/// exposing the Find and Fix without options or selection to the Python API
		/// </summary>
		/// <param name="info">The command info for undo messages.</param>
		public static CommandResult FindAndFix(ICommandInfo info = null)
		{
			var command = new FixDuplicateFaces(new CommandOptions.FixDuplicateFacesOptions());
			command.FindProblemAreas();
			return command.Fix(info);
		}



		#endregion

		#region Constructor

		/// <summary>
		/// Initializes the FixDuplicateFaces object with selection and opts
		/// </summary>
		/// <param name="selectObject"> object that user selected is used to constrain the search criteria</param>
		/// <param name="opts"> object that user inputted for more defined search parameters</param>
		public FixDuplicateFaces(ISelection selectObject,
			                     CommandOptions.FixDuplicateFacesOptions opts = null)
			: base(selectObject,opts)
		{
			// A null opts falls back to defaults, so Options is never null after construction.
			if (opts == null)
				opts = new CommandOptions.FixDuplicateFacesOptions();
			this.Options = opts;

		}

		/// <summary>
		/// Initializes the FixDuplicateFaces object with a default selection and opts
		/// </summary>
		/// <param name="opts"> object that user inputted for more defined search parameters</param>
		public FixDuplicateFaces(CommandOptions.FixDuplicateFacesOptions opts = null)
			: base(null)
		{
            // A null opts falls back to defaults here as well, keeping Options non-null.
            if (opts == null)
                opts = new CommandOptions.FixDuplicateFacesOptions();
            this.Options = opts;
        }


		#endregion

		#region Methods
		/// <summary>
		/// Finds duplicate face problems
		/// </summary>
		public override IList<ProblemArea> FindProblemAreas()
		{
			// With no bodies there is nothing to search, and the current ProblemAreas list is
			// returned unchanged.
			if (BodyList.Any())
			{
				// Find the duplicate faces.
				IList<IList<INominalFace>> dupList = FindFixHelper.FindDuplicateFaces(InteractionWindow.ActiveWindow,
					                                                                  BodyList, this.Options.MaxGap, null);
				List<System.Collections.Generic.List<IDocObject>> dupListOfDocObject = new List<System.Collections.Generic.List<IDocObject>>();
				foreach (var nominals in dupList)
				{
					var documentObjects = new System.Collections.Generic.List<IDocObject>();
					foreach (INominalFace nomFace in nominals)
					{
						// Nominal faces are wrapped as document objects so ProblemArea can hold
						// them; Fix removes the wrapper again before building selection points.
						documentObjects.Add(DocObjectHelper.CreateWrapper(nomFace));
					}
					dupListOfDocObject.Add(documentObjects);
				}
                foreach (var duplicates in dupListOfDocObject)
                {
                   // Each group of faces found within MaxGap of each other becomes one problem
                   // area.
                   ProblemAreas.Add(new ProblemArea(duplicates));
				}
			}
			return ProblemAreas;
		}

		/// <summary>
		/// Fixes duplicate face problems
		/// </summary>
		/// <param name="commandInfo">The command info for undo messages.</param>
		public override CommandResult Fix(ICommandInfo commandInfo = null)
		{
	        var commands = new List<IFixCommand>();
			foreach (ProblemArea problem in ProblemAreas)
			{
				if (!problem.Excluded)
			  {
			    // A wrapper that does not unwrap to an INominalFace turns into a null face in the
			    // selection point.
			    List<OblaLio.UserInterface.SelectionPoint> selectionPoints
			      = problem.DocObjects.Select(nomFace =>
			        new OblaLio.UserInterface.SelectionPoint(DocObjectHelper.RemoveWrapper(nomFace) as INominalFace)).ToList();
					// Every included area becomes its own command, and all of them are handed to
					// one initializer so they run together as a single undoable step.
					commands.Add(new FixDuplicateFacesCommand(InteractionWindow.ActiveWindow,
					                                        selectionPoints,
				 	                                        this.Options.MaxGap));
			  }
			}

			// The selection list passed here is empty because the commands are supplied separately
			// through SetCommand.
			var initializer = new FixAllDuplicateFacesCommandInitializer(InteractionWindow.ActiveWindow,
			                                                             new List<ICollection<OblaLio.UserInterface.SelectionPoint>>(),
			                                                             this.Options.MaxGap, false, commandInfo);
			initializer.SetCommand(commands);
			return new CommandResult(initializer.Execute());
		}



		/// <summary>
		/// Only fixes specific faces that were selected
		/// </summary>
		/// <param name="specifics">The selection containing faces.</param>
		/// <param name="commandInfo">The command info for undo messages.</param>
		[SelectionValidationAttribute2(nameof(FixDuplicateFaces), "specifics", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
		public static CommandResult FixSpecific(ISelection specifics, ICommandInfo commandInfo = null)
		{
			var methodInfo = System.Reflection.MethodBase.GetCurrentMethod();
			var seta = SelectionValidation.SelectionValid(methodInfo.GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList<SelectionValidationAttribute2>(), specifics);
			// This path ignores any options and always uses the default maximum gap; items that
			// are not faces turn into null faces.
			return new CommandResult(new FixDuplicateFacesCommandInitializer(
				InteractionWindow.ActiveWindow, seta.Select(eval => new OblaLio.UserInterface.SelectionPoint(eval as INominalFace)).ToList(), FixDuplicateFacesOptions.DefaultMaxGapDistance, commandInfo).Execute());
		}
		#endregion
	}   
}
