/*
 * Passes Incubator option queries and updates to the global option store: IsEnabled reads Checked,
 * and SetOption writes through Default.
 */
namespace OblaLio.Api.V19.Unsupported
{
    internal class UnsupportedIncubatorOptionsStatic : RemoteStatic
    {
        public bool IsEnabled(string name)
        {
            return OblaLio.IncubatorOptions.Checked(name);
        }

        public void SetOption(string name, bool value)
        {
            OblaLio.IncubatorOptions.Default.SetOption(name, value);
        }
    }
}
