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
        End = LastSegmentExtremePoint,
        /// <summary>
        /// The trace-line dragger's spellings: an end point is the segment's extreme point, a segment its length handle.
        /// </summary>
        FirstEndPoint = FirstSegmentExtremePoint,
        FirstSegment = FirstSegmentLength,
        SecondSegment = SecondSegmentLength,
        SecondToLastSegment = SecondToLastSegmentLength,
        LastSegment = LastSegmentLength,
        LastEndPoint = LastSegmentExtremePoint
    }
}
