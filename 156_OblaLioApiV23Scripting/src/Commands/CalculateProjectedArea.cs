using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// A class used to calculate the projected area
    /// </summary>
    public class CalculateProjectedArea
    {
        /// <summary>
        /// Calculates the projected area.
        /// </summary>
        /// <param name="bodies">The design body to project.</param>
        /// <param name="plane">The projection plane.</param>
        /// <returns>A <see cref="CalculateProjectedAreaResult"/>.</returns>
        public static CalculateProjectedAreaResult Execute(ISelection bodies, IDatumPlane plane)
        {
            // This overload takes its plane from a datum; the result wraps that datum's underlying
            // plane, not the datum itself.
            var iPlanePlane = DatumPlaneGeneral.Unwrap("plane", plane);
            // Only design bodies are kept from the evaluations, and any other selected object is
            // silently dropped. The list may therefore be empty.
            var cmd = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow,
                                                                    SelectionMethods.GetEvaluations(bodies).OfType<OblaLio.IDesignBody>().ToList(),
                                                                    iPlanePlane.Plane);
            // Success needs both a true result from the command and an area value. When the area
            // is missing, the result reports 0 and false instead of throwing.
            return new CalculateProjectedAreaResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd) && cmd.Area.HasValue, cmd.Area ?? 0, Geometry.Plane.Wrap(iPlanePlane.Plane));
        }

        /// <summary>
        /// Calculates the projected area.
        /// </summary>
        /// <param name="bodies">The design body to project.</param>
        /// <param name="plane">The projection plane.</param>
        /// <returns>A <see cref="CalculateProjectedAreaResult"/>.</returns>
        public static CalculateProjectedAreaResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection bodies, OblaLio.Api.V23.Geometry.Plane plane)
        {
            // Here the geometry plane is unwrapped for the command, but the caller's own plane
            // object is returned in the result.
            var cmd = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow,
                                                                    SelectionMethods.GetEvaluations(bodies).OfType<OblaLio.IDesignBody>().ToList(),
                                                                    OblaLio.Api.V23.Geometry.Plane.Unwrap("plane", plane));
            return new CalculateProjectedAreaResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd) && cmd.Area.HasValue, cmd.Area ?? 0, plane);
        }

        /// <summary>
        /// Calculates the projected area.
        /// </summary>
        /// <param name="bodies">The design body to project.</param>
        /// <param name="plane">The projection plane.</param>
        /// <returns>A <see cref="CalculateProjectedAreaResult"/>.</returns>
        public static CalculateProjectedAreaResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection bodies, OblaLio.Api.V23.Scripting.Selection.ISelection plane)
        {
            // The plane is built from whatever objects are selected. An empty or null evaluation
            // returns a failed result with area 0 and no plane, and no command runs.
            var objs = SelectionMethods.GetEvaluations(plane);
            if (objs == null || objs.Count == 0)
            {
                return new CalculateProjectedAreaResult(false, 0, null);
            }
            var iPlane = OblaLio.PlaneFactory.CreatePlaneFromObjects(objs);
            var cmd = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow,
                                                                    SelectionMethods.GetEvaluations(bodies).OfType<OblaLio.IDesignBody>().ToList(),
                                                                    iPlane);
            // The plane built from the selection is wrapped and returned, so the caller can see
            // which plane was used.
            return new CalculateProjectedAreaResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(cmd) && cmd.Area.HasValue, cmd.Area ?? 0, Geometry.Plane.Wrap(iPlane));
        }
    }
}
