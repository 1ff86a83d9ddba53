namespace OblaLio.Api.V23.Display
{
    /// <summary>
    /// Translates selection flags bit by bit between the public and internal enums.
    /// </summary>
    internal static class ShowWhenHelper
    {
        public static OblaLio.Display.ShowWhenCondition ToInternal(this ShowWhen show)
        {
            OblaLio.Display.ShowWhenCondition ret = 0;
            if ((show & ShowWhen.PrimarySelected) != 0) ret |= OblaLio.Display.ShowWhenCondition.PrimarySelected;
            if ((show & ShowWhen.SecondarySelected) != 0) ret |= OblaLio.Display.ShowWhenCondition.SecondarySelected;
            if ((show & ShowWhen.Preselected) != 0) ret |= OblaLio.Display.ShowWhenCondition.Preselected;
            return ret;
        }

        public static ShowWhen ToExternal(this OblaLio.Display.ShowWhenCondition show)
        {
            ShowWhen ret = ShowWhen.None;
            if ((show & OblaLio.Display.ShowWhenCondition.PrimarySelected) != 0) ret |= ShowWhen.PrimarySelected;
            if ((show & OblaLio.Display.ShowWhenCondition.SecondarySelected) != 0) ret |= ShowWhen.SecondarySelected;
            if ((show & OblaLio.Display.ShowWhenCondition.Preselected) != 0) ret |= ShowWhen.Preselected;
            return ret;
        }
    }
}
