using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using DirectionE = OblaLio.Geometry.Direction;
using ExtrudeTypeE = OblaLio.Commands.ExtrudeType;
using PointE = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Contains a scriptable method to thicken a selection of faces.
    /// </summary>
    public class ThickenFaces
    {
        private ThickenFaces()
        {
        }

        /// <summary>
        /// Thickens the selected faces in a given direction.
        /// </summary>
        /// <param name="selectObject">The faces to thicken</param>
        /// <param name="direction">The direction of thickening</param>
        /// <param name="value">The thickness</param>
        /// <param name="options"> Options for face thicken command</param>
        /// <returns>true if the faces were thickened</returns>
        public static CommandResult Execute(ISelection selectObject, Geometry.Direction direction, double value, ThickenFaceOptions options)
        {
            // Only faces are thickened. Other selected items are dropped before the empty check.
            var selEvaluations = SelectionMethods.GetEvaluations(selectObject);
            List<INominalFace> selections;
            selections = System.Linq.Enumerable.ToList(selEvaluations.Filter<INominalFace>());

            if (!selections.Any())
            {
                throw new ArgumentException("No faces selected");
            }

            // Localize
            // Idea is to avoid having command option types in the high local interface
            var localExctrudeType = (ExtrudeTypeE)System.Enum.Parse(typeof(ExtrudeTypeE), options.ExtrudeType.ToString());
            // The third geometry flag is fixed to true, as in the extrude commands.
            var geomOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);

            // The supplied direction and the SelectDirection option are both passed to the
            // command. The last argument is always true.
            var thickenCommand = new ThickenFacesCommand(
                InteractionWindow.ActiveWindow.RootContext,
                selections,
                value,
                Geometry.Direction.Unwrap("direction", direction),
                options.SelectDirection, 
                options.PullSymmetric, 
                geomOptions,
                localExctrudeType,
                new PullResults(),
                true
            );

            // The session's execution result is returned directly, so a failed thicken gives
            // false.
            return new CommandResult(Session.Current.ExecuteCommand(thickenCommand));
        }
    }
}
