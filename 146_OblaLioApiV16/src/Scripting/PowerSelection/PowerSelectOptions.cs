using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.PowerSelection
{
    /// <summary>
    /// Search settings for a power selection (as V17's): whether every visible body is searched,
    /// extra bodies to include, and whether the seed itself appears in the results.
    /// </summary>
    public class PowerSelectOptions
    {
        public PowerSelectOptions(bool searchAllBodies = true, ISelection otherBodies = null, bool selectSeed = true)
        {
            SearchAllBodies = searchAllBodies;
            // Only design bodies are kept from the given selection; none gives an empty set.
            OtherBodies = otherBodies != null ? otherBodies.Items.OfType<IDesignBody>().ToList() : new List<IDesignBody>();
            SelectSeed = selectSeed;
        }

        public bool SearchAllBodies { get; private set; }

        public ICollection<IDesignBody> OtherBodies { get; private set; }

        public bool SelectSeed { get; set; }
    }
}
