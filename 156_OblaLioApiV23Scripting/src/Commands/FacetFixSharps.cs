using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Geometry;
using OblaLio.Scripting.Helpers;
using ISelection = OblaLio.Api.V23.Scripting.Selection.ISelection;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using Component = OblaLio.Component;
	/// <summary>
	/// Command to fix non-2-manifold faceted body problem areas
	/// </summary>
	public class FacetFixSharps : FixCommand
	{
		/// <summary>
		/// Options are fixed at construction so that finding and fixing use the same angle and type
		/// settings.
		/// </summary>
		readonly FacetFixSharpsOptions _opts;

		/// <summary>
		/// Execute the FacetFixSharps command.
		/// </summary>
		/// <param name="opts">Object containing options for this command. If not supplied, defaults are used.</param>
		/// <returns>A FacetFixSharpsResult object</returns>
		public static FacetFixSharpsResult FindAndFix(FacetFixSharpsOptions opts = null)
		{
			if (opts == null)
				opts = new FacetFixSharpsOptions();

			// FindProblemAreas must run before Fix, because Fix only acts on the problem areas
			// collected by it.
			FacetFixSharps command = new FacetFixSharps(opts);
			command.FindProblemAreas();
			return command.Fix() as FacetFixSharpsResult;
		}

		/// <summary>
		/// Execute the FacetFixSharps command.
		/// </summary>
		/// <param name="selection">Selection containing facet body</param>
		/// <param name="opts">Object containing options for this command. If not supplied, defaults are used.</param>
		/// <returns>A FacetFixSharpsResult object</returns>
		public static FacetFixSharpsResult FindAndFix(ISelection selection, FacetFixSharpsOptions opts = null)
		{
			if (opts == null)
				opts = new FacetFixSharpsOptions();

			FacetFixSharps command = new FacetFixSharps(selection, opts);
			command.FindProblemAreas();
			return command.Fix() as FacetFixSharpsResult;
		}

		/// <inheritdoc />
		public override void ExcludeProblemArea(ISelection selectObject)
		{
			// Assumes the selection implements IScriptSelection; any other ISelection makes this
			// cast throw.
			var evals = ((OblaLio.Api.V23.Unsupported.IScriptSelection) selectObject).Items;
			foreach (ProblemArea pa in ProblemAreas)
			{
				// An area is excluded when any of its mesh items is in the selection. Areas that
				// are already excluded stay excluded.
				if (pa.DocObjects.OfType<IDesignMeshItem>().Any(ev => evals.Contains(ev)))
					pa.Excluded = true;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="opts">Object containing options for this command. If not supplied, defaults are used.</param>
		public FacetFixSharps(FacetFixSharpsOptions opts = null)
			: base(null)
		{
			// Checking the licence here means no command object can exist without it. A plain
			// Exception is thrown rather than a typed one.
			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			_opts = opts ?? new FacetFixSharpsOptions();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="selection">Selection containing facet body</param>
		/// <param name="opts">Object containing options for this command. If not supplied, defaults are used.</param>
		public FacetFixSharps(ISelection selection, FacetFixSharpsOptions opts = null)
			: base(selection, null)
		{
			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			_opts = opts ?? new FacetFixSharpsOptions();
		}

		/// <inheritdoc />
		public override IList<ProblemArea> FindProblemAreas()
		{
			foreach (OblaLio.IMesh mesh in MeshList)
			{
				// A null list means no sharps were found on this mesh, so it adds no problem
				// areas.
				var vList = MeshBodyHelper.MeshFindSharps(mesh, MeshFixSharpsHelper.GetExternalInfillType(_opts.FindVerticesEdgesOption), MeshFixSharpsHelper.GetExternalInfillType(_opts.FindConvexConcaveOption), _opts.MaxAngle, _opts.MaxEdgeAngle);

				if (vList != null)
				{
					foreach (var v in vList)
					{
						// get this in the instance context
						var master = Occurrence.GetEquivalentOccurrence(mesh, v);
						// Each sharp becomes its own problem area holding one wrapped object, so
						// sharps can be excluded one at a time.
						var pa = new ProblemArea(new List<IDocObject> { DocObjectGeneral.Wrap(master) });
						problemAreas.Add(pa);
					}
				}
			}
			return ProblemAreas;
		}

		/// <inheritdoc />
		public override CommandResult Fix(ICommandInfo commandInfo = null)
		{
			Collection<OblaLio.IMeshPoint> collection = new Collection<OblaLio.IMeshPoint>();
			foreach (ProblemArea probArea in ProblemAreas)
			{
				// Only areas that are not excluded are fixed. Objects deleted since detection are
				// skipped, so the command never receives them.
				if (probArea.Excluded == false)
				{
					foreach (IDocObject docObj in probArea.DocObjects)
					{
						// Assumes every object in a problem area implements IDeletable.
						if (((IDeletable) docObj).IsDeleted == false)
						{
							collection.Add(WrapperHelper.RemoveWrapper(docObj) as OblaLio.IMeshPoint);
						}
					}
				}
			}
			return FixCollection(collection, _opts);
		}

		/// <summary>
		/// Static override to facilitate faceted sharps detection and deletion on an IList of IDesignMeshItem.
		/// </summary>
		/// <param name="specifics">The mesh items to process. This list may be modified during processing.</param>
		/// <param name="opts">Object containing options for this command. If not supplied, defaults are used.</param>
		[SelectionValidation("FacetFixSharps", "specifics", SelectionType.Any)]
		[LocalizedParameter("opts", "ScriptOptions")]
		public static FacetFixSharpsResult FixSpecific(ISelection specifics, FacetFixSharpsOptions opts = null)
		{
			var specificsList = new Selection.Selection(DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(specifics))).Items.OfType<IDesignMeshItem>().ToList();
			return FixSpecific(specificsList, opts);
		}
		/// <summary>
		/// Static override to facilitate faceted sharps detection and deletion on an IList of IDesignMeshItem.
		/// </summary>
		/// <param name="specifics">The mesh items to process. This list may be modified during processing.</param>
		/// <param name="opts">Object containing options for this command. If not supplied, defaults are used.</param>
		public static FacetFixSharpsResult FixSpecific(IList<IDesignMeshItem> specifics, FacetFixSharpsOptions opts = null)
		{
			if (opts == null)
				opts = new FacetFixSharpsOptions();

			return FixCollection(DesignMeshItemGeneral.Unwrap("meshes", specifics).ToList(), opts);
		}

		private static FacetFixSharpsResult FixCollection(ICollection<OblaLio.IMeshPoint> collection, FacetFixSharpsOptions opts)
		{
			// The licence is checked again here because FixSpecific reaches this point without
			// going through a constructor.
			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			bool successfulFixOperation = false;
			var tracker =
				new ObjectTracker<OblaLio.IEvaluation>(((IHostWindow) InteractionWindow.ActiveWindow).Document);
			// The tracker is initialised before the command runs, so GetChanges reports only what
			// the fix changed.
			tracker.Initialize();
			// With an empty collection no command runs and the result reports failure.
			if (collection.Any())
			{
				var cmd = new MeshFixSharpsCommand(InteractionWindow.ActiveWindow, collection, null,
					MeshFixSharpsHelper.GetExternalInfillType(opts.FindVerticesEdgesOption),
					MeshFixSharpsHelper.GetExternalInfillType(opts.FindConvexConcaveOption), opts.MaxAngle, opts.MaxEdgeAngle);
				try
				{
					// Success is whatever ExecuteCommand reports. Its default stays false if the
					// command throws a non-argument exception.
					successfulFixOperation = Session.Current.ExecuteCommand(cmd);
				}
				catch (ArgumentException)
				{
					// Argument errors reach the script unchanged. Other exceptions propagate only
					// when they wrap an ArgumentException; otherwise they are absorbed and the
					// result reports failure.
					throw;
				}
				catch (Exception ex)
				{
					var ae = ex.InnerException as ArgumentException;
					if (ae != null)
					{
						throw ae;
					}
				}
			}
			var added = new List<OblaLio.IEvaluation>();
			var removed = new List<OblaLio.IEvaluation>();
			var modified = new List<OblaLio.IEvaluation>();
			tracker.GetChanges(added, removed, modified);
			var changedMeshes = new List<OblaLio.IMesh>();
			// Only newly added meshes are reported. Removed and modified evaluations are used only
			// to find component context.
			foreach (var ev in added)
			{
				var newMesh = ev as  OblaLio.IMesh;
				if (newMesh == null)
					continue;
				bool isComponent = false;

				foreach (Component component in modified.OfType<Component>())
				{
					// When a modified component holds an occurrence of the new mesh, that
					// occurrence is reported instead of the master, so callers get the instance
					// context.
					var mesh = component.SourceOccurrence.GetChildren<OblaLio.IMesh>().FirstOrDefault(m => Occurrence.GetMaster(m) == newMesh);
					if (mesh != null)
					{
						changedMeshes.Add(mesh);
						isComponent = true;
					}
				}

				// A mesh that belongs to no modified component is reported as the added mesh
				// itself.
				if (!isComponent)
					changedMeshes.Add(newMesh);
			}
			return new FacetFixSharpsResult(successfulFixOperation, changedMeshes);
		}


	}
}
