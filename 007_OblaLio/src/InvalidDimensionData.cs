/*
 * Supplies one shared object that answers to the linear, angular, arc-length, radial arc-length
 * and chamfer dimension display and geometry interfaces at once, and reports IsValid as false.
 * Scalar members return zero, and reference lookups such as Arc, DimensionCurveSegment,
 * ChamferSegment and the radial extension lines return null. Every Geometry property,
 * CreateTransformedCopy and CreateTrimmedDimensionGeometry returns this same instance, so a caller
 * that goes from display to geometry to transformed or trimmed geometry never leaves it. Members
 * that would need real points, directions, curves or a new display throw the exception built by
 * Error.NotImplementedException, so code that meets this object can rely only on the members that
 * return values.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    public class InvalidDimensionData :
        IChamferDimensionDisplay,
        IArcLengthRadialDimensionDisplay,
        IArcLengthDimensionDisplay,
        ILinearDimensionDisplay,
        IArcLengthDimensionGeometry,
        IChamferDimensionGeometry,
        ILinearDimensionGeometry,
        IAngularDimensionGeometry,
        IAngularDimensionDisplay
    {

        /// <summary>
        /// Private so no code outside the class can construct one; the object is reached only
        /// through Instance.
        /// </summary>
        private InvalidDimensionData() { }

        /// <summary>
        /// Returns the object held by Singleton&lt;InvalidDimensionData&gt;, so every request
        /// through this property goes through the same accessor.
        /// </summary>
        public static InvalidDimensionData Instance
        {
            get { return Singleton<InvalidDimensionData>.Instance; }
        }

        #region IDimensionCurveDisplay Members

        /// <summary>
        /// There is no geometry to move, so the transform is ignored and the same instance comes
        /// back, keeping the object unchanged through any chain of transforms.
        /// </summary>
        IDimensionCurveDisplay IDimensionCurveDisplay.CreateTransformedCopy(Matrix transform)
        {
            return this;
        }

        public ILinearDimensionDisplay GetJogWiseDisplay(IDetailSettings settings, ICollection<Point3D> jogLocations)
        {
            throw Error.NotImplementedException(this);
        }

        public bool IsDimensionCurveCollidingWithJogs(Point3D drawThroughPoint, double extend, 
            ICollection<Point3D> jogLocations, out double newDistance, out Point3D triggerPt)
        {
            newDistance = 0.0;
            triggerPt = Point3D.Origin;
            throw Error.NotImplementedException(this);
        }

        public Direction ExtensionDirection
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction StartExtensionDirection
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction EndExtensionDirection
        {
            get { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// Returns null rather than throwing, unlike DimensionCurve below, so a caller reading this
        /// property gets null and has to test for it.
        /// </summary>
        public LineSegment DimensionCurveSegment
        {
            get { return null; }
        }
        #endregion

        #region IAngularDimensionDisplay Members

        /// <summary>
        /// Zero is the neutral measured value; Value, Angle, Radius and OrthogonalDistance also
        /// return zero, so none of them can be told apart from a real zero-length or zero-angle
        /// dimension without checking IsValid.
        /// </summary>
        public double SignedValue
        {
            get 
            {
                return 0.0;
            }
        }

        /// <summary>
        /// The only flag here that marks the data as unusable; every other member either returns a
        /// neutral value or this instance, or throws.
        /// </summary>
        public bool IsValid
        {
            get { return false; }
        }
        #endregion

        #region IArcLengthDimensionDisplay Members

        public double Radius
        {
        get { return 0.0; }
        }

        /// <summary>
        /// Null stands for the missing arc; callers of IArcLengthDimensionDisplay see null here
        /// while CenterPoint throws.
        /// </summary>
        public Arc Arc
        {
            get { return null; }
        }
        #endregion

        #region IDimensionDisplayData Members

        public double Value
        {
            get { return 0.0; }
        }
        #endregion

        #region IDimensionDisplayData Members

        /// <summary>
        /// Follows the Try pattern: plane is set to Plane.PlaneXY only so the out parameter has a
        /// value, and the false result tells the caller not to use it.
        /// </summary>
        public bool TryGetPlane(out IPlane plane)
        {
            plane = Plane.PlaneXY;
            return false;
        }

        #endregion

        #region ILinearDimensionDisplay Members

        public Direction MeasurementDirection
        {
            get { throw Error.NotImplementedException(this); }
        }
        #endregion

        #region IExtensionDisplay Members

        public ILine GetExtensionLine(int index)
        {
            throw Error.NotImplementedException(this);
        }

        public Interval GetExtensionReferenceInterval(int index)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region ICurveAndExtensionDisplay Members

        /// <summary>
        /// Several implemented interfaces each declare a Geometry property with a different type;
        /// this public one serves ILinearDimensionDisplay, and the explicit ones below return the
        /// same object typed as IDimensionGeometryData, IHasExtensionGeometry,
        /// IAngularDimensionGeometry, IChamferDimensionGeometry and IArcLengthDimensionGeometry.
        /// </summary>
        public ILinearDimensionGeometry Geometry
        {
            get { return this; }
        }

        /// <summary>
        /// Explicit so it does not clash with the public Geometry property; it hands back this
        /// object typed as IDimensionGeometryData.
        /// </summary>
        IDimensionGeometryData IDimensionDisplayData.Geometry
        {
            get { return this; }
        }
        #endregion

        #region IDimensionCurveDisplay Members

        public Point3D DrawThroughPoint
        {
            get { throw Error.NotImplementedException(this); }
        }

        public ITrimmedCurve DimensionCurve
        {
            get { throw Error.NotImplementedException(this); }
        }
        #endregion

        #region IExtensionDisplay Members

        IHasExtensionGeometry IExtensionDisplay.Geometry
        {
            get { return this; }
        }
        #endregion

        #region IHasEndPoints Members

        public Point3D MeasurementStartPoint
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Point3D MeasurementEndPoint
        {
            get { throw Error.NotImplementedException(this); }
        }
        #endregion

        #region IHasExtensionGeometry Members

        public Point3D GetEndPoint(int index)
        {
            throw Error.NotImplementedException(this);
        }

        public Point3D GetJogUpdatedStartPoint(Vector[] startExtensionLineJogArray)
        {
            throw Error.NotImplementedException(this);
        }

        public Point3D GetJogUpdatedEndPoint(Vector[] endExtensionLineJogArray)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IArcLengthDimensionDisplay Members

        public Point3D CenterPoint
        {
            get { throw Error.NotImplementedException(this); }
        }
        #endregion

        #region IAngularDimensionDisplay Members

        public double Angle
        {
            get { return 0.0; }
        }

        IAngularDimensionGeometry IAngularDimensionDisplay.Geometry
        {
            get { return this; }
        }
        #endregion

        #region IChamferDimensionDisplay Members

        /// <summary>
        /// Null because there is no chamfer edge to report.
        /// </summary>
        LineSegment IChamferDimensionGeometry.ChamferSegment
        {
            get { return null; }
        }

        IChamferDimensionGeometry IChamferDimensionDisplay.Geometry
        {
            get { return this; }
        }

        #endregion

        #region IArcLengthRadialDimensionDisplay Members

        /// <summary>
        /// Zero distance, matching the other scalar members.
        /// </summary>
        double IArcLengthRadialDimensionDisplay.OrthogonalDistance
        {
            get { return 0.0; }
        }

        IArcLengthDimensionGeometry IArcLengthRadialDimensionDisplay.Geometry
        {
            get { return this; }
        }
        #endregion

        #region IArcLengthDimensionDisplay Members

        IArcLengthDimensionGeometry IArcLengthDimensionDisplay.Geometry
        {
            get { return this; }
        }
        #endregion

        #region IArcLengthDimensionGeometry Members

        /// <summary>
        /// Both radial extension lines are null, and IsLinear below reports false, so an arc-length
        /// consumer sees neither lines nor a linear case.
        /// </summary>
        ILine IArcLengthDimensionGeometry.StartRadialExtensionLine
        {
            get { return null; }
        }

        ILine IArcLengthDimensionGeometry.EndRadialExtensionLine
        {
            get { return null; }
        }

        bool IArcLengthDimensionGeometry.IsLinear
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Returns null instead of throwing, so a caller asking for a text position on this object
        /// gets no position back and must handle null.
        /// </summary>
        public IDimensionPosition CreateCurvePosition(Point3D? oldTextPoint, Point3D textPoint, int? preferredExtension)
        {
            return null;
        }

        #region IChamferDimensionGeometry Members

        IChamferDimensionDisplay IChamferDimensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region ILinearDimensionGeometry Members

        public double StartPointToCurveDistance
        {
            get { throw Error.NotImplementedException(this); }
        }

        public double EndPointToCurveDistance
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction StartDirection
        {
            get { throw Error.NotImplementedException(this); }
        }

        public Direction EndDirection
        {
            get { throw Error.NotImplementedException(this); }
        }

        public ILine Axis
        {
            get { throw Error.NotImplementedException(this); }
        }

        public ILinearDimensionDisplay CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region IDimensionGeometryData Members

        IDimensionCurveDisplay IDimensionGeometryData.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IHasExtensionGeometry Members

        IExtensionDisplay IHasExtensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IAngularDimensionGeometry Members

        IAngularDimensionDisplay IAngularDimensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IArcLengthDimensionGeometry Members

        IArcLengthDimensionDisplay IArcLengthDimensionGeometry.CreateDisplay(IDimensionGeometryData untrimmedGeometry, IDetailSettings settings, IDimensionPosition position, int? prefferedIndex)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IChamferDimensionGeometry Members


        /// <summary>
        /// Like every CreateTransformedCopy here, the matrix is ignored and this instance is
        /// returned, so transformed geometry stays this object.
        /// </summary>
        IChamferDimensionGeometry IChamferDimensionGeometry.CreateTransformedCopy(Matrix trans)
        {
            return this;
        }

        #endregion

        #region ILinearDimensionGeometry Members

        /// <summary>
        /// Public form for ILinearDimensionGeometry; trans is not read and the result is this
        /// instance.
        /// </summary>
        public ILinearDimensionGeometry CreateTransformedCopy(Matrix trans)
        {
            return this;
        }
        #endregion

        #region IDimensionGeometryData Members

        IDimensionGeometryData IDimensionGeometryData.CreateTransformedCopy(Matrix trans)
        {
            return this;
        }
        #endregion

        #region IAngularDimensionGeometry Members

        IAngularDimensionGeometry IAngularDimensionGeometry.CreateTransformedCopy(Matrix trans)
        {
            return this;
        }
        #endregion

        #region IArcLengthDimensionGeometry Members

        IArcLengthDimensionGeometry IArcLengthDimensionGeometry.CreateTransformedCopy(Matrix trans)
        {
            return this;
        }
        #endregion

        #region IDimensionGeometryData Members

        /// <summary>
        /// Comparing against other geometry is not answered; the call throws rather than returning
        /// a GeometryComparison.
        /// </summary>
        public GeometryComparison CompareTo(IDimensionGeometryData otherGeom)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IChamferDimensionGeometry Members

        /// <summary>
        /// Trimming against views has nothing to cut, so the views and both trim flags are ignored
        /// and this instance comes back; the three overloads below behave the same way.
        /// </summary>
        IChamferDimensionGeometry IChamferDimensionGeometry.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return this;
        }

        #endregion

        #region IAngularDimensionGeometry Members

        IAngularDimensionGeometry IAngularDimensionGeometry.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return this;
        }
        #endregion

        #region ILinearDimensionGeometry Members

        ILinearDimensionGeometry ILinearDimensionGeometry.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return this;
        }
        #endregion

        #region IDimensionGeometryData Members

        IDimensionGeometryData IDimensionGeometryData.CreateTrimmedDimensionGeometry(IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference)
        {
            return this;
        }
        #endregion
    }
}
