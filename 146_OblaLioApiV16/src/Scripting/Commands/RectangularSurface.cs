using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Geometry;
using LineSegment = OblaLio.Geometry.LineSegment;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class RectangularSurface
    {
         #region Constructor
        private RectangularSurface()
        {
        }
        #endregion

        #region Static Methods     
        /// <summary>
        /// This API will create a Rectangular surface on screen, PLEASE NOTE:  API running while the active part in focus is a standard part will add geometry inside the part while focus is not set to
        /// the master part, making it appear missing... but it is there and can be seen when the part/assembly tree is expanded to show the part as a child of master. 
        /// </summary>
        /// <param name="width">The rectangular surface's width.</param>
        /// <param name="height">The rectangular surface's height.</param>
        /// <param name="origin">Origin = default start point if not specified.</param>
        /// <returns>RectangularSurfaceResult</returns>  
        public static RectangularSurfaceResult Create(double width, double height, Point? origin = null)
        {
            // Both sides must be positive; a zero side would give a degenerate rectangle.
            Argument.ValueIsPositive("width", width);
            Argument.ValueIsPositive("height", height);
            var newBody = default(OblaLio.INominalBody);

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IDesignContext ctx = window.GetActiveContext<IDesignContext>();
            if (ctx != null)
            {
                Session.Current.ExecuteCommand("CreateRectangle", () =>
                {
                    // Origin defaults to the world origin inside the command when it is omitted.
                    if (origin == null)
                    {
                        origin = Point.Origin;
                    }

                    // The rectangle lies in the XY plane at origin Z; for example origin (1,2,0),
                    // width 3 and height 4 give corners (1,2,0) to (4,6,0).
                    var startLine = new LineSegment(Point.Unwrap("startPoint3D", origin.Value), 
                                                    new Point3D(origin.Value.X + width, origin.Value.Y, origin.Value.Z));
                    var endLine = new LineSegment(Point.Unwrap("startPoint3D", origin.Value), 
                                                  new Point3D(origin.Value.X, origin.Value.Y + height, origin.Value.Z));

                    // Sweeping the Y-direction edge along the X-direction edge yields a single
                    // planar face with the given width and height.
                    OblaLio.Modeler.ISolidBody solidBody =
                        OblaLio.Modeler.DefaultModeler.Modeler.CreateModel()
                            .ExtrudeSketch(CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve> (endLine),
                                CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve> (startLine), null, true,
                                true, null);
                    
                    // The body is created in the context's current part, which may not be the
                    // master part.
                    newBody = NominalBody.CreateComplete(ctx.CurrentPart, solidBody, null, ctx.CurrentLayer,
                        ctx.CreationColor, null, null);

                });
            }

            // newBody stays null when there is no active design context, and the result then
            // reports failure.
            if (newBody != null)
            {
                newBody = Occurrence.GetEquivalentOccurrence(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), newBody);
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.RectangularSurfaceResult(true, newBody);
            }

            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.RectangularSurfaceResult(false, null);
        }

        #endregion
    }
}
