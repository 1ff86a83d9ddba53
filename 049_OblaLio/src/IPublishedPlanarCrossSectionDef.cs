/*
 * Declares the definition behind a published planar cross section. It combines cross section,
 * annotation and layer, color, visibility and locking definition contracts, produces the
 * evaluation for a given context and holds the section texts.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;
using OblaLio.Annotations;

namespace OblaLio
{
    public interface IPublishedPlanarCrossSectionDef : IPlanarCrossSectionDef, IBasePlanarCrossSectionDef, ICrossSectionDef, IDefinition, ICloneable, IUsageCounted, IVersionedDefinition, IHasVisibilityDef, IHasName, OblaLio.Annotations.IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasLockingDef, IHasLineWeightDef, IDeserializationCallback
    {
        IPublishedPlanarCrossSection GetEvaluation(IEvalContext context);
        IText[] SectionTexts { get; }
    }
}
