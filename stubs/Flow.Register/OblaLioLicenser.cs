// Stand-in for Flow.Register.OblaLioLicenser (the Flow licensing client's list of the licences installed for the
// program, no registry serves it). No licence client stands behind it: no licence is installed, so the list is empty
// and the start's Flow check finds no licence.
using System.Collections.Generic;

namespace Flow.Register
{
    public class OblaLioLicenser
    {
        public IEnumerable<string> GetInstalledLicenses()
        {
            return new string[0];
        }
    }
}
