/*
 * Holds the options for choosing a block in a replay script (whether to include the previous, next
 * and current block, an optional type filter, an expressions-only flag and a test-value flag)
 * together with an optional chosen block, and turns them back into script text. The Code property
 * rebuilds a call to ReplayInputHelper.CreateBlockSelection whose arguments come in the same order
 * as the constructor parameters, so running that text recreates an equal selector. State gives a
 * short display of the chosen block.
 */
using Microsoft.Scripting.Utils;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public class BlockSelector : IBlockSelector
    {
        /// <summary>
        /// Used when no block has been chosen yet; SelectedBlock stays null, so Code emits the form
        /// without a block argument.
        /// </summary>
        public BlockSelector(bool includePrevious, bool includeNext, bool includeSelf, string type = null,
            bool expressionsOnly = false, bool isTestValue = false)
        {
            this.IsTestValue = isTestValue;
            this.IncludePrevious = includePrevious;
            this.IncludeNext = includeNext;
            this.IncludeSelf = includeSelf;
            this.Type = type;
            this.ExpressionsOnly = expressionsOnly;
        }

        /// <summary>
        /// Takes the chosen block as the fourth argument, the same position at which Code writes
        /// the block's script name.
        /// </summary>
        public BlockSelector(bool includePrevious, bool includeNext, bool includeSelf, IBlockBase selectedBlock,
            string type = null, bool expressionsOnly = false, bool isTestValue = false)
        {
            this.IsTestValue = isTestValue;
            this.IncludePrevious = includePrevious;
            this.IncludeNext = includeNext;
            this.IncludeSelf = includeSelf;
            this.Type = type;
            this.SelectedBlock = selectedBlock;
            this.ExpressionsOnly = expressionsOnly;
        }

        public bool IsTestValue { get; }
        public bool IncludePrevious { get; }
        public bool IncludeNext { get; }
        public bool IncludeSelf { get; }
        public bool ExpressionsOnly { get; set; }

        public string Type { get; }
        public IBlockBase SelectedBlock { get; set; }
        public IList<IBlockBase> Blocks { get; }

        /// <summary>
        /// Shows the chosen block's name, or the text None while nothing is chosen.
        /// </summary>
        public string State => SelectedBlock?.__Name ?? "None";

        public string Code
        {
            get
            {
                if (this.SelectedBlock != null)
                {
                    // The block is written by its script name rather than through
                    // GenerateCodeForParameter, so the emitted text refers to the block's script
                    // variable instead of a literal value.
                    return "ReplayInputHelper.CreateBlockSelection(" +
                           ScriptingHelper.GenerateCodeForParameter(this.IncludePrevious, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.IncludeNext, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.IncludeSelf, paramName: null) + ", " +
                           this.SelectedBlock.__ScriptName + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.Type, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.ExpressionsOnly, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.IsTestValue, paramName: null) + ")";
                }
                else
                {
                    // Without a chosen block the fourth argument is left out, so the argument list
                    // matches the CreateBlockSelection overload that has no block parameter and
                    // takes the type fourth.
                    return "ReplayInputHelper.CreateBlockSelection(" +
                           ScriptingHelper.GenerateCodeForParameter(this.IncludePrevious, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.IncludeNext, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.IncludeSelf, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.Type, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.ExpressionsOnly, paramName: null) + ", " +
                           ScriptingHelper.GenerateCodeForParameter(this.IsTestValue, paramName: null) + ")";
                }
            }
        }


    }
}
