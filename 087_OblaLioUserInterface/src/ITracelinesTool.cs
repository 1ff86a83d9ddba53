namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks the trace-line tool (144's TracelinesTool). While it is the active tool, every trace line
    /// and its handles are drawn and picked whatever the configuration, so lines of other
    /// configurations can be edited.
    /// </summary>
    internal interface ITracelinesTool
    {
    }
}
