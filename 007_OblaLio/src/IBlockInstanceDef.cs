namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    /// <summary>
    /// Definition side of <see cref="IBlockInstance"/>: the placement of one block (scale, flip,
    /// text height, cosmetic space) and the texts this instance gives the block's variable notes.
    /// </summary>
    public interface IBlockInstanceDef : ITransformInstanceDef, IAnnotationDef, IHasLineStyleDef
    {
        new IBlockInstance GetEvaluation(IEvalContext context);

        IDictionary<IMoniker<INote>, IText> VariableTextFields { get; }

        IDictionary<IMoniker<INote>, IText> VersionedVariableTextFields { get; }

        IDictionary<IMoniker<INote>, IText> UnVersionedVariableTextFields { get; }

        CosmeticSpaceType? OverrideCosmeticSpace { get; set; }

        AttachmentMethod AttachmentPreference { get; set; }

        bool UseOriginalColor { get; set; }

        double? TextHeight { get; set; }

        double Scale { get; set; }

        bool Flipped { get; set; }

        Matrix Transform { get; set; }
    }
}
