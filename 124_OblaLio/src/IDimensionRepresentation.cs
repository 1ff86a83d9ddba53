using System.Collections.Generic;


namespace OblaLio
{
   /// <summary>
   /// A representation of a dimension; this can be shown or programmed to lock a value of a geometry.
   /// </summary>
   public interface IDimensionRepresentation : IHasLayer, IEvaluation, IDeleteStateProvider,
      IHasMoniker<IEvaluation>, IHasVisibility, IHasMoniker<IDimensionRepresentation>, IHasName
   {
      /// <summary>
      /// The moniker of this DimensionRepresentation
      /// </summary>
      new IMoniker<IDimensionRepresentation> Moniker { get; }

      /// <summary>
      /// Gets the target moniker of this DimensionRepresentation
      /// </summary>
      /// <param name="sourceContext">The evaluation to find this moniker from</param>
      new IMoniker<IDimensionRepresentation> GetTargetMoniker(IEvalContext sourceContext);

      /// <summary>
      /// The definition on which this object is based.
      /// </summary>
      new IDimensionRepresentationDef Definition { get; }

      /// <summary>
      /// The parent of this object
      /// </summary>
      IFeature Parent { get; set; }

      /// <summary>
      /// The tolerance to use with the dimension
      /// </summary>
      DimensionTolerance Tolerance { get; set; }

      /// <summary>
      /// Gets geometric places which represent this dimension OR
      /// Sets geometries which represent this dimension.  All geometries in this collection must appear in a live nominal of some type.
      /// </summary>
      IEnumerable<IDerivedGeometry> DerivedGeometries { get; set; }

      /// <summary>
      /// True if this dimension should appear as black instead of gold
      /// </summary>
      bool IsBasic { get; }

      /// <summary>
      /// Axis Id, used for angles
      /// </summary>
      AxisId AxisId { get; }

      /// <summary>
      /// True if this is an angular dimension
      /// </summary>
      bool IsAngular { get; }

      /// <summary>
      /// Checks if the dimension is in a valid condition
      /// If not this is because some input geometry that the dimension depends cannot be found
      /// (or the evaluation that created/owned it is off)
      /// </summary>
      bool IsValid { get; }

      /// <summary>
      /// Checks and tries to get a nominal face
      /// </summary>
      /// <param name="nominalFace">output nominal face</param>
      /// <returns>true if a nominal face was found</returns>
      bool TryGetNominalFace(out INominalFace nominalFace);

      /// <summary>
      /// Checks and tries to get a second nominal face
      /// </summary>
      /// <param name="nominalFace">output nominal face</param>
      /// <returns>true if a nominal face was found</returns>
      bool TryGetSecondNominalFace(out INominalFace nominalFace);

      /// <summary>
      /// Checks and tries to get a datum target
      /// </summary>
      /// <param name="datumTarget">output datum target</param>
      /// <returns>true if a datum target was found</returns>
      bool TryGetDatumTarget(out IDatumTarget datumTarget);

      /// <summary>
      /// Checks and tries to if this dimension is used for a composite feature pattern step in x direction
      /// </summary>
      /// <returns>True if it is a pattern step</returns>
      bool IsPatternStepX { get; }

      /// <summary>
      /// Checks and tries to if this dimension is used for a composite feature pattern step in y direction
      /// </summary>
      /// <returns>True if it is a pattern step</returns>
      bool IsPatternStepY { get; }

      /// <summary>
      /// Checks and tries to if this dimension is used for a composite feature pattern step angle
      /// </summary>
      /// <returns>True if it is a pattern step</returns>
      bool IsPatternStepAngle { get; }

      /// <summary>
      /// Checks and tries to if this dimension is used for a composite feature radius
      /// </summary>
      /// <returns>True if it is a radius</returns>
      bool IsCompositeFeatureRadius { get; }

      /// <summary>
      /// Checks and tries to if this dimension is used for a composite feature width
      /// </summary>
      /// <returns>True if it is a width</returns>
      bool IsCompositeFeatureWidth { get; }

      /// <summary>
      /// Checks if this dimension represents distance to axis (e.g. in a counterbore/basehole)
      /// </summary>
      /// <returns>True if it is a distance to axis</returns>
      bool IsDistanceToAxis { get; }

      /// <summary>
      /// Checks and tries to if this dimension is used for step angle in a Datum Target Sets Feature
      /// </summary>
      /// <returns>True if it is a step angle</returns>
      bool IsDatumAxisTargetsSetsStepAngle { get; }

      /// <summary>
      /// Gets the measured value of the dimension
      /// </summary>
      double? Value { get; }

      /// <summary>
      /// Gets/Sets the locked value of the dimension while it's locked, null values are ignored
      /// </summary>
      double? LockedValue { get; set; }
   }
}
