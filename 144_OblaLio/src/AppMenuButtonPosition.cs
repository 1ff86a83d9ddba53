/*
 * Application menu positions grouped by command. Each command has a plain and a Button entry, and
 * New, Save and SaveAs also have Start and End entries.
 */
namespace OblaLio
{
    public enum AppMenuButtonPosition
    {
        New,
        NewButton,
        NewStart,
        NewEnd,
        Open,
        OpenButton,
        Save,
        SaveButton,
        SaveStart,
        SaveEnd,
        SaveAs,
        SaveAsButton,
        SaveAsStart,
        SaveAsEnd,
        Share,
        ShareButton,
        Print,
        PrintButton,
        Close,
        CloseButton,
    }
}
