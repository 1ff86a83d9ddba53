partial class AcisModeler
{
    /// <summary>
    /// Static, so one value is shared by every modeler instance; it starts false.
    /// </summary>
    public static bool m_SaveHistoryState = false;
}
