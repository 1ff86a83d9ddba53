/*
 * Three Execute overloads compute the projected area of the design bodies in a selection onto a
 * plane, given as a datum plane, as a wrapped plane, or as a selection that a plane is built from.
 * Each overload resolves an internal geometry plane and keeps only the design bodies from the
 * selection. It then builds a body-mode creation command for the active window and runs it through
 * the current session. Success is reported only when the command ran and produced an area; a
 * missing area is reported as 0, and the result carries the plane that was used.
 */
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Modeler;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Linq;
using OblaLio.Internal.Scripting.Attributes;
using CommandAttribute = OblaLio.Internal.Scripting.Attributes.CommandAttribute;
using Plane = OblaLio.Api.V17.Geometry.Plane;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Calculate projected area command class
    /// </summary>
    public class CalculateProjectedArea
    {
        /// <summary>
        ///  Execute the Calculate projected area command
        /// </summary>
        /// <param name="bodies"> to be calculated</param>
        /// <param name="plane">single dimension</param>
        [Command(IsQuery = true)]
        public static CalculateProjectedAreaResult Execute(ISelection bodies, IDatumPlane plane)
        {
            // The datum plane is unwrapped and explicitly cast to IPlanarEvaluation to read its
            // plane; the cast throws InvalidCastException if the unwrapped object is not of that
            // type.
            OblaLio.Geometry.IPlane geomPlane = ((IPlanarEvaluation)DatumPlaneGeneral.Unwrap(nameof(plane), plane)).Plane;           
            // OfType drops every evaluation that is not a design body, so other items in the
            // selection are ignored instead of rejected.
            CalculateProjectedAreaCreationCommand command = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow, bodies.GetEvaluations().OfType<OblaLio.IDesignBody>().ToList(),
                geomPlane, ProjectedAreaMode.Body);
            
            bool result = Session.Current.ExecuteCommand(command);
            // Both conditions are needed: if the command runs but leaves Area null, the result is
            // (false, 0, plane).
            return new CalculateProjectedAreaResult(result && command.Area.HasValue, command.Area ?? 0, Plane.Wrap(geomPlane));
        }

        /// <summary>
        ///  Execute the Calculate projected area command
        /// </summary>
        /// <param name="bodies"> to be calculated</param>
        /// <param name="plane">single dimension</param>
        [Command(IsQuery = true)]
        public static CalculateProjectedAreaResult Execute(ISelection bodies, Plane plane)
        {
            CalculateProjectedAreaCreationCommand command = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow, bodies.GetEvaluations().OfType<OblaLio.IDesignBody>().ToList(),
                Plane.Unwrap(nameof(plane), plane), ProjectedAreaMode.Body);

            bool result = Session.Current.ExecuteCommand(command);
            // The caller's plane object is returned as given, since no internal plane had to be
            // wrapped here.
            return new CalculateProjectedAreaResult(result && command.Area.HasValue, command.Area ?? 0, plane);
        }

        /// <summary>
        ///  Execute the Calculate projected area command
        /// </summary>
        /// <param name="bodies"> to be calculated</param>
        /// <param name="plane">single dimension</param>
            
        [Command(IsQuery = true)]
        public static CalculateProjectedAreaResult Execute(ISelection bodies, ISelection plane)
        {
            var planeEvaluations = plane.GetEvaluations();
            // A null or empty plane selection fails with area 0 and a null plane, before any
            // command is built.
            if (planeEvaluations == null || planeEvaluations.Count == 0)
            {
              return new CalculateProjectedAreaResult(false,0,null);
            }
            // The factory derives one plane from the whole list of selected objects.
            OblaLio.Geometry.IPlane geomPlane = PlaneFactory.CreatePlaneFromObjects(planeEvaluations);

            CalculateProjectedAreaCreationCommand command = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow, bodies.GetEvaluations().OfType<OblaLio.IDesignBody>().ToList(),
                geomPlane, ProjectedAreaMode.Body);

            bool result = Session.Current.ExecuteCommand(command);
            return new CalculateProjectedAreaResult(result && command.Area.HasValue, command.Area ?? 0, Plane.Wrap(geomPlane));
        }
    }
}
