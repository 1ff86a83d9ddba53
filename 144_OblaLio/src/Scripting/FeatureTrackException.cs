/*
 * Holds a script error message together with a copy of the block stack, which StackTraceText
 * formats as tab-indented block names; ErrorLine is always zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Scripting
{
    class FeatureTrackException : IFeatureTrackException
    {
        readonly String _message;
        public FeatureTrackException(String message, Stack<IBlockBase> stack)
        {
            _message = message;
            // Building a Stack from another Stack pushes its items in top-first order, so the copy
            // is reversed and the original bottom block is listed first.
            BlockStack = new Stack<IBlockBase>(stack);
        }

        public String Message => _message;
        public String StackTraceText => BlockStack == null ? String.Empty : BlockStack.Aggregate(new StringBuilder("Stack Trace:\n"), (StringBuilder acc, IBlockBase l) => acc.AppendLine("\t" + l.__Name)).ToString();
        public int ErrorLine => 0;
        public Stack<IBlockBase> BlockStack { get; set; }
    }
}
