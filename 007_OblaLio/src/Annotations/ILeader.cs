using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A leader for annotating a particular location in a model with a note
    /// that appears at some other location.
    /// </summary>
    public interface ILeader : IAnnotationBase, IHasMasterColor, IHasMoniker<ILeader>, IHasLayer, IHasLineWeight, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLinkedColor
    {
        /// <summary>
        /// Gets the <see cref="OblaLio.IMoniker`1"/> for this annotation leader.
        /// </summary>
        new IMoniker<ILeader> Moniker { get; }

        /// <summary>
        /// Retrieve a moniker that references the same target from a different context.
        /// </summary>
        /// <param name="sourceContext">The eval context of the source ILeader.</param>
        /// <returns>An IMoniker that is updated to the new context.</returns>
        new IMoniker<ILeader> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the <see cref="ILeaderDef"/> for this evaluation.
        /// </summary>
        new ILeaderDef Definition { get; }

        /// <summary>
        /// Gets the points that make up this leader line.
        /// </summary>
        IList<IAnnotationLeaderPoint> Points { get; }

        /// <summary>
        /// Gets the points that make up this leader line as an enumerable.
        /// </summary>
        IEnumerable<TAnnotationLeaderPoint> WalkPoints<TAnnotationLeaderPoint>() where TAnnotationLeaderPoint : class, IAnnotationLeaderPoint;

        /// <summary>
        /// Retrieves the array of the Point3D.
        /// </summary>
        Point3D[] GetPolyline();

        /// <summary>
        /// Gets the index (which might be one less than the size of the Points list) of the leader point with the
        /// first terminator.
        /// </summary>
        int StartTerminatorIndex { get; }

        /// <summary>
        /// Gets the leader point with the first terminator.  Might be null.
        /// </summary>
        ITerminalLeaderPoint StartTerminator { get; }

        /// <summary>
        /// Gets the index (which might be one less than the size of the Points list) of the leader point with the
        /// second terminator.
        /// </summary>
        int EndTerminatorIndex { get; }

        /// <summary>
        /// Gets the leader point with the second terminator.  Might be null.
        /// </summary>
        ITerminalLeaderPoint EndTerminator { get; }

        /// <summary>
        /// Gets or sets the style of the terminator (arrow head, etc) at the begining of the leader.  Can be smart.
        /// </summary>
        LeaderTerminatorStyle StartStyle { get; set; }

        /// <summary>
        /// Gets the current effective terminator as rendered (not Smart).
        /// </summary>
        LeaderTerminatorStyle StartStyleAsRendered { get; }

        /// <summary>
        /// Gets or sets the style of the terminator (arrow head, etc) at the end of the leader.  Can be smart.
        /// </summary>
        LeaderTerminatorStyle EndStyle { get; set; }

        /// <summary>
        /// Gets the current effective terminator as rendered (not Smart).
        /// </summary>
        LeaderTerminatorStyle EndStyleAsRendered { get; }

        /// <summary>
        /// Gets the actual shape of the leader terminator being used if StartStyle or EndStyle is Smart.
        /// </summary>
        LeaderTerminatorShape EffectiveSmartShape { get; }

        /// <summary>
        /// Gets or sets the direction, in sketch space, of the arrow at the end of a datum leader.  Null to use default direction.  Setting to
        /// a non null value will set EndStyle to Datum.
        /// </summary>
        Direction? DatumSymbolTriangleDirection { get; set; }

        /// <summary>
        /// Gets or sets the length, in sketch space, of the offset line at the end of a datum leader.  Null to use default length.  Setting to
        /// a non null value will set EndStyle to Datum.
        /// </summary>
        double? DatumSymbolOffsetLineLength { get; set; }

        /// <summary>
        /// Gets the length of the terminator at the start of the leader.
        /// If the leader has a Arrow terminator, the length of the arrow.
        /// In all other cases returns 0.0
        /// </summary>
        double StartArrowEffectiveLength { get; }

        /// <summary>
        /// Gets the width of the arrow at the start of the leader if the leader has a Arrow terminator.
        /// In all other cases returns 0.0
        /// </summary>
        double StartArrowEffectiveWidth { get; }

         /// <summary>
         /// Gets the size of the start terminatorif the leader has Dot or Dimple terminator; otherwise 0.0.
         /// </summary>
        double StartTerminatorEffectiveSize { get; }

        /// <summary>
        /// [Optional] Sets or overrides the arrow size<see cref="EndStyle"/> if the leader has a Arrow terminator;
        /// otherwise its value is 0.0.
        /// </summary>
        double? EndArrowOverrideLength { get; set; }

        /// <summary>
        /// Gets the arrow length<see cref="EndStyle"/> if the leader has a Arrow terminator;
        /// otherwise its value is 0.0.
        /// </summary>
        double EndArrowEffectiveLength { get; }

        /// <summary>
        /// [Optional] Sets or overrides the arrow size<see cref="EndStyle"/> if the leader has a Arrow terminator;
        /// otherwise its value is 0.0.
        /// </summary>
        double? EndArrowOverrideWidth { get; set; }

        /// <summary>
        /// Gets the arrow width<see cref="EndStyle"/> if the leader has a Arrow terminator;
        /// otherwise its value is 0.0.
        /// </summary>
        double EndArrowEffectiveWidth { get; }

        /// <summary>
        /// [Optional] Sets or overrides the terminator size<see cref="EndStyle"/> if the leader has a Dot or Dimple terminator;
        /// otherwise its value is 0.0.
        /// </summary>
        double? EndTerminatorOverrideSize { get; set; }

        /// <summary>
        /// Gets the terminator size<see cref="EndStyle"/> if the leader has a Dot or Dimple terminator;
        /// otherwise its value is 0.0.
        /// </summary>
        double EndTerminatorEffectiveSize { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this leader is an all around leader.
        /// </summary>
        bool AllAround { get; set; }

        /// <summary>
        /// Gets the start shoulder leader point of this leader.
        /// </summary>
        IStartShoulderLeaderPoint StartShoulderLeaderPoint { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this leader is drawn with an underline under the whole leader.
        /// </summary>
        bool IsUnderlined { get; set; }
    }

    /// <summary>
    /// Use this definition to create a leader.
    /// </summary>
    public interface ILeaderDef : IHasLayerDef, IDefinition, ICloneable, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef
    {
        /// <summary>
        /// Gets the method that creates an evaluation from this definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The leader evaluation.</returns>
        new ILeader GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets a modifiable list monikers of <see cref="IAnnotationLeaderPoint"/> that make up this definition.
        /// </summary>
        IList<IMoniker<IAnnotationLeaderPoint>> Points { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this leader is an all around leader.
        /// </summary>
        bool AllAround { get; set; }
    }
}
