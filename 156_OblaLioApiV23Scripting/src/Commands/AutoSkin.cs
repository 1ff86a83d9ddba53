/*
 * Exposes automatic skinning of mesh bodies to scripts, with an optional set of extra solid
 * bodies. The selection-based overload checks and unwraps the script selections, then hands typed
 * mesh and body lists to the list-based overload. That overload checks the license first, then
 * supplies a default command info. If no meshes are given, it falls back to every visible mesh in
 * the active part. It then passes the mesh and nominal-body targets to a
 * BackToCADCommandInitializer bound to the active window.
 */
using System;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using Script = OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using License = OblaLio.License;
	/// <summary>
	/// Contains commands for Auto Skin Bodies.
	/// </summary>
	public class AutoSkin
	{
		/// <summary>
		/// Automatically applies a skin to selected meshes.
		/// </summary>
		[OblaLio.Scripting.SelectionValidationAttribute2("AutoSkin", "bodies", OblaLio.Scripting.SelectionType.Any, 0, OblaLio.Scripting.ValidationComparer.None, "ScriptSelection", null, "ScriptSelectionError")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.AutoSkinResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection bodies = null, OblaLio.Api.V23.Scripting.Selection.ISelection extraBodies = null, Script.ICommandInfo info = null)
		{
			// The validation rules are read from this method's own SelectionValidationAttribute2.
			// The validated evaluations are then wrapped back into a script Selection so that
			// their items can be filtered by wrapper type.
			Selection.Selection selection = new Selection.Selection(DocObjectGeneral.Wrap(Internal.SelectionValidation.SelectionValid(System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), bodies, "bodies")));
			// Extra bodies are optional: a null or zero-count selection yields null rather than an
			// empty Selection, which the overload below treats as "no extra bodies".
			Selection.Selection selection2 = extraBodies == null || extraBodies.Count == 0 ? null : new Selection.Selection(DocObjectGeneral.Wrap(Selection.SelectionMethods.GetEvaluations(extraBodies)));
			// An empty primary selection is passed on as null, not as an empty list. This makes
			// the overload below fall back to all visible meshes in the active part. Only
			// IDesignMesh and IDesignBody items survive the filters.
			return Execute(OblaLio.Collections.CollectionHelper.IsEmpty(selection.Items) ? null : selection.Items.OfType<IDesignMesh>().ToList(), selection2 == null ? null : selection2.Items.OfType<IDesignBody>().ToList(), info);
		}

		/// <summary>
		/// Automatically applies a skin to selected meshes.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.AutoSkinResult Execute(System.Collections.Generic.IList<IDesignMesh> bodies = null, System.Collections.Generic.IList<IDesignBody> extraBodies = null, Script.ICommandInfo info = null)
		{
			// The license is checked before any other work, including creating the default command
			// info.
			if (!License.Instance.IsAdditiveMfgLicenseConsumed)
			{
				throw new Exception("Improper license");
			}
			// When no command info is supplied, a temporary one is created, and it is returned
			// inside the result.
			info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as Script.ICommandInfo;
			bool result = false;
			if (bodies == null)
			{
				// Visibility is judged against the active interaction window's visual overrides.
				// The cast assumes that window implements IHasVisualOverrideProvider.
				bodies = Window.ActiveWindow.ActiveContext.ActivePart.GetDescendants<IDesignMesh>().Where(m => OblaLio.UserInterface.AppearanceHelper.IsVisible(DesignMeshGeneral.Unwrap("m", m), ((IHasVisualOverrideProvider)UserInterface.InteractionWindow.ActiveWindow).VisualOverrides)).ToList();
			}
			// Each unwrapped mesh becomes a selection point. Only targets that are IMesh are kept
			// in the loop below.
			System.Collections.Generic.List<ISelectionPoint> list = DesignMeshGeneral.Unwrap("meshes", bodies).Select(m => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(m, null)).ToList();
			System.Collections.Generic.ICollection<IMesh> meshes = new System.Collections.Generic.List<IMesh>();
			foreach (ISelectionPoint item in list)
			{
				if (item.Target is IMesh)
				{
					meshes.Add(item.Target as IMesh);
				}
			}
			// extraBodiesCol stays null both when no extra bodies were passed and when the list is
			// empty. Otherwise it holds only the INominalBody targets.
			System.Collections.Generic.List<ISelectionPoint> extraPoints = extraBodies == null ? null : DesignBodyGeneral.Unwrap("extraBodies", extraBodies).Select(b => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(b, null)).ToList();
			System.Collections.Generic.ICollection<INominalBody> extraBodiesCol = null;
			if (extraPoints != null && extraPoints.Any())
			{
				extraBodiesCol = new System.Collections.Generic.List<INominalBody>();
				foreach (ISelectionPoint extraPoint in extraPoints)
				{
					if (extraPoint.Target is INominalBody)
					{
						extraBodiesCol.Add(extraPoint.Target as INominalBody);
					}
				}
			}
			// With no meshes the initializer never runs, and the result reports false while still
			// carrying the command info.
			if (meshes.Any())
			{
				OblaLio.Commands.BackToCADCommandInitializer backToCADCommandInitializer = new OblaLio.Commands.BackToCADCommandInitializer(UserInterface.InteractionWindow.ActiveWindow, meshes, extraBodiesCol, true, info);
				try
				{
					result = backToCADCommandInitializer.Execute();
				}
				catch (System.ArgumentException)
				{
					// Argument errors propagate unchanged.
					throw;
				}
				catch (System.Exception ex2)
				{
					// Any other exception propagates only if its inner exception is an
					// ArgumentException. Otherwise it ends here and result keeps its false value.
					if (ex2.InnerException is System.ArgumentException)
					{
						throw ex2.InnerException;
					}
				}
			}
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.AutoSkinResult(result, info);
		}
	}
}
