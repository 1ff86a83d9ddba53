using System;

using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Core;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Use this definition to create a Jog type leader point.
    /// </summary>
    public interface IJogLeaderPointDef : IAbstractJogLeaderPointDef, IAnnotationLeaderPointDef, ICloneable
    {
        /// <summary>
        /// Gets the method that creates an evaluation from this definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The jog leader point evaluation.</returns>
        new IJogLeaderPoint GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets or sets the offset distance of this jog leader point.
        /// </summary>
        double Distance { get; set; }

        /// <summary>
        /// Gets or sets the offset direction of this jog leader point.
        /// </summary>
        Direction OffsetDirection { get; set; }
    }

    /// <summary>
    /// Represents a jog leader point.
    /// </summary>
    public interface IJogLeaderPoint : IAbstractJogLeaderPoint, IAnnotationLeaderPoint, IHasMoniker<IJogLeaderPoint>
    {
        /// <summary>
        /// Gets a copy of the definition for this evaluation.
        /// </summary>
        new IJogLeaderPointDef Definition { get; }

        /// <summary>
        /// Gets the <see cref="OblaLio.IMoniker`1"/> for this annotaion leader point.
        /// </summary>
        new IMoniker<IJogLeaderPoint> Moniker { get; }

        /// <summary>
        /// Retrieve a moniker that references the same target from a different context.
        /// </summary>
        /// <param name="sourceContext">The eval context of the source IJogLeaderPoint.</param>
        /// <returns>An IMoniker that is updated to the new context.</returns>
        new IMoniker<IJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
    }
}
