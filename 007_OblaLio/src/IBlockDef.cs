namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Sketch;

    /// <summary>
    /// Definition side of <see cref="IBlock"/>: the block's placement options, its original and
    /// version ids (instances of one block share the original id) and the notes whose text each
    /// instance may set.
    /// </summary>
    public interface IBlockDef : IVersionedDefinition, IEvalSpaceDef, ISketchCurveContainerDef
    {
        IBlock GetEvaluation(IEvalContext context);

        void SetFrom(IBlockDef other);

        AttachmentMethod AttachmentPreference { get; set; }

        bool UseOriginalColor { get; set; }

        PersistentId OriginalId { get; set; }

        PersistentId VersionId { get; set; }

        IList<IMoniker<INote>> VariableNoteOriginals { get; }

        CosmeticSpaceType CosmeticSpace { get; set; }

        ITrimmedCurve[] ConnectPointLocations { get; set; }

        double? RulerTextHeight { get; set; }
    }
}
