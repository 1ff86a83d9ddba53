/*
 * Versioned definition of a feature control frame with layer and visibility. It holds the settings
 * that its IFeatureControlFrame evaluation exposes, with the features named by moniker. It keeps a
 * current feature moniker, changed through PushFeatureMoniker and TryPopFeatureMoniker, and a list
 * of alternative feature monikers. Tolerance data and the framework list carry the same members as
 * the evaluation.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IFeatureControlFrameDef : IVersionedDefinition, IHasLayerDef, IHasVisibilityDef {
        new IFeatureControlFrame GetEvaluation(IEvalContext context);
        IMoniker<IFeature> FeatureMoniker { get; }
        /// <summary>
        /// Pushes a moniker, and TryPopFeatureMoniker returns a bool with the removed moniker as an
        /// out parameter. FeatureMoniker reads the current one.
        /// </summary>
        void PushFeatureMoniker(IMoniker<IFeature> featureMoniker);
        
        bool TryPopFeatureMoniker(out IMoniker<IFeature> featureMoniker);
        /// <summary>
        /// Exposed as an IList, so callers edit the alternative monikers in place and no setter is
        /// declared.
        /// </summary>
        IList<IMoniker<IFeature>> AltFeatureMonikers { get; }
        GeometricCharacteristicSymbol GeometricCharacteristicSymbol { get; set; }
        IToleranceValue ToleranceValue { get; set; }
        IDatumSystem DatumSystem { get; set; }
        bool AllAround { get; set; }
        bool AllOver { get; set; }
        bool TryGetDesignatedExtremities(out IDesignatedExtremity from, out IDesignatedExtremity to);
        void SetDesignatedExtremities(IDesignatedExtremity from, IDesignatedExtremity to);
        IEnumerable<IFeatureRelatingToleranceZoneFramework> FeatureRelatingToleranceZoneFrameworks { get; }
        int FeatureRelatingToleranceZoneFrameworksCount { get; }
        /// <summary>
        /// Index-based get and set of a framework. The indexer below maps a framework back to its
        /// int position.
        /// </summary>
        IFeatureRelatingToleranceZoneFramework this[int index] { get;set;}
        
        int this[IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework] { get;}
        
        /// <summary>
        /// Both framework edits return a bool: adding takes the object, while removal takes its
        /// integer position.
        /// </summary>
        bool AddFeatureRelatingToleranceZoneFramework(IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework);
        
        bool RemoveFeatureRelatingToleranceZoneFramework(int index);

        GDTStandard Standard { get; }
        bool SpecialSimultaneousRequirements { get; set; }
    }
}
