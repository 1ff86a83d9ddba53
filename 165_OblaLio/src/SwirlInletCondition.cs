/*
 * Defines the swirl inlet condition contracts. The evaluation and the definition each carry a
 * plain double Velocity next to the shared remote, boundary-condition and origin members. A
 * separate solution item holds the values in unit-bearing quantities.
 */
using System;
using Apollo;
using UnitsNet;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISwirlInletCondition : IRemoteCondition, INominalBoundaryCondition, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation, IHasOrigin
    {
        /// <summary>
        /// A bare double with no unit type, unlike the Speed used for Velocity on the solution
        /// item.
        /// </summary>
        double Velocity { get; set; }
    }
    public interface ISwirlInletConditionDef : IRemoteConditionDef, INominalBoundaryConditionDef, IDefinition, System.ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo, IHasOrigin
    {
        double Velocity { get; set; }
    }
    /// <summary>
    /// Unlike the condition's plain double, the solution item types its three rotational components
    /// and its velocity as UnitsNet quantities, so the unit goes with each value.
    /// </summary>
    public interface ISwirlInletSolutionItem : IApolloSolutionItem, IDisposable
    {
        RotationalSpeed X { get; set; }         // Rotational Speed
        RotationalSpeed Y { get; set; }         // Rotational Speed
        RotationalSpeed Z { get; set; }         // Rotational Speed
        Speed Velocity { get; set; }            // Velocity
    }
}
