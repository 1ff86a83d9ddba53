namespace OblaLio
{
    public sealed partial class MatingGeometry
    {
        /// <summary>
        /// True when nothing of the reference was recorded (no geometry), so there is nothing to
        /// match against.
        /// </summary>
        public bool IsEmpty
        {
            get { return geometry == null; }
        }
    }
}
