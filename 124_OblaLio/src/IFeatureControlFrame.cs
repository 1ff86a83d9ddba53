/*
 * Evaluated feature control frame of a part, which has a name, a layer and visibility. It holds a
 * current feature that PushFeature and TryPopFeature change, plus alternative features,
 * determinants and the nominal faces involved. Its settable tolerance data covers the
 * characteristic symbol, the tolerance value, the datum system, the all-around and all-over flags,
 * designated extremities and simultaneous requirements. An ordered list of feature-relating
 * tolerance-zone frameworks is read and edited through indexers and Add and Remove methods.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IFeatureControlFrame : IEvaluation, IHasMoniker<IFeatureControlFrame>, IHasLayer, IHasVisibility, IHasName {
        IMoniker<IFeatureControlFrame> Moniker { get; }
        IMoniker<IFeatureControlFrame> GetTargetMoniker(IEvalContext sourceContext);
        
        IFeatureControlFrameDef Definition { get; }
        IPart Parent { get; set; }
        IFeature Feature { get; }
        /// <summary>
        /// Pairs with TryPopFeature. The definition mirrors the pair with PushFeatureMoniker and
        /// TryPopFeatureMoniker over monikers.
        /// </summary>
        void PushFeature(IFeature feature);
        /// <summary>
        /// Returns a bool and passes the feature out, following the same Try pattern as the other
        /// optional queries.
        /// </summary>
        bool TryPopFeature(out IFeature feature);
        IList<IFeature> AltFeatures { get; }
        
        ICollection<IEvaluation> Determinants { get; }
        ICollection<INominalFace> NominalFaces { get; }
        
        bool TryGetPattern(out IPattern pattern);
        
        GeometricCharacteristicSymbol GeometricCharacteristicSymbol { get; set; }
        IToleranceValue ToleranceValue { get; set; }
        IDatumSystem DatumSystem { get; set; }
        bool AllAround { get; set; }
        bool AllOver { get; set; }
        /// <summary>
        /// Gets the from and to extremities together, and SetDesignatedExtremities sets them as a
        /// pair.
        /// </summary>
        bool TryGetDesignatedExtremities(out IDesignatedExtremity from, out IDesignatedExtremity to);
        void SetDesignatedExtremities(IDesignatedExtremity from, IDesignatedExtremity to);
        ICollection<INominalFace> VisualResponse { get; }
        IEnumerable<IFeatureRelatingToleranceZoneFramework> FeatureRelatingToleranceZoneFrameworks { get; }
        int FeatureRelatingToleranceZoneFrameworksCount { get; }
        /// <summary>
        /// Read or replace a framework by its integer position in the list.
        /// </summary>
        IFeatureRelatingToleranceZoneFramework this[int index] { get;set;}
        
        /// <summary>
        /// The reverse lookup: takes a framework and returns its int position. It is read-only.
        /// </summary>
        int this[IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework] { get;}
        
        /// <summary>
        /// Adding takes a framework object, while removing takes a position. Both return a bool.
        /// </summary>
        bool AddFeatureRelatingToleranceZoneFramework(IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework);
        
        bool RemoveFeatureRelatingToleranceZoneFramework(int index);
        
        bool IsValid { get;}

        /// <summary>
        /// Read-only here and on the definition, so this interface offers no way to change the
        /// standard.
        /// </summary>
        GDTStandard Standard { get; }
        bool SpecialSimultaneousRequirements { get; set; }
    }
}
