namespace OblaLio.Api.V13
{
    /// <summary>
    /// A cross section, the owner of section curves (ISection.Master).
    /// </summary>
    public class Section : DocObject
    {
        internal Section(OblaLio.Sketch.ISectionSketch subject)
            : base(subject)
        {
        }
    }
}
