namespace OblaLio.UserInterface
{
    ///<summary>
    /// FilterInputEvent
    ///</summary>
    public delegate bool FilterInputEventHandler(InputEventWatch filter, System.EventArgs e);
}
