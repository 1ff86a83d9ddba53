using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>	Provides interface for the use of instance paths. </summary>
    public interface IHasInstancePathContext : IInteractionContext
    {
        /// <summary>	Gets or sets the current part instance path. </summary>
        /// <value>	The current part instance path. </value>
        IList<IInstance> CurrentPartInstancePath { get; set; }

        /// <summary>	Gets the alternative current part instance paths. </summary>
        /// <value>	The alternative current part instance paths. </value>
        IEnumerable<IList<IInstance>> AlternativeCurrentPartInstancePaths { get; }
        /// <summary>
        /// Returns one pair for each instance path, each holding that path and the graphics
        /// transformed along it.
        /// </summary>
        IList<Pair<IList<IInstance>, IGraphics>> GetTransformedGraphics(IInteractionContext context, IGraphics graphics);
    }
}
