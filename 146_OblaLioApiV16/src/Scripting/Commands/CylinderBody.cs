/*
 * Creates a cylinder from a center point and two further points through the platform's three-point
 * cylinder command, combining it with the model by the chosen extrude mode. A body tracker is
 * initialized before the command runs and queried afterwards. The added, removed and changed lists
 * are then checked in that order to pick the result. Only a single added body or the first removed
 * body is handed back, mapped to its occurrence in the current part.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class CylinderBody
    {
        #region Constructor
        private CylinderBody()
        {
        }
        #endregion

        #region Static Methods
        public static CylinderBodyResult Create(Point centerPoint, Point startPoint, Point endPoint, ExtrudeType extrudeMode = ExtrudeType.Add)
        {
            ObjectTracker<OblaLio.INominalBody> tracker = new ObjectTracker<OblaLio.INominalBody>(InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();
            // The conversion goes by member name, so each API extrude mode needs a command mode
            // with the same name or Enum.Parse throws ArgumentException.
            OblaLio.Commands.ExtrudeType type = (OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString());
            // Execute runs the command against the root context with all three points converted to
            // the platform's 3D point type.
            new OblaLio.Commands.Sketch3PointCylinderCommandInitializer(InteractionWindow.ActiveWindow.RootContext, 
                type, Point.Unwrap("centerPoint3d", centerPoint), Point.Unwrap("startPoint3d", startPoint), 
                Point.Unwrap("startPoint3d", endPoint), false, null).Execute();
            var added = new List<OblaLio.INominalBody>();
            var changed = new List<OblaLio.INominalBody>();
            var removed = new List<OblaLio.INominalBody>();
            tracker.GetChanges(added, changed, removed);
            if (added.Count == 1)
            {
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(true, OblaLio.Occurrence.GetEquivalentOccurrence(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), added[0]));
            }
            else if (removed.Count > 0)
            {
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(true, OblaLio.Occurrence.GetEquivalentOccurrence(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), removed[0]));
            }
            else if (changed.Count > 0)
            {
                // Changes to existing bodies alone report success without a body.
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(true, null);
            }
            // No tracked change at all is reported as failure.
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(false, null);
        }
        #endregion
    }
}
