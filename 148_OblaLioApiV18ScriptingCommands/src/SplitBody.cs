using System;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Intersect;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V18.Geometry.Plane;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
	/// <summary>
	/// Provides methods to split a body into multiple bodies with another face, plane or edge loop.
	/// </summary>
	public class SplitBody
	{
		/// <summary>
		/// Private so the class is used only through its static methods.
		/// </summary>
		private SplitBody()
		{
		}

		/// <summary>
		/// Split a body into multiple bodies with faces.
		/// </summary>
		/// <param name="bodySelection">Bodies to split</param>
		/// <param name="toolFaces">Faces to split the <paramref name="bodySelection"/> by</param>
		/// <param name="extendSurfaces">Makes split faces.</param>
		/// <example>
		/// <code>
		/// SplitBody.ByCutter(BodySelection, ToolFaceSelection, true);
		/// </code>
		/// </example>
		/// <returns>A list of split bodies and removed items.</returns>
		[SelectionValidation("SplitBody", "bodySelection", "Select Bodies to split", SelectionType.Body, 0, ValidationComparer.GreaterThan, "The SplitBodies command requires at least one Body selection")]
		[SelectionValidation("SplitBody", "toolFaces", "Select a Face, Plane, or Edge loop", SelectionType.Face | SelectionType.Datum | SelectionType.Edge, 0, ValidationComparer.GreaterThan, "The SplitBodies command requires a Face, Datum, or Edge loop selection")]
		public static SplitBodyResult ByCutter(ISelection bodySelection, ISelection toolFaces, bool extendSurfaces, ICommandInfo info = null)
		{
			// Validation rules come from the SelectionValidation attributes on this exact
			// overload, so these attributes and the parameter names passed below must stay in step
			// with the signature.
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			var bodyResults = SelectionValidation.SelectionValid(attributes, bodySelection, "bodySelection");
			var toolResults = SelectionValidation.SelectionValid(attributes, toolFaces, "toolFaces");
			var SelBodies = bodyResults.Filter<INominalBody>().ToList();
			if (!SelBodies.Any())
			{
				throw new ArgumentException("No bodies selected");
			}
			// Only faces are passed as tools here, even though the validation also accepts datums
			// and edges; a selection of only datums or edges ends in "No tools selected".
			var toolSelectedFaces = toolResults.Filter<INominalFace>().ToList();
			if (!toolSelectedFaces.Any())
			{
				throw new ArgumentException("No tools selected");
			}
			// A temporary command info is created when the caller gives none, so the result always
			// has an info to report added and removed items through.
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// The document is taken from the active window, so this needs an open interactive
			// window.
			var cmdInit = new SliceBodyByFacesCommandInitializer(InteractionWindow.ActiveWindow.Document, SelBodies, toolSelectedFaces, extendSurfaces, new OblaLio.CommandResults(), info);
			var bRes = cmdInit.Execute();

			return new SplitBodyResult(bRes, info);
		}

		/// <summary>
		/// Split a body into multiple bodies by a slicer.
		/// </summary>
		/// <param name="bodySelection">Bodies to split</param>
		/// <param name="slicer">Face, Plane, or Edge loop to split the <paramref name="bodySelection"/> by</param>
		/// <example>
		/// <code>
		/// SplitBody.ByCutter(BodySelection, FaceSelection);
		/// </code>
		/// </example>
		/// <returns>A list of split bodies and removed items.</returns>
		[SelectionValidation("SplitBody", "bodySelection", "Select Bodies to split", SelectionType.Body, 0, ValidationComparer.GreaterThan, "The SplitBodies command requires at least one Body selection")]
		[SelectionValidation("SplitBody", "slicer", "Select a Face, Plane, or Edge loop", SelectionType.Face | SelectionType.Datum | SelectionType.Edge, 0, ValidationComparer.GreaterThan, "The SplitBodies command requires a Face, Datum, or Edge loop selection")]
		public static SplitBodyResult ByCutter(ISelection bodySelection, ISelection slicer, ICommandInfo info = null)
		{
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			var bodyResults = SelectionValidation.SelectionValid(attributes, bodySelection, "bodySelection");
			var slicerResults = SelectionValidation.SelectionValid(attributes, slicer, "slicer");
			var bRes = false;
			var SelBodies = bodyResults.Filter<INominalBody>().ToList();
			if (!SelBodies.Any())
			{
				throw new ArgumentException("No bodies selected");
			}

			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			var datums = slicerResults.Filter<IDatum>().ToList();
			// Datum slicers are tried first; if the datum command reports added items, its result
			// is returned and any face or edge loop in the same selection is ignored.
			if (datums.Count > 0)
			{
				//Split the body by planes
				var spCommand = new SliceBodyByDatumCommandInitializer(SelBodies, datums, new OblaLio.CommandResults(), info);
				bRes = spCommand.Execute();

				if (spCommand.AddedItems != null)
				{
					return new SplitBodyResult(bRes, info);
				}
			}

			// Only reached when there are no datums or the datum command added nothing. The first
			// evaluation that yields a plane wins, and the rest of the slicer selection is not
			// used.
			var plane = slicer.GetEvaluations().Select(GetPlane).FirstOrDefault(s => s != null);

			if (!datums.Any() && plane == null)
			{
				throw new ArgumentException("No tools selected");
			}
			if (plane != null)
			{
				// Hands off to the plane overload, so the bodies are validated again there against
				// that method's own attributes.
				return ByCutter(bodySelection, Plane.Wrap(plane), info);
			}

			// Reached only when datums were given but the datum command added nothing and no plane
			// could be derived; bRes then holds the datum command's result.
			return new SplitBodyResult(bRes, info);
		}

		/// <summary>
		/// Split a body into multiple bodies by a plane.
		/// </summary>
		/// <param name="bodySelection">Body to split</param>
		/// <param name="plane">Plane to split the <paramref name="bodySelection"/> by</param>
		/// <example>
		/// <code>
		/// SplitBody.ByCutter(BodySelection, plane);
		/// </code>
		/// </example>
		/// <returns>A list of split bodies and removed items.</returns>
		[SelectionValidation("SplitBody", "bodySelection", "Select Bodies to Split", SelectionType.Body, 0, ValidationComparer.GreaterThan, "The SplitBody command can only be performed on Bodies")]
		public static SplitBodyResult ByCutter(ISelection bodySelection, Plane plane, ICommandInfo info = null)
		{
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			// A null parameter name is passed here, unlike the other overloads, which pass their
			// own parameter names.
			var bodyResults = SelectionValidation.SelectionValid(attributes, bodySelection, null);
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			var nomBodies = bodyResults.Filter<INominalBody>().ToList();
			if (!nomBodies.Any())
			{
				throw new ArgumentException("No bodies selected");
			}

			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			// The wrapper is removed because the slice command works on the underlying plane.
			var cmdInit = new SliceBodyByPlaneCommandInitializer(nomBodies, plane.RemoveWrapper(), new OblaLio.CommandResults(), null, info);
			var bRes = cmdInit.Execute();
			return new SplitBodyResult(bRes, info);
		}

		private static IPlane GetPlane(IEvaluation eval)
		{
			var plane = PlaneFactory.GetPlaneFromObject(eval);
			// When the evaluation is not itself a plane, a tool plane is built from a one-point
			// selection around it, which can let an edge loop or face define the cutting plane.
			return plane ?? ToolPlaneFactory.CreatePlaneFromSelection(CollectionHelper.Create(new[] { new SelectionPoint(eval) }));
		}
	}
}
