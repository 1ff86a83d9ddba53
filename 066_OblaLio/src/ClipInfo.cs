namespace OblaLio
{
    /// <summary>
    /// How a clipping datum clips: joined with the other clip planes (Union) and on which side (Inverse).
    /// Value type: changing a copy leaves the stored entry untouched.
    /// </summary>
    public struct ClipInfo
    {
        public bool Union;
        public bool Inverse;

        public ClipInfo(bool union, bool inverse)
        {
            Union = union;
            Inverse = inverse;
        }
    }
}
