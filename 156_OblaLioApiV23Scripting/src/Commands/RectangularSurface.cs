// ReSharper disable All

namespace OblaLio.Api.V23.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	using System;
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
	using OblaLio.Geometry;
	using OblaLio.Scripting;
	using OblaLio.Modeler;
	using OblaLio.UserInterface;
	using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
	using Argument = OblaLio.Api.V23.Argument;
	using Task = OblaLio.Task;
	using LineSegment = OblaLio.Geometry.LineSegment;

	/// <summary>
	/// Creates a rectangular surface.
	/// </summary>
	public class RectangularSurface
	{
        /// <summary>
        /// The private constructor leaves the static Create as the only way in; the class holds no
        /// state of its own.
        /// </summary>
        private RectangularSurface() { }

        /// <summary>
        /// Creates a rectangular surface.
        /// </summary>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="origin">Optional: Origin of the rectangular surface. Default is 0, 0, 0.</param>
        /// <returns>RectangularSurfaceResult</returns>
        /// <exception cref="System.ArgumentException">
        /// No body could be created.
        /// </exception>
        public static RectangularSurfaceResult Create(double width, double height, Point? origin = default(Point?))
        {
            // Width and height are both checked before any window access, so a rejected value
            // starts no command.
            Argument.ValueIsPositive("width", width);
            Argument.ValueIsPositive("height", height);
            INominalBody nominalBody = null;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            // Without a design context the command is never run, nominalBody stays null and a
            // failed result is returned.
            IDesignContext designContext = activeWindow.GetActiveContext<IDesignContext>();
            if (designContext != null)
            {
                // The lambda assigns the captured nominalBody and origin; the check after
                // ExecuteCommand returns reads nominalBody.
                Session.Current.ExecuteCommand("CreateRectangle", (Task)(() =>
                {
                    // Select a default origin if none given
                    if (!origin.HasValue)
                    {
                        // A missing origin falls back to Point.Origin, matching the documented
                        // default of 0, 0, 0.
                        origin = new Point?(Point.Origin);
                    }


                    // Create two 2D sketch lines to define the extrusion
                    ITrimmedCurve lineSegment1 = new LineSegment(Point.Unwrap("startPoint3D", origin.Value), new Point3D(origin.Value.X + width, origin.Value.Y, origin.Value.Z));
                    // Both segments start at the origin: the first runs width along +X and the
                    // second runs height along +Y. For example, origin (1,2,0) with width 3 and
                    // height 4 gives segments ending at (4,2,0) and (1,6,0), so the rectangle
                    // always lies parallel to the XY plane.
                    ITrimmedCurve lineSegment2 = new LineSegment(Point.Unwrap("startPoint3D", origin.Value), new Point3D(origin.Value.X, origin.Value.Y + height, origin.Value.Z));
                    // The height segment is passed as the profile and the width segment as the
                    // path, so sweeping one along the other spans the rectangle.
                    ISolidBody solid = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel().ExtrudeSketch(CollectionHelper.Create(lineSegment2), CollectionHelper.Create(lineSegment1), null, true, true, null);
                    // The surface is placed in the current part, on the current layer and in the
                    // creation color, with no name.
                    nominalBody = NominalBody.CreateComplete(designContext.CurrentPart, solid, null, ((IHasPresentation)designContext).CurrentLayer, ((IHasPresentation)designContext).CreationColor, null, null);
                    return;
                }));
            }
            // Unlike CircularSurface, the TempCommandInfo is only built once a body exists.
            if (nominalBody != null)
            {
                OblaLio.Commands.ScriptObject.V1.TempCommandInfo tempCommandInfo = new OblaLio.Commands.ScriptObject.V1.TempCommandInfo();
                tempCommandInfo.Update(ListHelper.List<IEvaluation>((IEvaluation)nominalBody), new List<IEvaluation>(), new List<IEvaluation>(), null);
                return new RectangularSurfaceResult(true, tempCommandInfo);
            }
            // On failure the result carries null info.
            return new RectangularSurfaceResult(false, null);
        }
    }
}
