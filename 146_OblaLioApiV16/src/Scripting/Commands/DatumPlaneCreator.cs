/*
 * Creates datum planes in the active part, either from an origin and normal or from a plane
 * derived from the current selection. The Plane and Frame overloads pass on only their origin and
 * Z direction, so any in-plane orientation is dropped. CreatePlaneFromSelection tries several
 * sources in turn. With nothing selected it uses the active section plane. When the selection
 * holds only coordinate systems it uses the first one. Otherwise it uses a section plane, a plane
 * through a single sketch line, or an arbitrary plane through a line fitted to the selection.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

using Plane = OblaLio.Api.V16.Geometry.Plane;
using Direction = OblaLio.Api.V16.Geometry.Direction;
using Frame = OblaLio.Api.V16.Geometry.Frame;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using IPart = OblaLio.IPart;
    public class DatumPlaneCreator
    {
        public static DatumPlaneResult Create(Point origin, Direction zDir, bool select = true)
        {
            // The command takes a list of planes, here holding one plane built from the unwrapped
            // origin and normal.
            CreateDatumPlanesCommandInitializer command = new CreateDatumPlanesCommandInitializer(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().CurrentPart,
                                                                                               new List<IPlane>() { new OblaLio.Geometry.Plane(Point.Unwrap("origin", origin), Direction.Unwrap("zDir", zDir)) },
                                                                                                null,
                                                                                                select);
            command.Execute();

            // A null CreatedPlane list and an empty one both count as failure.
            if (command.CreatedPlane == null || command.CreatedPlane.Count == 0)
            {
                return new DatumPlaneResult(false);
            }

            return new DatumPlaneResult(true, command.CreatedPlane);
        }

        public static DatumPlaneResult Create(Plane plane, bool select = false)
        {
            return Create(plane.Frame.Origin, plane.Frame.DirZ, select);
        }

        public static DatumPlaneResult Create(Frame frame, bool select = false)
        {
            return Create(frame.Origin, frame.DirZ, select);
        }

        public static DatumPlaneResult Create(ISelection reference, bool select = true)
        {
            Plane plane = CreatePlaneFromSelection(reference);
            // A selection that yields no plane returns a failed result without running the
            // command.
            if (plane == null)
            {
                return new DatumPlaneResult(false);
            }

            return Create(plane.Frame.Origin, plane.Frame.DirZ, select);
        }

        ///<summary>
        /// Returns a Plane from the selection, or nothing if a plane can't be generated.
        ///</summary>
        public static Plane CreatePlaneFromSelection(ISelection selectionObject)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            List<SelectionPoint> selections = SelectionMethods.GetEvaluations(selectionObject)
                                                              .Select(eval => new SelectionPoint(eval))
                                                              .ToList();

            ICollection<ISketchCurve> sketchCurves = new List<ISketchCurve>();
            ICollection<IEvaluation> evaluations = new List<IEvaluation>(selections.Count);

            // Every selected target is kept for line fitting, but only sketch curves that are not
            // generated count toward the single-sketch-line case.
            foreach (SelectionPoint sel in selections)
            {
                evaluations.Add(sel.Target);

                ISketchCurve sketchCurve = sel.Target as ISketchCurve;
                if (sketchCurve != null && !sketchCurve.IsGeneratedCurve)
                {
                    sketchCurves.Add(sketchCurve);
                }
            }

            // With the section shown and nothing selected, the section plane is returned. The
            // exception is a drawing window that is not sketching on the part, which falls to the
            // next check and gets null.
            if (window.ShowSection && selections.Count == 0 && !(window is DrawingWindow && !(window as DrawingWindow).SketchingOnPart))
            {
                return Plane.Wrap(window.SectionPlane);
            }

            if (window.ShowSection && selections.Count == 0)
            {
                return null;
            }

            List<OblaLio.ICoordinateSystem> coordinateSystems = new List<OblaLio.ICoordinateSystem>();
            bool hasOnlyCoordinateSystems = true;
            // The loop stops at the first target that is not a coordinate system, so the flag
            // stays true only if every target is one. An empty selection also leaves it true,
            // which is why the count is checked as well.
            foreach (SelectionPoint sel in selections)
            {
                OblaLio.ICoordinateSystem system = sel.Target as OblaLio.ICoordinateSystem;
                if (system != null)
                {
                    coordinateSystems.Add(system);
                }
                else
                {
                    hasOnlyCoordinateSystems = false;
                    break;
                }
            }

            if (coordinateSystems.Count > 0
                && hasOnlyCoordinateSystems)
            {
                // preliminary check for CSys selection.
                return Plane.Wrap(new OblaLio.Geometry.Plane(coordinateSystems.First().Origin, coordinateSystems.First().DirX, coordinateSystems.First().DirY));
            }
            else
            {
                // Check to see if we can generate a plane from the list of selected objects.
                IPlane selectionPlane = ToolPlaneFactory.TryGetSectionPlane(selections);

                IPart currentPart = CurrentPartHelper.GetCurrentPart(window);

                IPlane referencingPlane = null;
                // Exactly one non-generated sketch curve that is a straight line inside a sketch
                // gives a plane spanned by the line's direction and the sketch normal. That plane
                // overrides any section plane found above.
                if (sketchCurves.Count == 1)
                {
                    ISketchCurve edge = sketchCurves.GetFirstMember();
                    ILine line = edge.TrimmedCurve.GetCurve<ILine>();
                    ISketch sketch = edge.Parent as ISketch;
                    if (line != null && sketch != null)
                    {
                        referencingPlane = new OblaLio.Geometry.Plane(line.Origin, line.Direction, sketch.Plane.Frame.DirZ);
                    }
                }

                // The line-fitting fallback runs only when no section plane was found, and its
                // result replaces the sketch-line plane.
                if (selectionPlane == null)
                {
                    ILine line = LineFactory.CreateLineFromObjects(evaluations);
                    if (line != null)
                    {
                        referencingPlane = PlaneFactory.GetArbitraryPlaneThroughAxis(line);
                    }
                }

                if (referencingPlane != null)
                {
                    selectionPlane = referencingPlane;
                }

                // A plane is returned only when a current part exists; otherwise the method falls
                // through to null.
                if (selectionPlane != null && currentPart != null)
                {
                    // generate the plane if possible.
                    return Plane.Wrap(selectionPlane.Plane);
                }
            }

            return null;
        }
    }
}
