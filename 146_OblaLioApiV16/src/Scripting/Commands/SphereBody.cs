using System;
using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Static entry point for scripted sphere creation; the private constructor keeps it from being
    /// instantiated.
    /// </summary>
    public class SphereBody
    {
        private SphereBody()
        {
        }

        /// <summary>
        /// Creates a sphere from a point representing sphere center and a point lying on sphere surface.
        /// </summary>
        /// <param name="centerpoint">Sphere center.</param>
        /// <param name="endPoint">Point lying on sphere surface.</param>
        /// <param name="extrudeMode">This option is obsolete, use an overload that does not have the ExtrudeType parameter. Operation type.</param>
        public static SphereResult Create(Point centerpoint, Point endPoint, CommandOptions.ExtrudeType extrudeMode = CommandOptions.ExtrudeType.Add)
        {
            // The tracker must be initialized before the command runs so that GetChanges can
            // compare the bodies present before and after it.
            var tracker = new ObjectTracker<INominalBody>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            tracker.Initialize();
            // The enum is converted by name, so every ExtrudeType member exposed here needs a
            // member of the same name in the command enum, or Enum.Parse throws.
            new SketchSphereCommandInitializer((OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString()), Point.Unwrap("centerPoint3d", centerpoint), Point.Unwrap("startPoint3d", endPoint), true).Execute();
            var added = new List<INominalBody>();
            var removed = new List<INominalBody>();
            var modified = new List<INominalBody>();
            tracker.GetChanges(added, removed, modified);
            // Exactly one new body is reported as the created sphere; if two or more are added,
            // this branch is skipped and the modified or removed checks decide the result.
            if (added.Count == 1)
            {
                return new SphereResult(true, Occurrence.GetEquivalentOccurrence<INominalBody>(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), added[0]));
            }
            // When the sphere merges into or cuts an existing body, nothing is added, so the first
            // modified body becomes the result.
            if (modified.Count > 0)
            {
                return new SphereResult(true, Occurrence.GetEquivalentOccurrence<INominalBody>(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), modified[0]));
            }
            // A sphere that only removed bodies still counts as success but has no body to report.
            if (removed.Count > 0)
            {
                return new SphereResult(true, null);
            }
            // No tracked change at all means the command produced nothing.
            return new SphereResult(false, null);
        }

        /// <summary>
        /// Creates a sphere from centerpoint and extrudeMode.
        /// </summary>
        /// <param name="centerpoint">A point representing sphere center.</param>
        /// <param name="radius">Sphere radius.</param>
        /// <param name="extrudeMode">This option is obsolete, use an overload that does not have the ExtrudeType parameter. New or existing body decision.</param>
        public static SphereResult Create(Point centerpoint, double radius, CommandOptions.ExtrudeType extrudeMode = CommandOptions.ExtrudeType.Add)
        {
            //define endpoint x-wise from the center with spheres R to make just a sphere
            Point endPoint = Point.Create(
                centerpoint.X + radius,
                centerpoint.Y,
                centerpoint.Z);
            // For example, center (1, 2, 3) with radius 0.5 gives a surface point of (1.5, 2, 3).
            return Create(centerpoint, endPoint, extrudeMode);                
        }
    }
}
