using System;
using System.Collections.Generic;

namespace OblaLio
{
   /// <summary>
   /// A definition out of a Dimension Representation
   /// </summary>
   public interface IDimensionRepresentationDef : IHasLayerDef, IDefinition, ICloneable, IHasVisibilityDef, IVersionedDefinition
   {
      /// <summary>
      /// Gets evaluation of this definition
      /// </summary>
      /// <param name="context">The evaluation context of where the definition should be eval-ed</param>
      new IDimensionRepresentation GetEvaluation(IEvalContext context);

      /// <summary>
      /// The tolerance to use with the dimension
      /// </summary>
      DimensionTolerance Tolerance { get; set; }

      /// <summary>
      /// Gets geometric places which represent this dimension or
      /// assign live nominal geometry to this dimension
      /// </summary>
      IEnumerable<IDerivedGeometry> DerivedGeometries { get; set; }

      /// <summary>
      /// True if this dimension should appear as black instead of gold
      /// </summary>
      bool IsBasic { get; }

      /// <summary>
      /// Axis Id (X, Y or Z Axis)
      /// </summary>
      AxisId AxisId { get; }

      /// <summary>
      /// True if this dimension is for an angle
      /// </summary>
      bool IsAngular { get; }

      /// <summary>
      /// Checks and tries to get a nominal face moniker
      /// </summary>
      /// <param name="nominalFaceMoniker">output nominal face moniker</param>
      /// <returns>true if a nominal face moniker was found</returns>
      bool TryGetNominalFaceMoniker(out IMoniker<INominalFace> nominalFaceMoniker);

      /// <summary>
      /// Checks and tries to get a second nominal face
      /// </summary>
      /// <param name="nominalFaceMoniker">output nominal face</param>
      /// <returns>true if a nominal face was found</returns>
      bool TryGetSecondNominalFaceMoniker(out IMoniker<INominalFace> nominalFaceMoniker);

      /// <summary>
      /// Checks and tries to get a datum target moniker
      /// </summary>
      /// <param name="datumTargetMoniker">output datum target moniker</param>
      /// <returns>true if a datum target was found</returns>
      bool TryGetDatumTargetMoniker(out IMoniker<IDatumTarget> datumTargetMoniker);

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
      /// Gets/Sets the locked value of the dimension while it's locked, null values are ignored
      /// </summary>
      double? LockedValue { get; set; }
   }
}
