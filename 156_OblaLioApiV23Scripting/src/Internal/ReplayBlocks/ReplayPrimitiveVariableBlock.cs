/*
 * Builds the script for a primitive-variable replay block as a return statement of its parameter's
 * value string, and passes all construction state through to the base variable block.
 */
using OblaLio.Geometry;
using OblaLio.Scripting;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContract]
    public class ReplayPrimitiveVariableBlock : ReplayVariableBlock, IReplayPrimitiveVariableBlock
    {
        #region Constructors

        public ReplayPrimitiveVariableBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock)
            : base(id, blockNumber, startedCallBack, endCallBack, addBlock)
        {
        }
        #endregion

        #region Overrides of ReplayBlockBase
        /// <summary>
        /// Gets the Script for this block.
        /// </summary>
        public override string Script 
        {
            get
            {
                // When Parameter.Value is null, the conditional access yields null, which
                // concatenates as empty text, so the script becomes just "return ".
                return "return " +this.Parameter.Value?.ValueString;
            }
        }

        #endregion
    }
}
