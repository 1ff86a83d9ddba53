using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Modeler;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class CircularSurface
    {
        #region Constructor
        private CircularSurface()
        {
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// This API will create a circular surface on screen, PLEASE NOTE:  API running while the active part in focus is a standard part will add geometry inside the part while focus is not set to
        /// the master part, making it appear missing... but it is there and can be seen when the part/assembly tree is expanded to show the part as a child of master. 
        /// </summary> 
        ///<param name="radius">The circular surface's radius.</param>
        ///<param name="zDir">The circular surface's direction.</param>
        ///<param name="origin">Origin = default start point if not specified.</param>
        ///<returns>CircularSurfaceResult</returns>
        public static CircularSurfaceResult Create(double radius, Direction zDir, Point? origin = null)
        {
            // A zero or negative radius is rejected before any geometry is built.
            Argument.ValueIsPositive("radius", radius);

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IDesignContext ctx = window.GetActiveContext<IDesignContext>();
            var newBody = default(OblaLio.INominalBody);

            if (ctx != null)
            {
                Session.Current.ExecuteCommand("CreateCircle", () =>
                {
                    // Origin defaults to the world origin when omitted; the change happens inside
                    // the command lambda, before origin is used.
                    if (origin == null)
                    { 
                        origin = Point.Origin; 
                    }

                    // The circle lies in the plane through origin whose normal is zDir.
                    var profile = new CircleProfile(Plane.Create(Frame.Create(origin.Value, zDir)), radius);

                    // This radial segment runs from the centre to a point one radius away,
                    // perpendicular to zDir; sweeping the circle boundary along it gives a flat
                    // disc face rather than a closed solid.
                    var edgeCurve = new OblaLio.Geometry.LineSegment(Point.Unwrap("startPoint3D", origin.Value), 
                                                    Point.Unwrap("other", origin.Value + ((zDir.ArbitraryPerpendicular.UnitVector) * radius)));

                    var solidBody = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().
                        ExtrudeSketch((ICollection<OblaLio.Geometry.ITrimmedCurve>)TrimmedCurve.Unwrap("curve", profile.Boundary), CollectionHelper.Create<OblaLio.Geometry.ITrimmedCurve>(edgeCurve), null, true, true, null);
                    
                    // The body goes into the context's current part, which is why it can sit
                    // outside the master part when another part has focus.
                    newBody = NominalBody.CreateComplete(ctx.CurrentPart, solidBody, null, ctx.CurrentLayer, ctx.CreationColor, null, null);
                });
            }

            // newBody stays default when there is no design context, so the result then reports
            // failure.
            if (newBody != default(INominalBody))
            {
                // The body is mapped to its occurrence under the current part so the caller gets
                // an object in the window's context.
                newBody = Occurrence.GetEquivalentOccurrence(CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), newBody);
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CircularSurfaceResult(true,newBody);
            }

            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CircularSurfaceResult(false, null);
        }

        #endregion
    }
}
