namespace Melmedex.Common.Interop.MelmedexWB
{
    public enum WBDockingPaneAction
    {
    }
}
