/*
 * Measures the smallest gap between two document objects that have trimmed geometry, given either
 * a two-item selection or two objects. The selection overload checks the count and passes both
 * items in order to the object overload. That overload asks the first shape for its closest
 * separation to the second and copies the result into a read-only Gap.
 */
using System;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    public static class MeasureHelper
    {
        /// <summary>
        /// Holds the two end points and the distance copied from a Separation when it is built; it
        /// has no setters.
        /// </summary>
        public class Gap
        {
            private readonly Point _pointA;
            private readonly Point _pointB;
            private readonly double _distance;

            internal Gap(Separation separation)
            {
                _pointA = separation.PointA;
                _pointB = separation.PointB;
                _distance = separation.Distance;
            }

            public Point PointA
            {
                get { return _pointA; }
            }

            public Point PointB
            {
                get { return _pointB; }
            }

            public double Distance
            {
                get { return _distance; }
            }
        }

        public static MeasureHelper.Gap MinDistanceBetweenObjects(ISelection selection)
        {
            // Any count other than two, including zero, throws rather than returning null.
            if (selection.Items.Count != 2)
            {
                throw new ArgumentException("Expecting exactly two objects in selection");
            }
            return MinDistanceBetweenObjects(selection.Items.ElementAt(0), selection.Items.ElementAt(1));
        }

        public static MeasureHelper.Gap MinDistanceBetweenObjects(IDocObject objA, IDocObject objB)
        {

            var thObjA = objA as IHasTrimmedGeometry;
            var thObjB = objB as IHasTrimmedGeometry;

            // An object without trimmed geometry, or a null argument, gives null rather than an
            // exception.
            if (thObjA == null || thObjB == null)
            {
                return null;
            }

            return new Gap(thObjA.Shape.GetClosestSeparation(thObjB.Shape));
        }

    }
}
