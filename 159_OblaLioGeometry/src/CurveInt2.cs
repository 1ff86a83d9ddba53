using System;

namespace OblaLio.Geometry
{
    public delegate void NewtonIterationEventHandler(object sender, NewtonIterationEventArgs e);
    public interface ILargeNewtonHelper : INewtonHelper
    {
        /// <summary>
        /// The handler returns a NewtonResult through the event args; NewtonContinue keeps the
        /// iteration going.
        /// </summary>
        event NewtonIterationEventHandler NewtonIterationEvent;
        void OnNewtonIterationEvent(NewtonIterationEventArgs e);

        /// <summary>
        /// Calculate expects x to be exactly InputSize long; fvec must be OutputSize long and fjac
        /// OutputSize by InputSize.
        /// </summary>
        int InputSize { get; }                  // Size of input X array required    (see Calculate)
        int OutputSize { get; }                 // Size of output Fvec array required (see Calculate)
    }

    public interface IModelerSurface : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface, IDisposable
    {
        bool IsDeleted();
        GeometryRepairStatus Repair(double tol, out IModelerSurface newSurface);
        /// <summary>
        /// needClamped asks for clamped knot vectors, which may differ from the stored, unclamped
        /// form.
        /// </summary>
        NurbsSurfaceData GetNurbsData(bool needClamped);

        /// <summary>
        /// Extend the surface to the desired parameter range.  If extendLinearly is true then the new parts of the surface will
        /// be linear, if false then the new parts of the surface as continuing the tangent of the original surface
        /// </summary>
        IModelerSurface Extend(BoxUV desiredUVBox, bool extendLinearly);

        IModelerSurface Subset(BoxUV newBox);
        /// <summary>
        /// Reverses Subset and returns the surface over its underlying full domain.
        /// </summary>
        IModelerSurface Unsubset();

        bool CheckSelfIntersection();
        // check if the object is an elliptic cone.
        bool IsEllipticCone { get; }

        /// <summary>
        /// nu by nv points; normals is passed by ref so that the implementation can allocate or
        /// resize the array.
        /// </summary>
        Point3D[] CreatePointGrid(int nu, int nv, ref Direction[] normals);
    }

    public interface IModelerTessellationInfo
    {
        ModelerImplementation ModelerImplementation { get; }

        bool IsSurfaceFactorDeviationSupported { get; }

        /// <summary>
        /// Use this value only when IsSurfaceFactorDeviationSupported is true.
        /// </summary>
        double SurfaceFactorDeviation { get; }

        bool IsCurveFactorDeviationSupported { get; }

        /// <summary>
        /// Use this value only when IsCurveFactorDeviationSupported is true.
        /// </summary>
        double CurveFactorDeviation { get; }

        /// <summary>
        /// Index follows SurfaceType order for the analytic kinds: 0 Plane through 4 Torus.
        /// </summary>
        double QualityFactor(int index /* 0=Plane, 1=Cylinder, 2=Cone, 3=Sphere, 4=Torus */);

        double[] QualityFactors { get; }

        double
            SurfaceAngleDeviationDegrees(
            int index /* 0=Plane, 1=Cylinder, 2=Cone, 3=Sphere, 4=Torus */);

        double[] SurfaceAngleDeviations { get; }

        /// <summary>
        /// Index order is 0 Curve, 1 Circle, 2 Line, 3 Ellipse, which is not the same order as the
        /// surface indices.
        /// </summary>
        double EdgeAngleDeviationDegrees(int index /* 0=Curve, 1=Circle, 2=Line, 3=Ellipse */);

        double[] EdgeAngleDeviations { get; }

        double EdgeFactor(int index /* 0=Curve, 1=Circle, 2=Line, 3=Ellipse */);

        double[] EdgeFactors { get; }

        double MaximumEdgeLengthFactor(int index /* 0=Curve, 1=Circle, 2=Line, 3=Ellipse */);

        double[] MaximumEdgeLengthFactors { get; }
    }
}
