using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A block holding free script: a recorded command or code the user typed. Blocks can be chained
    /// through <see cref="NextScriptBlock"/> and combined into one.
    /// </summary>
    [DataContract]
    public class ScriptBlock : BlockBase, IScriptBlock, IExecutableBlock
    {
        bool _debugging;

        public ScriptBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        /// <summary>
        /// The name a block shows for the type of its result: the type's name without generic
        /// arity, or "None" when there is none.
        /// </summary>
        public static string TypeName(Type type)
        {
            if (type == null)
                return "None";
            int tick = type.Name.IndexOf('`');
            return tick < 0 ? type.Name : type.Name.Substring(0, tick);
        }

        public IScriptContext Context => Session.Current?.ScriptingContext;

        public int BlockStart { get; set; } = 1;

        public string ScriptBlockText => __Script ?? string.Empty;

        public ICollection<string> Lines => ScriptBlockText.Replace("\r\n", "\n").Split('\n');

        public IScriptBlock NextScriptBlock { get; set; }

        public bool IsDebugging => _debugging;

        public IBlockResult __Result { get; private set; }

        List<IFeatureTrackScriptMoniker> _children;

        /// <summary>
        /// Keeps the children's monikers and makes this block the parent of each child the block
        /// context resolves; a block that was a child before and is no longer one loses this
        /// parent. Without a block context no child can be resolved, so only the monikers are kept.
        /// </summary>
        public void SetChildren(IList<IFeatureTrackScriptMoniker> children)
        {
            var context = BlockContext;
            var previous = _children ?? new List<IFeatureTrackScriptMoniker>();
            _children = children?.Where(c => c != null).ToList() ?? new List<IFeatureTrackScriptMoniker>();
            if (context == null)
                return;
            foreach (var moniker in previous.Where(m => !_children.Contains(m)))
            {
                if (moniker.Resolve(context) is BlockBase old && old.__Parent == this)
                    old.__Parent = null;
            }
            foreach (var moniker in _children)
            {
                if (moniker.Resolve(context) is BlockBase child)
                    child.__Parent = this;
            }
        }

        public T __GetParameter<T>(IFeatureTrackBlockContext context, string name)
        {
            if (!this.TryGetParameter(name, out IScriptBlockParameterBase parameter) || parameter.Parameter == null)
                return default(T);
            object value = (parameter.Parameter.Value as IPrimitiveExpressionValue)?.Value ?? parameter.Parameter.LastRunValue;
            return value is T typed ? typed : default(T);
        }

        public void __StartDebug()
        {
            _debugging = true;
            __Error = null;
        }

        public void __EndDebug(Exception exception)
        {
            _debugging = false;
            if (exception != null)
                __Error = exception.Message;
        }

        /// <summary>
        /// Runs the block's script through the interpreter of its context.
        /// </summary>
        public IBlockResult __Run()
        {
            var context = BlockContext;
            if (context == null || __Script == null)
                return new BlockResult(false, "The block has no script to run.");
            var executing = new FeatureTrackExecutingContext(context);
            OnExecuteStarted(executing);
            bool success = context.TryRunCode(__Script, out string error);
            __Error = error;
            var result = new BlockResult(success, error) { WarningMessage = __Warning };
            __Result = result;
            OnExecuteComplete(executing);
            return result;
        }

        /// <summary>
        /// Parses the current script again and returns this block.
        /// </summary>
        public IScriptBlock Update()
        {
            if (__Script != null)
                __TrySetScript(__Script, false, false, BlockContext);
            return this;
        }

        /// <summary>
        /// Joins this block and every block chained after it into one block holding all their lines.
        /// </summary>
        public IScriptBlock Combine()
        {
            if (NextScriptBlock == null)
                return this;
            var combined = new ScriptBlock(__ScriptMoniker, __Name, BlockContext) { BlockStart = BlockStart };
            string script = ScriptBlockText;
            for (IScriptBlock next = NextScriptBlock; next != null; next = next.NextScriptBlock)
                script += Environment.NewLine + next.ScriptBlockText;
            combined.__TrySetScript(script, false, false, BlockContext);
            return combined;
        }
    }
}
