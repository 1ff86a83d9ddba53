using System;

namespace OblaLio
{
    /// <summary>
    /// What a handle's cursor hint shows: the arrows (pull, rotate, one or both ways, away from the
    /// cursor), how they are drawn (outline, fill, selected, valid) and the action a modifier key
    /// selects (add, copy, move, modify...). Flags combine; None shows the plain hint.
    /// </summary>
    [Flags]
    public enum CursorHintFlags
    {
        None = 0,
        Pull = 1 << 0,
        BiDirectionalPull = 1 << 1,
        Rotate = 1 << 2,
        RotateHandle = 1 << 3,
        Directional = 1 << 4,
        BothDirections = 1 << 5,
        DualArrow = 1 << 6,
        AwayFromCursor = 1 << 7,
        ReversePreferred = 1 << 8,
        CameraRelativePreferred = 1 << 9,
        ArrowUpMask = 1 << 10,
        ArrowDownMask = 1 << 11,
        Helix = 1 << 12,
        Outline = 1 << 13,
        Fill = 1 << 14,
        Selected = 1 << 15,
        Valid = 1 << 16,
        Neutral = 1 << 17,
        Plain = 1 << 18,
        Precise = 1 << 19,
        Hand = 1 << 20,
        Add = 1 << 21,
        CopyAll = 1 << 22,
        Move = 1 << 23,
        MoveAll = 1 << 24,
        Modify = 1 << 25,
        LockCurve = 1 << 26,
        CustomDim = 1 << 27,
        ToggleFaceSelect = 1 << 28,
        ConstrainedProfileCanvasEdit = 1 << 29,
        InBrowser = 1 << 30,
    }
}
