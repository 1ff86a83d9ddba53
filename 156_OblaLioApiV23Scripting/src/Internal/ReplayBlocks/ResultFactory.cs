/*
 * Hands out a new ReplayResults instance on every CreateResult call.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public class ResultFactory : IBlockResultFactory
    {
        public IBlockResult CreateResult()
        {
            return new ReplayResults();
        }
    }
}
