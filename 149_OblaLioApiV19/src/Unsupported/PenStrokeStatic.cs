/*
 * Builds pen strokes and trims the corner between two wire curves by running each operation inside
 * RemoteObject.Result, which executes a delegate under the requested access mode and thread. The
 * master-level Create turns the parent into its sketch curve container and takes the colour from
 * the active window. It then wraps the new stroke. The occurrence-level overload first maps the
 * points into master space and then returns the occurrence of the new stroke for the given parent.
 * TrimCorner runs under read access and gathers the trimmed pieces in a ModifiedCurveTable.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Unsupported
{
    class PenStrokeStatic : RemoteStatic
    {
        /// <summary>
        /// Null parent or points are rejected before the write-access delegate is queued.
        /// </summary>
        public PenStroke Create(IDesignCurveParentMaster parent, IList<Point> points, bool? defaultVisibility)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("points", points);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ISketchCurveContainer keepSketchAlive = DesignCurveStatic.GetSketchCurveContainer(DocObject.Unwrap("parent", (DocObject)parent));
                // The stroke colour is not passed in; it is read from the active window's root
                // context at the moment the delegate runs.
                var value = ((OblaLio.UserInterface.IHasPresentation)((OblaLio.UserInterface.IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext).CreationColor;
                return PenStroke.Wrap(OblaLio.Sketch.PenStroke.Create(keepSketchAlive, Point.Unwrap("points", points), defaultVisibility, value));
            });
        }

        /// <summary>
        /// Points are given in the occurrence's space, so they are moved into master space with
        /// TransformToMaster. The stroke is built on the master, and GetOccurrence maps it back to
        /// this parent.
        /// </summary>
        public IPenStroke Create(IDesignCurveParent parent, IList<Point> points, bool? defaultVisibility)
        {
            Argument.ObjectIsNotNull("parent", parent);
            return this.Create(parent.Master, TransformPoints(points, parent.TransformToMaster), defaultVisibility).GetOccurrence(parent);
        }

        private static IList<Point> TransformPoints(IList<Point> points, Matrix trans)
        {
            // With an identity transform the caller's own list is returned, not a copy.
            if (trans.IsIdentity)
                return points;
            return ListHelper.ConvertAll(points, point => trans * point);
        }

        public static Boolean TrimCorner(IWireCurve first, IWireCurve second, Point pointOnFirst, Point pointOnSecond, out ITrimmedCurve firstTrimmedCurve, out ITrimmedCurve secondTrimmedCurve)
        {
            var res = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                ISketchCurve a = WireCurveGeneral.Unwrap("first", first);
                ISketchCurve b = WireCurveGeneral.Unwrap("second", second);
                OblaLio.Geometry.Point3D p1 = Point.Unwrap("pointOnFirst", pointOnFirst);
                OblaLio.Geometry.Point3D p2 = Point.Unwrap("pointOnSecond", pointOnSecond);

                ModifiedCurveTable modCurveTable = new ModifiedCurveTable();
                // On failure both out curves end up null and the method returns false.
                if (!SketchHelper.TrimCorner(a, b, p1, p2, false, modCurveTable))
                    return new TrimCornerResult
                    {
                        First = null,
                        Second = null,
                        Success = false
                    };
                
                // The table holds the replacement curves for each original curve, and only the
                // first replacement of each is wrapped and returned.
                return new TrimCornerResult
                {
                    First = TrimmedCurve.Wrap(CollectionHelper.GetFirstMember(modCurveTable.GetValues(a))),
                    Second = TrimmedCurve.Wrap(CollectionHelper.GetFirstMember(modCurveTable.GetValues(b))),
                    Success = true
                };                
            });
            
            // C# does not allow out parameters inside an anonymous delegate. The results therefore
            // travel in TrimCornerResult and are copied out here once the delegate has returned.
            firstTrimmedCurve = res.First;
            secondTrimmedCurve = res.Second;
            return res.Success;
        }

        private struct TrimCornerResult
        {
            public Boolean Success;
            public ITrimmedCurve First;
            public ITrimmedCurve Second;
        }
    }
}
