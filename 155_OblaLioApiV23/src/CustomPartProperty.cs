namespace OblaLio.Api.V23
{
    /// <summary>
    /// A custom property of a part, found by its name among the part's custom attributes each time
    /// it is read.
    /// </summary>
    public class CustomPartProperty : RemoteObject
    {
        readonly OblaLio.IPart part;
        readonly string name;

        internal CustomPartProperty(OblaLio.IPart part, string name)
        {
            this.part = part;
            this.name = name;
        }
    }
}
