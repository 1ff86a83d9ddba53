namespace OblaLio.UserInterface
{
    /// <summary>
    /// A run of Count items of a render list's item array from Start; Start 10 with Count 4 covers
    /// 10 to 13.
    /// </summary>
    public struct Range
    {
        public int Start;
        public int Count;
    }
}
