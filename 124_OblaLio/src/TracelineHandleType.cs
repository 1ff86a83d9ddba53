namespace OblaLio
{
    public enum TracelineHandleType
    {
        SecondLength = SecondSegmentLength,
        /// <summary>
        /// Starts explicitly at 0x0; the later handles count up in order to 5.
        /// </summary>
        FirstSegmentExtremePoint = 0x0,
        FirstSegmentLength,
        SecondSegmentLength,
        SecondToLastSegmentLength,
        LastSegmentLength,
        LastSegmentExtremePoint,
        /// <summary>
        /// 087's trace-line draw code's spellings of the same handles.
        /// </summary>
        Start = FirstSegmentExtremePoint,
        FirstLength = FirstSegmentLength,
        SecondToLastLength = SecondToLastSegmentLength,
        LastLength = LastSegmentLength,
        End = LastSegmentExtremePoint
    }
}
