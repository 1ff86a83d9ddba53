/*
 * Scripting command that splits the selected meshes. It checks the selection against the attribute
 * on Create and requires the additive manufacturing license. It then hands the selection to one of
 * two command initializers, chosen by whether a split datum is given. Success is reported by
 * whether that initializer produced a result mesh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Commands;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetSplit
	{
		[SelectionValidation("FacetSplit", "selection", "Select a Mesh to split", SelectionType.Documents | SelectionType.Mesh, SelectionCount.AtLeastOne, ValidationComparer.Equal, "The FacetSplit command must include a Mesh selection")]
		public static FacetSplitResult Create(ISelection selection, FacetSplitOptions options = null, ICommandInfo info = null)
		{
			// The validation rules are read back from Create's own attribute by reflection.
			// GetMethod("Create") needs Create to stay the only method of that name, because an
			// overload would make it throw AmbiguousMatchException.
			ICollection<OblaLio.IEvaluation> ss = SelectionValidation.SelectionValid(typeof(FacetSplit).GetMethod("Create").GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), selection, "selection");

			// A temporary command info is made when none is passed, so the returned result always
			// carries one.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			if (!OblaLio.License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}

			IInteractionWindow window = InteractionWindow.ActiveWindow;

			if (options == null)
			{
				options = new FacetSplitOptions();
			}

			// With a datum, only the IMesh evaluations are split, and the datum is the first
			// IDatum in SplitDatum's evaluations, or null if there is none.
			if (options.SplitDatum != null)
			{
				SliceMeshByDatumCommandInitializer init = new SliceMeshByDatumCommandInitializer(ss.OfType<OblaLio.IMesh>().Select(m => (new OblaLio.UserInterface.SelectionPoint(m, null)) as ISelectionPoint).ToList(),
				options.Cap, new OblaLio.UserInterface.SelectionPoint(SelectionMethods.GetEvaluations(options.SplitDatum).OfType<OblaLio.IDatum>().FirstOrDefault(), null), options.CapWithInteriorPoints, info);
				init.Execute();
				if (init.ResultMesh == null)
				{
					return new FacetSplitResult(false, info);
				}
				return new FacetSplitResult(true, info);
			}
			else
			{
				// Without a datum, every validated evaluation is passed on, not only the meshes.
				MeshSplitCommandInitializer init = new MeshSplitCommandInitializer(window, ss.Select(e => (new OblaLio.UserInterface.SelectionPoint(e, null)) as ISelectionPoint).ToList(),
				options.Cap, true, info);
				init.Execute();
				if (init.ResultMesh == null)
				{
					return new FacetSplitResult(false, info);
				}
				return new FacetSplitResult(true, info);
			}

		}
    }
}
