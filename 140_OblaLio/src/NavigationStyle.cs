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
    }
}
