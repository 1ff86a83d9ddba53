namespace OblaLio
{
    public enum TracelineHandleType
    {
        /// <summary>
        /// Starts explicitly at 0x0; the later handles count up in order to 5.
        /// </summary>
        FirstSegmentExtremePoint = 0x0,
        FirstSegmentLength,
        SecondSegmentLength,
        SecondToLastSegmentLength,
        LastSegmentLength,
        LastSegmentExtremePoint
    }
}
