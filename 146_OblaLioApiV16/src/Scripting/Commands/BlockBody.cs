/*
 * Builds an axis-aligned box from two opposite corner points and merges it into the active design
 * according to the chosen extrude mode. Inside a named session command it sweeps two edge lines
 * into a flat rectangular sheet in the start point's Z plane, extrudes that sheet's faces along Z
 * by the corners' Z difference, then deletes the sheet. A body tracker snapshotted before the
 * command is compared with the document afterwards to decide what to report, so the snapshot has
 * to be taken before any geometry is made.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using LineSegment = OblaLio.Geometry.LineSegment;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class BlockBody
    {
        #region Constructor
        private BlockBody()
        {
        }
        #endregion

        #region Static Methods
        public static BlockBodyResult Create(Point startPoint, Point endPoint, ExtrudeType extrudeMode = ExtrudeType.Add)
        {
            ObjectTracker<OblaLio.INominalBody> tracker = new ObjectTracker<OblaLio.INominalBody>(InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();
            OblaLio.UserInterface.IInteractionWindow window = InteractionWindow.ActiveWindow;
            OblaLio.UserInterface.IDesignContext ctx = window.GetActiveContext<OblaLio.UserInterface.IDesignContext>();

            // Without an active design context nothing is built, and the result depends only on
            // what the tracker reports.
            if (ctx != null)
            {
                OblaLio.UserInterface.Session.Current.ExecuteCommand("CreateBlock", () =>
                {

                    // Corners that share any coordinate are rejected because that would give zero
                    // width, depth or height; for example (0,0,0) and (2,3,0) fail on Z.
                    if (OblaLio.Geometry.Accuracy.EqualDoubles(startPoint.X, endPoint.X) 
                        || OblaLio.Geometry.Accuracy.EqualDoubles(startPoint.Y, endPoint.Y) || OblaLio.Geometry.Accuracy.EqualDoubles(startPoint.Z, endPoint.Z))
                    {
                        throw new ArgumentException("Point coordinates must be unique.");
                    }

                    // For corners (0,0,0) and (2,3,4), startLine runs from (0,0,0) to (0,3,0) and
                    // endLine to (2,0,0); sweeping one along the other gives a 2 by 3 sheet at Z =
                    // 0.
                    var startLine = new LineSegment(Point.Unwrap("startPoint3D", startPoint), new Point3D(startPoint.X, endPoint.Y, startPoint.Z));
                    var endLine = new LineSegment(Point.Unwrap("startPoint3D", startPoint), new Point3D(endPoint.X, startPoint.Y, startPoint.Z));
                    ISolidBody solidBody =
                        DefaultModeler.Modeler.CreateModel().ExtrudeSketch(
                            CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(endLine),
                            CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(startLine),
                            null, true, true, null);

                    INominalBody cylinderNominalBody = NominalBody.Create(CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow), solidBody);

                    // Maps the API enum to the command enum by member name; Enum.Parse throws
                    // ArgumentException if a name has no match.
                    OblaLio.Commands.ExtrudeType type = (OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString());
                    
                    OblaLio.Commands.PullResults result = new OblaLio.Commands.PullResults();
                    // The distance is end Z minus start Z, 4 in the example, so the extruded faces
                    // span from one corner's Z to the other's.
                    OblaLio.Commands.ExtrudeFacesCommand.Extrude(ctx, cylinderNominalBody.Faces, OblaLio.Collections.EmptyCollection<INominalEdge>.Default,
                        OblaLio.Geometry.Direction.DirZ, (endPoint.Z - startPoint.Z), null, type, false , result, out _);
                    // The sheet serves only as the source of faces for the extrusion and is
                    // removed once they have been extruded.
                    cylinderNominalBody.Delete();


                });
            }

            var added = new List<OblaLio.INominalBody>();
            var changed = new List<OblaLio.INominalBody>();
            var removed = new List<OblaLio.INominalBody>();
            tracker.GetChanges(added, changed, removed);
            // Exactly one new body means a new box, returned as its occurrence in the current part
            // after switching to solid view; more than one added body falls through to the removed
            // and changed checks.
            if (added.Count == 1)
            {
                ViewHelper.SetViewMode(InteractionMode.Solid, null);
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.BlockBodyResult(true, OblaLio.Occurrence.GetEquivalentOccurrence(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), added[0]));
            }
            else if (removed.Count > 0)
            {
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.BlockBodyResult(true, OblaLio.Occurrence.GetEquivalentOccurrence(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), removed[0]));
            }
            else if (changed.Count > 0)
            {
                // Bodies altered in place count as success, but no single body is returned.
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.BlockBodyResult(true, null);
            }
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.BlockBodyResult(false, null);
        }
        #endregion
    }
}
