/*
 * Sets the Type parameter of a block to a fixed integer as a command. It also offers a static
 * check that a list of blocks follows the feature track's forward order.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.HistoryTracking.Commands
{
    public class UpdateSketchCommand : ICommand, OblaLio.IReplayCommand, OblaLio.ISkipDCMSolveCommand
    {
        private int _type;
        private readonly IBlockBase _block;


        public UpdateSketchCommand(int type, IBlockBase block)
        {
            _type = type;
            _block = block;
        }

        public bool IsAborted => false;

        public string Name => Properties.Resources.BlockSketchPlane;

        /// <summary>
        /// blocks must be non-empty, since First throws InvalidOperationException otherwise.
        /// </summary>
        public static bool IsInOrder(IList<IFeatureTrackBlockViewModel> blocks)
        {
            var list = blocks.First().GetForwardFlattened(false, false, true).ToArray();
            // i only moves forward, so each block must be found after the previous match. With a
            // forward list A, B, C, D, the blocks B, D pass, while D, B fail because the search
            // for B starts past D. A repeated block fails the same way.
            var i = 0;
            foreach (var b in blocks)
            {
                for (; i < list.Length; i++)
                {
                    if (b == list[i])
                    {
                        break;
                    }
                }
                if (i >= list.Length)
                {
                    return false;
                }
                i++;
            }
            return true;
        }

        public void Apply()
        {
            IScriptBlockParameterBase scriptParam;
            IExpressionValue expressionValue;
            // If the block has no Type parameter, or the integer text cannot form a numerical
            // expression, Apply returns without changing anything.
            if (!_block.TryGetParameter("Type", out scriptParam) ||
                !NumericalExpressionValue.TryCreate(scriptParam.Parameter, _type.ToString(), null,
                    out expressionValue, _block))
            {
                return;
            }

            ChangeParameterValueCommand.Execute(scriptParam.Parameter, expressionValue);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }
    }
}
