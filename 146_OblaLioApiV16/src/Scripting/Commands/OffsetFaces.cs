using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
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
    /// Contains a scriptable methods to offset a selection of faces.
    /// </summary>
    public class OffsetFaces
    {
        private OffsetFaces()
        {
        }

        /// <summary>
        /// Offsets the selected faces in a given direction.
        /// </summary>
        /// <param name="selectObject">The faces to offset</param>
        /// <param name="offset">The distance offset</param>
        /// <param name="direction">The direction of offset</param>
        /// <param name="options"> Options for face offset command</param>
        /// <returns>true is the faces were offset</returns>
        public static CommandResult Execute(ISelection selectObject, double offset, Geometry.Direction direction, OffsetFaceOptions options)
        {
            // Only faces count here. Edges, datums and other selections are dropped before the
            // empty check.
            var selEvaluations = SelectionMethods.GetEvaluations(selectObject);
            List<INominalFace> selections;
            selections = System.Linq.Enumerable.ToList(selEvaluations.Filter<INominalFace>());

            if (!selections.Any())
            {
                throw new ArgumentException("No faces selected");
            }

            // Localize
            // Idea is to avoid having command option types in the high local interface
            var localOffsetMode = (OffsetMode)System.Enum.Parse(typeof(OffsetMode), options.OffsetMode.ToString());
            var localExctrudeType = (ExtrudeTypeE)System.Enum.Parse(typeof(ExtrudeTypeE), options.ExtrudeType.ToString());

            // This overload always uses the multi-face constructor with an explicit direction,
            // even when only one face is selected.
            OffsetFacesCommand offsetFaceCommand = new OffsetFacesCommand(
                InteractionWindow.ActiveWindow,
                offset,
                Geometry.Direction.Unwrap("direction", direction),
                localOffsetMode, // Nullable!
                selections,
                options.Copy,
                localExctrudeType
            );

            return new CommandResult(Session.Current.ExecuteCommand(offsetFaceCommand));
        }

        /// <summary>
        /// Offsets the selected faces in their normal directions.
        /// </summary>
        /// <param name="selectObject">The faces to offset</param>
        /// <param name="offset">The distance to offset</param>
        /// <param name="options"> Options for face offset command</param>
        /// <returns>true is the faces were offset</returns>
        public static CommandResult Execute(ISelection selectObject, double offset, OffsetFaceOptions options)
        {
            var selEvaluations = SelectionMethods.GetEvaluations(selectObject);
            List<INominalFace> selections;
            selections = System.Linq.Enumerable.ToList(selEvaluations.Filter<INominalFace>());

            if (!selections.Any())
            {
                throw new ArgumentException("No faces selected");
            }

            // Localize
            // Idea is to avoid having command option types in the high local interface
            var localOffsetMode = (OffsetMode)System.Enum.Parse(typeof(OffsetMode), options.OffsetMode.ToString());
            var localExctrudeType = (ExtrudeTypeE)System.Enum.Parse(typeof(ExtrudeTypeE), options.ExtrudeType.ToString());

            OffsetFacesCommand offsetFaceCommand;
            // With several faces no shared direction is given, so null is passed. A single face
            // goes to the constructor that offsets one face along its own normal.
            if (selections.Count > 1)
            {
                offsetFaceCommand = new OffsetFacesCommand(
                    InteractionWindow.ActiveWindow,
                    offset,
                    null,
                    localOffsetMode, // Nullable!
                    selections,
                    options.Copy,
                    localExctrudeType
                );
            }
            else
            {
                // The count is at least one here, so First() cannot throw.
                offsetFaceCommand = new OffsetFacesCommand(
                    InteractionWindow.ActiveWindow,
                    offset,
                    localOffsetMode, // Nullable!
                    selections.First(),
                    options.Copy,
                    localExctrudeType
                );
            }

            // Failure is reported as a false result, not an exception.
            return new CommandResult(Session.Current.ExecuteCommand(offsetFaceCommand));
        }
    }
}
