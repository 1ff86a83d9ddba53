/*
 * Runs volume extraction from a script call. Both selections are checked against the attributes on
 * the options overload, every validated item becomes a selection point with no selection info, and
 * these, the option flags and an optional seed point go to the volume extract command initializer.
 * The result reports success only when bodies were created, and those bodies are recorded in the
 * command info. The shorter overload supplies default options and forwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
	public class VolumeExtract
	{
		#region Public methods
		[SelectionValidationAttribute2("VolumeExtract", "selectObject", SelectionType.Body | SelectionType.Face | SelectionType.Edge, -1, ValidationComparer.GreaterThanOrEqualTo, "ScriptSelection", null, "ScriptBodyFaceEdgeSelectionError")]
		[SelectionValidationAttribute2("VolumeExtract", "secondarySelection", SelectionType.Face | SelectionType.Edge, -1, ValidationComparer.GreaterThanOrEqualTo, "ScriptSecondarySelection", null, "ScriptFaceSelectionError")]
		[LocalizedParameter("options", "ScriptOptions", null)]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.VolumeExtractResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, OblaLio.Api.V23.Scripting.Selection.ISelection secondarySelection, OblaLio.Api.V23.Scripting.Commands.CommandOptions.VolumeExtractOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// Both attributes are read together; passing the parameter name to SelectionValid
			// picks the attribute that applies to each selection.
			List<OblaLio.Scripting.SelectionValidationAttribute2> list = ((IEnumerable<object>) ((System.Reflection.MethodInfo) System.Reflection.MethodBase.GetCurrentMethod()).GetCustomAttributes(typeof (OblaLio.Scripting.SelectionValidationAttribute2))).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList<OblaLio.Scripting.SelectionValidationAttribute2>();
			ICollection<IEvaluation> evaluations1 = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid((ICollection<OblaLio.Scripting.SelectionValidationAttribute2>) list, selectObject, "selectObject");
			ICollection<IEvaluation> evaluations2 = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid((ICollection<OblaLio.Scripting.SelectionValidationAttribute2>) list, secondarySelection, "secondarySelection");
			if (options == null)
				options = new OblaLio.Api.V23.Scripting.Commands.CommandOptions.VolumeExtractOptions();
			// The seed point stays null unless the options carry one, and only then is it
			// unwrapped to a geometry point.
			OblaLio.Geometry.Point3D? seedPoint = new OblaLio.Geometry.Point3D?();
			if (options.SeedPoint != null)
				seedPoint = new OblaLio.Geometry.Point3D?(OblaLio.Api.V23.Geometry.Point.Unwrap("point", options.SeedPoint.Point));
			if (info == null)
				info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
			bool created;
			CreateVolumeExtractBodyCommandInitializer extractBodyCommandInitializer = CreateVolumeExtractBodyCommand.CreateInitializer(InteractionWindow.ActiveWindow, (ICollection<SelectionPoint>) evaluations1.Select<IEvaluation, SelectionPoint>((Func<IEvaluation, SelectionPoint>) (e => new SelectionPoint(e, (ISelectionInfo) null))).ToList<SelectionPoint>(), (ICollection<SelectionPoint>) evaluations2.Select<IEvaluation, SelectionPoint>((Func<IEvaluation, SelectionPoint>) (e => new SelectionPoint(e, (ISelectionInfo) null))).ToList<SelectionPoint>(), options.MergeCreatedVolume, options.ImprintCappingEdges, options.CreateShareTopology, true, true, out created, seedPoint, info);
			((CommandInitializer) extractBodyCommandInitializer).Execute();
			// Success needs at least one result body and a non-null info, which is created above
			// when the caller gave none; the bodies are added to info before returning.
			if (extractBodyCommandInitializer.ResultVolumeBodies.Count > 0 && info != null)
			{
				info.AddToCreated((ICollection<IEvaluation>) extractBodyCommandInitializer.ResultVolumeBodies.Cast<IEvaluation>().ToList<IEvaluation>());
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.VolumeExtractResult(true, info);
			}
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.VolumeExtractResult(false, info);
		}

		/// <summary>
		/// Forwards to the options overload with a new default VolumeExtractOptions, so both paths
		/// share the same validation and result handling.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.VolumeExtractResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, OblaLio.Api.V23.Scripting.Selection.ISelection secondarySelection, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
		{
			OblaLio.Api.V23.Scripting.Commands.CommandOptions.VolumeExtractOptions options = new OblaLio.Api.V23.Scripting.Commands.CommandOptions.VolumeExtractOptions();
			return OblaLio.Api.V23.Scripting.Commands.VolumeExtract.Create(selectObject, secondarySelection, options, commandInfo);
		}
		#endregion
	}
}
