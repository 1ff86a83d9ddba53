/*
 * Defines an IVirtualSharpPresentation by the moniker of its IVirtualSharp, settable start and end
 * view monikers and optional left and right offsets, and evaluates it for a context through
 * GetEvaluation.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface IVirtualSharpPresentationDef : IDefinition, ICloneable, IHasLayerDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IVersionedDefinition
    {
        IVirtualSharpPresentation GetEvaluation(IEvalContext context);
        void Upgrade();

        // Properties
        IMoniker<IVirtualSharp> VirtualSharpMoniker { get; }
        IMoniker<IAnnotationView> StartViewMoniker { get; set; }
        IMoniker<IAnnotationView> EndViewMoniker { get; set; }
        double? LeftOffset { get; set; }
        double? RightOffset { get; set; }
    }
}
