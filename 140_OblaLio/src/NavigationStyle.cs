namespace OblaLio
{
    public enum NavigationStyle
    {
        /// <summary>
        /// Values are persisted, so member names encode key sequences and must not be renumbered.
        /// </summary>
        MMB = 0,
        RMB = 1,
        MMBandShift = 2,
        RMBandShift = 3,
        MMBandCtrl = 4,
        MMBthenCtrl_MMBthenLMBorRMB = 5,
        MMBthenLMBclickOrRMBclick_CtrlThenMMB = 6,
        RMBandCtrl = 7,
        F3thenLMB = 8,
        F4thenLMB = 9,
        ShiftAndLeft = 10,
        ControlAndLeft = 11,
        DragLeftButton = 12,
        MiddleButtonSpin = 13,
        Middle = MMB,
        Right = RMB,
        ShiftAndMiddle = MMBandShift,
        ControlAndMiddle = MMBandCtrl,
        ControlAndRight = RMBandCtrl,
        // The navigation schemas' spellings. Default: spin with the middle button, pan with shift, zoom
        // with control. The alternatives: orbit with the right button and dolly with shift and right;
        // rotate with control and right, move and magnify with the middle button sequences; turn and
        // scale with F3 and F4 then the left button.
        Spin = MMB,
        Pan = MMBandShift,
        Zoom = MMBandCtrl,
        Orbit = RMB,
        Dolly = RMBandShift,
        Rotate = RMBandCtrl,
        Move = MMBthenCtrl_MMBthenLMBorRMB,
        Magnify = MMBthenLMBclickOrRMBclick_CtrlThenMMB,
        Turn = F3thenLMB,
        Scale = F4thenLMB,
    }
}
