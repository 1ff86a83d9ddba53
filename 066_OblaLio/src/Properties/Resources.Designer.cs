namespace OblaLio.Properties
{
    internal partial class Resources
    {
    }
}
