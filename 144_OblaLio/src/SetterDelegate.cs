namespace OblaLio
{
    /// <summary>
    /// Sets a value on the object it is given: one setter of a list run as a single undoable command
    /// (the drawing view mini toolbar queues one per selected view).
    /// </summary>
    public delegate void SetterDelegate(object value);
}
