/*
 * Represents a grid geometry with nothing to draw, reached through the shared Instance. Most
 * members answer with neutral values: empty arrays and sequences, the origin, empty boxes, zero
 * interval and IsValid false. Each Try method returns false with a null out value. Because IsValid
 * is always false, Equals treats this object as equal to any non-null geometry that also reports
 * itself invalid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using Error = OblaLio.Error;

namespace OblaLio
{
    public class InvalidCarGridGeometry : ExtensibleBase, ICarGridGeometry
    {
        /// <summary>
        /// Comes from Singleton&lt;InvalidCarGridGeometry&gt;; the private constructor keeps code
        /// outside this class from creating more instances, while the protected one serves
        /// subclasses.
        /// </summary>
        public static InvalidCarGridGeometry Instance
        {
            get
            {
                return Singleton<InvalidCarGridGeometry>.Instance;
            }
        }

        public int[] BaselineIndexes
        {
            // Returns null rather than an empty array, unlike ArrowWidgetText and Arrows, so
            // callers must test it before indexing.
            get { return null; }
        }

        public bool IsUniDirectional
        {
            get { return false; }
        }

        private InvalidCarGridGeometry()
        {
        }

        protected InvalidCarGridGeometry(IHasXmlUnknownData other)
          : base(other)
        {
        }

        public Pair<IRegularTextRun, Matrix>[] ArrowWidgetText
        {
            get { return EmptyArray<Pair<IRegularTextRun, Matrix>>.Default; }
        }

        public LineSegment[] Arrows
        {
            get { return EmptyArray<LineSegment>.Default; }
        }

        public IEnumerable<IEllipse> AllEllipses
        {
            get
            {
                yield break;
            }
        }

        public Point3D[] FullContour
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public Point3D LowerLeftMostCrossingPoint
        {
            get { return Point3D.Origin; }
        }

        public Box BoundingBox
        {
            get { return Box.Empty; }
        }

        public BoxUV GridExtents
        {
            get { return BoxUV.Empty; }
        }

        public bool TryGetTextForSide(LocationUV location, out Pair<IRegularTextRun, Matrix>[] text)
        {
            text = null;
            return false;
        }

        public bool TryGetSidePoints(bool ignoreUniDirection, LocationUV location, out Point3D[] sideLines)
        {
            // The out value is null here, where CarGridGeometry starts from the empty default
            // array.
            sideLines = null;
            return false;
        }

        public bool TryGetSideLines(LocationUV location, out Point3D[] sideLines)
        {
            sideLines = null;
            return false;
        }

        public bool IsValid
        {
            get { return false; }
        }

        public double Interval
        {
            get { return 0.0; }
        }

        public IFrame PresentationFrame
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public IPlane DisplayPlane
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public IEnumerable<Pair<IRegularTextRun, Matrix>> GridLabelText
        {
            get
            {
                yield break;
            }
        }

        /// <summary>
        /// Equal to any non-null geometry that is not valid. Null and valid geometries are unequal.
        /// </summary>
        public bool Equals(ICarGridGeometry other)
        {
            // Any instance of this type, subclasses included, is equal without its IsValid being
            // read; null fails this type test and reaches the next check.
            if (other is InvalidCarGridGeometry)
                return true;
            if (other == null)
                return false;
            return !other.IsValid;
        }
    }
}
