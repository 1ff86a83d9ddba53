/*
 * Core evaluated dimension contract. It exposes the measured value, tolerance and formats, and it
 * computes geometry through three CalculateGeometry overloads. It also lists the derived geometry
 * items it depends on and carries fit deviations, super-sketch links and user string state. Its
 * definition, IDimensionDef, stores representation and proxy as monikers, which this interface
 * exposes as objects.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Xml.Serialization;
using OblaLio.Sketch;

namespace OblaLio
{
    public interface IDimension : IEvaluation, IDeleteStateProvider, IHasMoniker<IDimension>, IFramedEvaluation, IValidEvaluation
    {       
        new IMoniker<IDimension> Moniker { get; }
        new IMoniker<IDimension> GetTargetMoniker(IEvalContext sourceContext);
        new IDimensionDef Definition { get; }
        double Value { get; }
        DimensionTolerance Tolerance { get; set; }
        bool IsDependentOn(IEvaluation eval);
        bool IsPlanar { get; }
        DimensionConstraintType DimensionConstraintType { get; }
        DimensionStringFormat ValueFormat { get; }
        string DimensionPrefixFormat { get; }
        IDimensionGeometryData CalculateGeometry();
        /// <summary>
        /// The full overload takes flags, two matrices, two annotation views, a trim switch for
        /// each reference and a plane. The other overloads take either nothing or a remapping
        /// evaluation.
        /// </summary>
        IDimensionGeometryData CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane);
        IDimensionGeometryData CalculateGeometry(RemapEvaluation RemapReferences);
        IList<IDerivedGeometry> Items { get; }
        /// <summary>
        /// Try-style query in the given plane; the height interval and default height come back
        /// through out parameters.
        /// </summary>
        bool TryGetHeightInPlane(IPlane frame, out Interval heightRange, out double defaultHeight);
        IDimensionRepresentation DimensionRepresentation { get; set; }
        ISketchDimensionProxy SuperSketchDimensionProxy { get; set; }
        bool IsSuperSketchDimension { get; }
        IPlane SuperSketchPlane { get; }       

        //fit query
        bool HasValidFit { get; }
        /// <summary>
        /// Each deviation is nullable, so it can be absent; HasValidFit is queried separately.
        /// </summary>
        double? HoleUpperDeviation { get; }
        double? HoleLowerDeviation { get; }
        double? ShaftUpperDeviation { get; }
        double? ShaftLowerDeviation { get; }

        //user defined string
        bool CanHaveUserString { get; set; }
        bool AcceptingUserString { get; set; }
        string UserString { get; set; }
        event UserStringAcceptedHandler UserStringAccepted;
        string Label { get; set; }
        string Expression { get; set; }

        bool NoteColorOverride { get; set; }
    }
}
