namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// An instance of a <see cref="IBlock"/> placed as an annotation: scaled, rotated and
    /// possibly flipped, with the variable texts of its notes filled in.
    /// </summary>
    public interface IBlockInstance : ITransformInstance, IHasMoniker<IBlockInstance>, IAnnotation, IHasLayer, IHasModifiableMasterVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IFramedEvaluation, IHasScaledDetailSettings, IBounded, IDeleteParent, IHasMasterColor, IHasLineStyle
    {
        new IMoniker<IBlockInstance> Moniker { get; }

        new IMoniker<IBlockInstance> GetTargetMoniker(IEvalContext sourceContext);

        new IBlockInstanceDef Definition { get; }

        IDictionary<IMoniker<INote>, IText> VariableTextFields { get; }

        IDictionary<IMoniker<INote>, IText> VersionedVariableTextFields { get; }

        IDictionary<IMoniker<INote>, IText> UnVersionedVariableTextFields { get; }

        CosmeticSpaceType? OverrideCosmeticSpace { get; set; }

        AttachmentMethod? AttachmentPreference { get; set; }

        bool UseOriginalColor { get; set; }

        IBlockInstanceHandle GetHandle(Pair<bool, Pair<int, int>> index);

        IBlockInstanceHandle GetHandle(bool translation, int x, int y);

        IBlockInstanceNote GetNote(IMoniker<INote> fieldType);

        double TextHeight { get; set; }

        double Scale { get; set; }

        double Rotation { get; set; }

        bool Flipped { get; set; }

        IBlock Block { get; }

        IBlockOcc BlockOccurrence { get; }

        new IFrame Frame { get; set; }
    }
}
