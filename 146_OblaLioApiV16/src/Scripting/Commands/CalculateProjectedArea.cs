using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    using IDesignBody = OblaLio.IDesignBody;

    /// <summary>
    /// This class contains the Calculate Projected Area command.
    /// </summary>
    public class CalculateProjectedArea
    {
        /// <summary>Calculates the projected area of bodies.</summary>
        /// <param name="bodies">The bodies for which the projected area is to be calculated.</param>
        /// <param name="plane">The plane to which the projection is made.</param>
        /// <returns>A result containing information about the calculation results</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.CalculateProjectedArea.Execute(OblaLio.Api.V16.Scripting.Selection.ISelection,IDatumPlane)" />
        /// <since>19.2</since>
        public static CalculateProjectedAreaResult Execute(ISelection bodies, IDatumPlane plane)
        {
            // The datum plane's geometry is used, and the result wraps a new Plane built from it
            // rather than returning the datum itself.
            var planeGeometry = DatumPlaneGeneral.Unwrap("plane", plane).Plane;

            // Evaluations that are not IDesignBody are dropped silently, so an empty body list
            // still reaches the command.
            var commandlogic = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow,
                                                                         SelectionMethods.
                                                                             GetEvaluations(
                                                                                 bodies).OfType<IDesignBody>().ToList(),
                                                                         planeGeometry,
                                                                         ProjectedAreaMode.AllObjects);

            // Success needs both a successful command and an Area value; when Area has none, the
            // reported area is 0.
            return new CalculateProjectedAreaResult(Session.Current.ExecuteCommand(commandlogic) && commandlogic.Area.HasValue, commandlogic.Area.GetValueOrDefault(),
                                                    Api.V16.Geometry.Plane.Wrap(planeGeometry));
        }

        /// <summary>Calculates the projected area of bodies.</summary>
        /// <param name="bodies">The bodies for which the projected area is to be calculated.</param>
        /// <param name="plane">The plane to which the projection is made.</param>
        /// <returns>A result containing information about the calculation results</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.CalculateProjectedArea.Execute(OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Geometry.Plane)" />
        /// <since>18.1</since>
        public static CalculateProjectedAreaResult Execute(ISelection bodies, Api.V16.Geometry.Plane plane)
        {
            // This overload takes raw plane geometry and returns the caller's plane object
            // unchanged in the result.
            var commandlogic = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow,
                                                                        SelectionMethods.
                                                                            GetEvaluations(
                                                                                bodies).OfType<IDesignBody>().ToList(),
                                                                        Api.V16.Geometry.Plane.Unwrap("plane", plane),
                                                                        ProjectedAreaMode.AllObjects);
            
            return new CalculateProjectedAreaResult(Session.Current.ExecuteCommand(commandlogic) && commandlogic.Area.HasValue, commandlogic.Area.GetValueOrDefault(),
                                                    plane);
        }

        /// <summary>Calculates the projected area of bodies.</summary>
        /// <param name="bodies">The bodies for which the projected area is to be calculated.</param>
        /// <param name="plane">The plane or face to which the projection is made.</param>
        /// <returns>A result containing information about the calculation results</returns>
        /// <intmlink target="M:OblaLio.Api.V16.Scripting.Commands.CalculateProjectedArea.Execute(OblaLio.Api.V16.Scripting.Selection.ISelection,OblaLio.Api.V16.Scripting.Selection.ISelection)" />
        public static CalculateProjectedAreaResult Execute(ISelection bodies, ISelection plane)
        {
            // An empty plane selection returns failure with area 0 and no plane, before any
            // command runs.
            var planeEvaluations = SelectionMethods.GetEvaluations(plane);
            if (planeEvaluations == null || planeEvaluations.Count == 0)
            {
                return new CalculateProjectedAreaResult(false, 0, null);
            }
            // The plane is built from all the selected objects, so faces as well as planes can set
            // the projection plane.
            var planeGeometry = PlaneFactory.CreatePlaneFromObjects(planeEvaluations);
            var commandlogic = new CalculateProjectedAreaCreationCommand(InteractionWindow.ActiveWindow,
                                                            SelectionMethods.
                                                                GetEvaluations(
                                                                    bodies).OfType<IDesignBody>().ToList(),
                                                                    planeGeometry,
                                                            ProjectedAreaMode.AllObjects);
            return new CalculateProjectedAreaResult(Session.Current.ExecuteCommand(commandlogic) && commandlogic.Area.HasValue, commandlogic.Area.GetValueOrDefault(),
                                                    Api.V16.Geometry.Plane.Wrap(planeGeometry));
        }
    }
}
