// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing.Drawing2D;
	using OblaLio;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Scripting.Commands;
	using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
	using OblaLio.Api.V23.Scripting.Commands.CommandResults;
	using OblaLio.Api.V23.Scripting.Helpers;
	using OblaLio.Api.V23.Scripting.Selection;
	using OblaLio.Commands.Script;
	using OblaLio.Collections;
	using OblaLio.Scripting;
	using OblaLio.Modeler;
	using OblaLio.UserInterface;
	using Argument = OblaLio.Api.V23.Argument;
	using Task = OblaLio.Task;

	/// <summary>
	/// Creates a surface of a given radius around a specified direction axis.
	/// </summary>
	public class CircularSurface
	{
        /// <summary>
        /// The private constructor leaves the static Create as the only way in; the class holds no
        /// state of its own.
        /// </summary>
        private CircularSurface() { }

        /// <summary>
        /// Creates a surface of a given radius around a specified direction axis.
        /// </summary>
        /// <param name="radius">Radius.</param>
        /// <param name="zDir">Z (normal) Direction.</param>
        /// <param name="origin">Origin.</param>
        /// <returns>CircularSurfaceResult</returns>
        /// <exception cref="System.ArgumentException">
        /// No body could be created.
        /// </exception>
        [ValueParameter("radius", ScriptValueType.Length, -Double.MaxValue, Double.MaxValue, true, "ScriptRadius", default(string))]
        [LocalizedParameter("zDir", "ScriptzDir", null)]
        [LocalizedParameter("origin", "ScriptOrigin", null)]
        public static CircularSurfaceResult Create(double radius, Direction zDir, Point? origin = default(Point?))
        {
            // The radius is checked before the active window is read, so if this check throws, no
            // command is started and the model is not touched.
            Argument.ValueIsPositive("radius", radius);
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            // When the active window has no design context, the command block is skipped,
            // nominalBody stays null and Create returns a failed result instead of throwing.
            IDesignContext designContext = activeWindow.GetActiveContext<IDesignContext>();
            INominalBody nominalBody = null;
            if (designContext != null)
            {
                // The lambda writes to nominalBody and origin, which are captured from the
                // enclosing method; the success check below reads nominalBody after ExecuteCommand
                // returns.
                Session.Current.ExecuteCommand("CreateCircle", (Task)(() =>
                {
                    if (!origin.HasValue)
                    {
                        // A missing origin defaults to Point.Origin. Because origin is captured,
                        // the lines below use this defaulted value.
                        origin = new Point?(Point.Origin);
                    }


                    // Create a 2D sketch circle
                    OblaLio.Api.V23.Geometry.CircleProfile profile = new OblaLio.Api.V23.Geometry.CircleProfile(Plane.Create(Frame.Create(origin.Value, zDir)), radius, default(PointUV), 0.0);

                    // Create a 2D sketch line
                    OblaLio.Geometry.ITrimmedCurve lineSegment = (OblaLio.Geometry.ITrimmedCurve)new OblaLio.Geometry.LineSegment(Point.Unwrap("startPoint3D", origin.Value), Point.Unwrap("other", origin.Value + zDir.ArbitraryPerpendicular.UnitVector * radius));
                    // The circle's boundary is passed as the sketch profile and the single line
                    // segment as the path. The segment starts at the origin and runs one radius
                    // along zDir.ArbitraryPerpendicular; for example, origin (0,0,0) with radius 2
                    // gives a path ending 2 units from the origin, perpendicular to zDir.
                    ISolidBody solid = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch((ICollection<OblaLio.Geometry.ITrimmedCurve>)TrimmedCurve.Unwrap("curve", ((OblaLio.Api.V23.Geometry.Profile)profile).Boundary), (ICollection<OblaLio.Geometry.ITrimmedCurve>)CollectionHelper.Create((OblaLio.Geometry.ITrimmedCurve)lineSegment), (CopyTracker)null, true, true, (ICollection<OblaLio.Geometry.ITrimmedCurve>)null);
                    // The solid is added to the design context's current part, on its current
                    // layer and in its creation color; the name, the nullable flag and the fill
                    // style are passed as null or empty.
                    nominalBody = NominalBody.CreateComplete(designContext.CurrentPart, solid, (string)null, ((IHasPresentation)designContext).CurrentLayer, ((IHasPresentation)designContext).CreationColor, new bool?(), new OblaLio.FillStyle?());
                    return;
                }));
            }
            // The TempCommandInfo is built whether or not a body was made, but it is returned only
            // on success.
            OblaLio.Commands.ScriptObject.V1.TempCommandInfo tempCommandInfo = new OblaLio.Commands.ScriptObject.V1.TempCommandInfo();
            if (nominalBody != null)
            {
                // The new body is recorded as the only created item, with two empty lists and no
                // dictionary for the other arguments.
                tempCommandInfo.Update((ICollection<IEvaluation>)ListHelper.List<IEvaluation>((IEvaluation)nominalBody), (ICollection<IEvaluation>)new List<IEvaluation>(), (ICollection<IEvaluation>)new List<IEvaluation>(), (Dictionary<IEvaluation, HashSet<IEvaluation>>)null);
                return new CircularSurfaceResult(true, tempCommandInfo);
            }
            // On failure the result carries null info rather than the empty TempCommandInfo built
            // above.
            return new CircularSurfaceResult(false, null);
        }
	}
}
