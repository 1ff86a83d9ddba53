namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Sketch;

    /// <summary>
    /// A block: the sketch curves, notes and connect points that block instances place in a
    /// presentation, drawn on its own XY plane.
    /// </summary>
    public interface IBlock : IEvaluation, IHasMoniker<IBlock>, ISketchCurveContainer, IBounded, IPlanarEvaluation, IEvalSpace
    {
        new IPresentation Parent { get; set; }

        new IMoniker<IBlock> Moniker { get; }

        new IMoniker<IBlock> GetTargetMoniker(IEvalContext sourceContext);

        new IBlockDef Definition { get; }

        AttachmentMethod AttachmentPreference { get; set; }

        bool UseOriginalColor { get; set; }

        CosmeticSpaceType CosmeticSpace { get; set; }

        bool HasRulerTextHeight { get; }

        double RulerTextHeight { get; }

        void SetRulerHeight(double? value);

        IList<INote> VariableNoteOriginals { get; }

        ITrimmedCurve[] ConnectPointLocations { get; set; }

        new IFrame Frame { get; }

        new IPlane Plane { get; }
    }
}
