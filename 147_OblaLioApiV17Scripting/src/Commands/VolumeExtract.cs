using System.Linq;
using JetBrains.Annotations;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using Point3D = OblaLio.Geometry.Point3D;
using VolumeExtractResult = OblaLio.Api.V17.Scripting.Commands.CommandResults.VolumeExtractResult;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Contains methods for the VolumeExtract commad.
    /// </summary>
    public class VolumeExtract
    {
        /// <summary>
        /// Creates the Volume Extract command
        /// </summary>
        /// <param name="selectObject">The object to perform the Volume Extract on.</param>
        /// <param name="secondarySelection">The secondary object to perform the Volume Extract on.</param>
        /// <param name="options">Options indicating options when creating the new volume.</param>
        /// <param name="info">Optional info passed from script.</param>
        [UsedImplicitly()]
        public static VolumeExtractResult Create(ISelection selectObject, ISelection secondarySelection, VolumeExtractOptions options, ICommandInfo info = null)
        {
            if (options == null)
            {
                options = new VolumeExtractOptions();
            }
            // The seed point is optional. Without one, null is passed on to the command.
            Point3D? seedPt = null;
            if (options.SeedPoint != null)
            {
                seedPt = Point.Unwrap("point", options.SeedPoint.Point);
            }

            // The cast to ICommandInfo can yield null. The result then always reports failure,
            // even when volumes were created.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            bool success;
            // The success value filled in here is not used. The result is decided from
            // ResultVolumeBodies after Execute runs.
            var initializer = CreateVolumeExtractBodyCommand.CreateInitializer(
				InteractionWindow.ActiveWindow,
                SelectionMethods.GetEvaluations(selectObject).Select((e) => new SelectionPoint(e)).ToList(),
                SelectionMethods.GetEvaluations(secondarySelection).Select((e) => new SelectionPoint(e)).ToList(),
                options.MergeCreatedVolume, 
                options.ImprintCappingEdges, 
                false, 
                false, 
                true,
                out success, 
                seedPt,
                info);
            initializer.Execute();

			// Reports success only when at least one volume body was created and there is an info
			// to record it in.
			if (initializer.ResultVolumeBodies.Count > 0 && info!=null)
			{
                info.AddToCreated(initializer.ResultVolumeBodies.Cast<IEvaluation>().ToList());
                return new VolumeExtractResult(true, info);
            }
            return new VolumeExtractResult(false, info);
        }

        /// <summary>
        /// Creates the Volume Extract command
        /// </summary>
        /// <param name="selectObject">The object to perform the Volume Extract on.</param>
        /// <param name="secondarySelection">The secondary object to perform the Volume Extract on.</param>
        /// <param name="commandInfo">Optional info passed from script.</param>
        [UsedImplicitly()]
        public static VolumeExtractResult Create(ISelection selectObject, ISelection secondarySelection, ICommandInfo commandInfo = null)
        {
            var options = new VolumeExtractOptions();
            return Create(selectObject, secondarySelection, options, commandInfo);
        }
    }
}
