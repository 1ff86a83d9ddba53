namespace OblaLio.Api.V20.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options of ColorHelper.SetColor (as V17's SetColorOptions): an exact colour with or without
    /// its alpha, or random colours from a seed, applied to faces and edges as the targets say.
    /// </summary>
    public class SetColorOptions
    {
        public SetColorOptions()
        {
            // By default, faces are coloured per face and edges per body. RandomSeed 0 is only the
            // initial value.
            UseAlpha = true;
            Exact = true;
            RandomColor = false;
            RandomSeed = 0;
            FaceColorTarget = FaceColorTarget.Face;
            EdgeColorTarget = EdgeColorTarget.Body;
        }

        public bool UseAlpha { get; set; }

        public bool Exact { get; set; }

        public bool RandomColor { get; set; }

        public int RandomSeed { get; set; }

        public FaceColorTarget FaceColorTarget { get; set; }

        public EdgeColorTarget EdgeColorTarget { get; set; }
    }
}
