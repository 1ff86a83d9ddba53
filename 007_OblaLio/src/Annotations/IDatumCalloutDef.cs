/*
 * Declares the stored definition of a datum callout, carrying the callout's layout, count, text
 * position, hidden-target flag and both variable text field dictionaries, and producing an
 * IDatumCallout for an evaluation context. It also takes part in definition updates as a node in a
 * linked list of IDefinitionWithUpdate.
 */
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    using System.Collections.Generic;

    public interface IDatumCalloutDef : IAnnotationDef, IDefinition, System.ICloneable, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>
    {
        RectangleSide Layout { get; set; }

        /// <summary>
        /// The definition holds a Scale, while the evaluated IDatumCallout exposes a TextHeight
        /// instead.
        /// </summary>
        double Scale { get; set; }

        int NumberOfCallouts { get; set; }

        IDictionary<int, IDatumCalloutNoteData> VersionedVariableTextFields { get; }

        IDictionary<int, IDatumCalloutNoteData> UnVersionedVariableTextFields { get; }

        DatumCalloutTextPosition TextPosition { get; set; }

        bool IsTargetHidden { get; set; }

        new IDatumCallout GetEvaluation(IEvalContext context);
    }
}
