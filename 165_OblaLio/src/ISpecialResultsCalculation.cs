/*
 * Declares a calculation on solution results as an evaluation/definition pair. The definition
 * returns the evaluation for an IEvalContext and stores its references as IMoniker values; the
 * evaluation exposes them as IEvaluation objects. The evaluation also gives its parent solution,
 * domain type, optional location and region, and a nullable float value. The definition carries
 * the on-screen state of its IApolloMonitor, such as position, size, visibility and collapse, and
 * has members to update the calculator settings, region and location.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using ApolloAdapter;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISpecialResultsCalculation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISpecialResultsCalculation>, IHasName, ISpecialResultsEvaluation
    {
        IMoniker<ISpecialResultsCalculation> Moniker { get; }

        IMoniker<ISpecialResultsCalculation> GetTargetMoniker(IEvalContext sourceContext);

        ISpecialResultsCalculationDef Definition { get; }

        ISpecialResultsCalculationDef DeletedDefinition { get; }

        ISpecialResultsSolution Parent { get; set; }

        IApolloMonitor Monitor { get; }

        CalculationDomainType DomainType { get; }

        ICollection<IEvaluation> Evals { get; }

        Point3D? Location { get; }

        SpecialResultsCalcRegion Region { get; }

        /// <summary>
        /// The value is nullable, so a calculation can report no value, and callers must check
        /// before using it.
        /// </summary>
        float? Value { get; }

        void UpdateCalcDomain();

        void ForceRefreshMonitor();

        bool HasNoReference { get; }
    }

    public interface ISpecialResultsCalculationDef : IDefinition, ICloneable, ISpecialResultsDef
    {
        ISpecialResultsCalculation GetEvaluation(IEvalContext context);

        IApolloMonitor Monitor { get; }

        ICollection<IMoniker> EvalMonikers { get; }

        /// <summary>
        /// The saved id, name and domain type are separate members from the live DomainType and
        /// Name, so the two sets can hold different values.
        /// </summary>
        uint SavedId { get; }

        string SavedName { get; }

        ExtensibleEnum<CalculationDomainType> SavedDomainType { get; }

        ExtensibleEnum<CalculationDomainType> DomainType { get; }

        string Name { get; set; }

        Point3D? Location { get; }

        ICollection<Tuple<uint, uint>> SurfaceLocations { get; }

        IFrame PlaneFrame { get; }

        SpecialResultsCalcRegion Region { get; }

        void KeepInScene(Rectangle visibleSceneArea);

        /// <summary>
        /// This is a nullable System.Drawing Point in screen space, unlike the nullable Point3D
        /// Location above.
        /// </summary>
        Point? ScreenPosition
        {
            get; set;
        }

        Size Size { get; }

        bool Visible { get; set; }

        bool CachedVisible { get; }

        bool IsCollapsed { get; set; }

        void UpdateMonitorProperties(Rectangle visibleSceneArea);

        void Hide();

        void DeleteMonitor();

        void SetMonitor(IApolloMonitor setMonitor);

        void SetRegion(IFrame center, double radius,bool apply);

        void ClearRegion();

        /// <summary>
        /// clickedPoint defaults to null, so callers may pass only the new reference evaluations.
        /// </summary>
        void UpdateLocation(ICollection<IEvaluation> newRefEvals, Point3D? clickedPoint = null);

        void UpdateCalcDomain();

        void UpdateCalculator(
          IntegrantType integrantType,
          DiscreteOperatorType discreteOperator,
          StatisticalOperatorType statOperator,
          ComponentType componentType,
          Vector3 direction,
          string calcName);
    }
}
