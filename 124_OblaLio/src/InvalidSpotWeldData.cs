/*
 * Stands in for spot-weld geometry that could not be produced. Every count or spacing reads as
 * zero or null, the weld-pair list is empty and IsValid is false, while the dimension points,
 * directions and bounding box throw when read. One shared object, reached through Instance, serves
 * every case. Transforming it yields that same object again, so callers can pass it along like
 * real geometry.
 */
using System;
 
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class InvalidSpotWeldData : ExtensibleBase, ISpotWeldGeometry
    {
        private InvalidSpotWeldData() {}
        protected InvalidSpotWeldData(IHasXmlUnknownData other) : base(other) { }

        #region ISpotWeldGeometry Members

        public int TotalMatesGenerated
        {
            get { return 0; }
        }

        public int? NumberOfPointsForFirstLoop
        {
            get { return null; }
        }

        public double? IncrementForFirstLoop
        {
            get { return null; }
        }

        /// <summary>
        /// Returns whatever Singleton supplies for this type, and CreateTransformedCopy hands back
        /// this same value.
        /// </summary>
        public static InvalidSpotWeldData Instance
        {
            get { return Singleton<InvalidSpotWeldData>.Instance; }
        }

        public double? Increment
        {
            get { return null; }
        }

        public int? NumberOfPointsPerLoop
        {
            get { return null; }
        }

        /// <summary>
        /// The dimension directions and points in this class, and GetBoundingBox, have nothing to
        /// report, so each throws the exception built by Error.NotImplementedException for this
        /// object. A caller that tests IsValid first avoids these throws.
        /// </summary>
        public Direction DimEndOffset_Direction
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction DimStartOffset_Direction
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction DimIncrement_Direction
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction DimEdgeOffset_Direction
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// Returns a fresh zero-length array on each read, so callers can loop over the pairs
        /// without a null check.
        /// </summary>
        public Pair<SpotWeldPoint, SpotWeldPoint[]>[] WeldPairs
        {
            get { return new Pair<SpotWeldPoint, SpotWeldPoint[]>[0]; }
        }

        public bool IsValid
        {
            get { return false; }
        }

        /// <summary>
        /// The occurrence is ignored: an invalid geometry stays invalid under any placement, so the
        /// shared instance is returned.
        /// </summary>
        public ISpotWeldGeometry CreateTransformedCopy(IOccurrence possibleOcc)
        {
            return Instance;
        }

        public Point3D DimStartOffset_StartPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimStartOffset_EndPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimEndOffset_StartPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimEndOffset_EndPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimEdgeOffset_StartPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimEdgeOffset_EndPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimCount_StartPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimCount_EndPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimIncrement_StartPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D DimIncrement_EndPt
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Box GetBoundingBox(Matrix transf)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Any instance of this type counts as equal. Otherwise null gives false, and any other
        /// geometry is equal only when its IsValid is false, for example a SpotWeldGeometry whose
        /// weld-pair array is null.
        /// </summary>
        public bool Equals(ISpotWeldGeometry other)
        {
            if (other is InvalidSpotWeldData)
                return true;
            if (other == null)
                return false;
            if (other.IsValid)
                return false;
            return true;
        }
        #endregion
    }
}
