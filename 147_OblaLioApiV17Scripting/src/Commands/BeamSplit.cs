using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Pairs a selection of beams with the intersection type used to pick their split areas in
    /// FixBeamSplits.FixGroup (as V23's BeamSplit; the recorder writes BeamSplit(selection, type)).
    /// </summary>
    public class BeamSplit
    {
        public ISelection Selection { get; set; }

        public IntersectionType Type { get; set; }

        public BeamSplit(ISelection selection, IntersectionType type)
        {
            this.Selection = selection;
            this.Type = type;
        }
    }
}
