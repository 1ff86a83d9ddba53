/*
 * Holds a position in a chain of script blocks: a line number, that line's text, the block it
 * falls in and an optional result string, all set once in the constructor. The block-only
 * constructor places the position at the block's start and its first line. NextLocation and
 * NextBlockLocation follow the block's NextScriptBlock link, so callers can walk the chain block
 * by block until they get null or -1.
 */
using System.Linq;

namespace OblaLio.Scripting
{
    public class ScriptLocation : IScriptLocation
    {
        private readonly int _currentLine;
        private IScriptBlock _fileBlock;
        private readonly string _currentLineText;
        private string _result;

        public ScriptLocation(int currentLine, IScriptBlock fileBlock,string currentLineText, string result = null)
        {
            _currentLine = currentLine;
            _fileBlock = fileBlock;
            _currentLineText = currentLineText;
            _result = result;
        }

        /// <summary>
        /// Uses the block's BlockStart as the line number and its first line as the text, or null
        /// when Lines is empty; the block itself must not be null, since its members are read here.
        /// </summary>
        public ScriptLocation(IScriptBlock block) : this(block.BlockStart, block,block.Lines.FirstOrDefault(), null)
        {
            
        }

        public string LineContext
        {
            get
            {
                // A missing result reads as an empty string, so this getter never returns null.
                return _result ?? string.Empty;
            }
        }

        public int CurrentLine
        {
            get
            {
                return _currentLine;
            }
        }

        public string BlockText
        {
            get
            {
                return _fileBlock.ScriptBlockText;
            }
        }

        public int BlockLocation
        {
            get
            {
                // With no block there is no start to report, so 0 is returned.
                if (_fileBlock == null)
                    return 0;
                return _fileBlock.BlockStart;
            }
        }

        public IScriptBlock ScriptBlock
        {
            get
            {
                return _fileBlock;
            }
        }

        public IScriptLocation NextLocation
        {
            get
            {
                if(ScriptBlock != null && ScriptBlock.NextScriptBlock != null)
                {
                    // The new location starts at the first line of the following block, not at the
                    // next line of this one.
                    return new ScriptLocation(ScriptBlock.NextScriptBlock);
                }
                return null;
            }
        }

        public string CurrentLineText
        {
            get
            {
                return _currentLineText;
            }
        }

        public int NextBlockLocation
        {
            get
            {
                if (_fileBlock != null && _fileBlock.NextScriptBlock != null)
                {
                    return _fileBlock.NextScriptBlock.BlockStart;
                }
                // -1 means there is no following block, either because this location has no block
                // or because the chain ends here.
                return (-1);
            }
        }
    }
}
