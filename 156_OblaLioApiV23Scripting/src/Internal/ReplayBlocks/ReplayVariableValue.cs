/*
 * Serves as the base for a replay parameter value that keeps its script source as text and can be
 * bound to a parameter block, whose script call then replaces that text. Initialize is the path
 * that sets the text: it refreshes the used script objects, rescans block references, and binds or
 * unbinds a parameter block when the whole text is a P<n> or X<n>.Value reference. Binding
 * subscribes to the block's ValueUpdated event and relays it as ParameterChanged. Unbinding tries
 * to freeze the block's last value into literal code so the expression keeps its result. Only the
 * text is serialized, and the other state is rebuilt from it after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using OblaLio.Api.V23.Scripting.ReplayBlocks;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Scripting_Legacy;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    [DataContract]
    public abstract class ReplayVariableValue : Disposable, IReplayParameterValue
    {
        #region Private fields

        /// <summary>
        /// Bound block, if any; while set, ValueString returns its ScriptCall and this object is
        /// subscribed to its ValueUpdated event.
        /// </summary>
        private IReplayParameterBlockInterface _parameterBlock;
        /// <summary>
        /// The only serialized state; the script objects, references and binding are all derived
        /// from it by Initialize.
        /// </summary>
        [DataMember]
        private string _valueString;

        /// <summary>
        /// Replaced on every Initialize; holds each block resolved from the text once per
        /// occurrence, so "P1+P1" lists P1 twice.
        /// </summary>
        protected ICollection<IReplayBlockBase_Legacy> ReferencedBlocks = new List<IReplayBlockBase_Legacy>();

        #endregion

        protected ReplayVariableValue()
        {
        }

        #region Constructor

        protected ReplayVariableValue(string text)
        {
            _valueString = text;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Result of the last run or evaluation, exposed as PreviewValue and cleared by ClearCache.
        /// </summary>
        protected object LastRun { get; set; }

        public virtual object PreviewValue => LastRun;

        public event EventHandler ParameterChanged;

        public void SetValueFromRun(object value)
        {
            LastRun = value;
        }

        /// <summary>
        /// 在我们当前的范围内，这表达式使用了所有脚本对象的清单。
        /// （即，我们可以真正将其替换为其他范围中的）。
        /// This expression uses all script objects in our list of current scope.
        /// (i.e. they could actually be replaced by other ones in other scopes).
        /// </summary>
        public ICollection<IScriptObject> AllScriptObjects { get; private set; }

        public IReplayParameterBlockInterface ParameterBlock
        {
            get { return _parameterBlock; }
            set
            {
                // The old subscription is always dropped first, so a value rebound to a new block
                // is not left listening to the old one.
                if (_parameterBlock != null)
                {
                    _parameterBlock.ValueUpdated -= OnParameterChanged;
                }

                // Unbinding: the block's current Value is first turned into literal code so the
                // expression keeps evaluating to the same result once the block is gone.
                if (value == null)
                {
                    if (_parameterBlock != null)
                    {
                        // 我们不完全确定保留该参数。结果值可能不再相同（例如函数输入的参数）。
                        // 第一次尝试通过应用上一次值来获取连续性。
                        if (!Initialize(GenerateCode(_parameterBlock.Value)))
                        {
                            // These patterns are not anchored and match a reference anywhere, as
                            // in "P12 * 2", so the further fallbacks run when the kept text is
                            // null or still points at a block.
                            if (_valueString == null || Regex.Match(_valueString, @"P\d+").Success ||
                                Regex.Match(_valueString, @"X\d+\.Value").Success)
                            {
                                // Fallback order: the block's PreviewValue, then code generated
                                // from null when Type is known, else code generated from 0; the
                                // last Initialize re-applies whatever _valueString then holds.
                                var succeeded = true;
                                if (_parameterBlock.PreviewValue != null)
                                {
                                    // 同样，尝试使用预览值（如果存在）将参数分配给它，以匹配新设置的表达式。
                                    try
                                    {
                                        if (!Initialize(GenerateCode(_parameterBlock.PreviewValue)))
                                        {
                                            succeeded = false;
                                        }
                                    }
                                    catch
                                    {
                                        // 如果我们只是得到一个字符串值，我们无法生成有效的代码。
                                        succeeded = false;
                                    }
                                }

                                if (!succeeded && Type != null)
                                {
                                    // 第二次尝试获取类型的默认值。
                                    Initialize(GenerateCode(null));
                                }
                                else if (!succeeded)
                                {
                                    // 使用默认值0。
                                    Initialize(GenerateCode(0));
                                }
                            }

                            // 如果一切都失败了（或上一个值有效），返回上一个值。
                            Initialize(_valueString);
                        }
                    }

                    // 解除参数绑定
                    _parameterBlock = null;
                }
                else
                {
                    // Raising ParameterChanged right after binding lets listeners pick up the
                    // block's script call at once.
                    _parameterBlock = value;
                    _parameterBlock.ValueUpdated += OnParameterChanged;

                    OnParameterChanged(this, null);
                }
            }
        }

        public IParameterValidationAttribute ValidationAttribute { get; set; }

        public virtual Type Type { get; protected set; }

        /// <summary>
        /// 源代码来自自定义值或参数块。
        /// The source code from custom value or from parameter block.
        /// </summary>
        public virtual string ValueString
        {
            get { return ParameterBlock != null ? ParameterBlock.ScriptCall : _valueString; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// 重新计算效的此方式。
        /// </summary>
        public void ForceUpdate()
        {
            // Raises ParameterChanged without touching the text or the binding, so listeners
            // recompute from the current state.
            OnParameterChanged(this, null);
        }

        /// <summary>
        /// 失效缓存。
        /// </summary>
        public virtual void ClearCache()
        {
            LastRun = null;
        }

        public virtual void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
            // A bound value's text comes from the block, so it is left unchanged.
            if (ParameterBlock != null)
                return;

            // 找到正则表达式中的所有单词。
            _valueString = Regex.Replace(_valueString, @"(?<!\w)\w+(?!\w)", m =>
            {
                // 去掉空白和非单词字符，只剩下单词。
                var word = Regex.Match(m.Value, @"\w+").Value;
                // The lookarounds already isolate whole words, so word equals m.Value; with
                // blockName "B3" and parameterNames {"width"}, "width * 2" becomes "B3.width * 2"
                // while "widths" is untouched.
                if (parameterNames.Contains(word))
                {
                    return m.Value.Replace(word, blockName + "." + word);
                }
                return m.Value;
            });
        }

        public virtual IReplayParameterValue Copy()
        {
            // Copies by re-parsing ValueString with no scope and isOutput false, so a bound
            // value's copy starts from the block's script call, and text that does not parse to
            // one expression yields null.
            return ReplayParameterValueFactory.CreateParameterValue(ValueString, null, false);
        }

        public virtual ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks()
        {
            // A new list is returned so callers cannot alter ReferencedBlocks; the bound block is
            // appended after the blocks found in the text.
            var result = new List<IReplayBlockBase_Legacy>(ReferencedBlocks);
            if (ParameterBlock != null)
            {
                result.Add((IReplayBlockBase_Legacy)ParameterBlock);
            }
            return result;
        }

        public virtual bool TrySetValueString(string valueString)
        {
            // ValueString rather than the raw field is saved, so on failure a bound value is
            // restored from the block's script call.
            var oldString = ValueString;

            if (Initialize(valueString))
            {
                return true;
            }

            // 如果由于某种原因它失败了，而不是让旧的价值观继续存在
            Initialize(oldString);
            return false;
        }

        public virtual bool TryGetValue(out object value)
        {
            value = null;
            try
            {
                // Evaluates ValueString afresh; exceptions are swallowed and a null result also
                // counts as failure, while LastRun changes only when the computation returns, even
                // with null.
                value = new ReplayBlockHelper().ComputeValue(null, ValueString);
                LastRun = value;
            }
            catch (Exception) { /* This is what we expect it to do on failure.*/ }

            return value != null;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// DataContract deserialization restores only _valueString and runs no constructors or
        /// field initializers, so Initialize rebuilds the script objects, references and binding.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            Initialize(_valueString);
        }
        /// <summary>
        /// Unsubscribes from the bound block so its updates no longer reach this disposed value.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && ParameterBlock != null)
            {
                ParameterBlock.ValueUpdated -= OnParameterChanged;
            }
        }
        /// <summary>
        /// Converts a run value to script source for the unbinding fallbacks; a value that cannot
        /// be converted becomes the Python literal None.
        /// </summary>
        protected virtual string GenerateCode(object value)
        {
            try
            {
                return ScriptingHelper.GenerateCodeForParameter(value, paramName: null);
            }
            catch (Exception)
            {
                return "None";
            }
        }

        /// <summary>
        /// Returns true on every path here; overrides may return false, which drives the fallbacks
        /// in the ParameterBlock setter and TrySetValueString.
        /// </summary>
        protected virtual bool Initialize(string value)
        {
            _valueString = value;
            AllScriptObjects =
                Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(_valueString);

            FindReferencedBlocks(value);

            // Anchored on the trimmed text: " P7 " and "X4.Value" lead to binding, while "P7+1"
            // does not and is treated as an ordinary expression.
            var paramMatch = Regex.Match(value.Trim(), "^P\\d+$");
            var paramMatch2 = Regex.Match(value.Trim(), "^X\\d+\\.Value$");
            if (!paramMatch.Success && !paramMatch2.Success)
            {
                // Unbinding here clears the field directly, which skips the setter's
                // value-freezing fallbacks and raises no ParameterChanged.
                if (_parameterBlock != null)
                {
                    _parameterBlock.ValueUpdated -= OnParameterChanged;
                }
                _parameterBlock = null;
                return true;
            }

            IReplayBlockBase_Legacy referenceBlock;
            // The block name is cut from the untrimmed text as "P7" or "X4"; binding goes through
            // the setter, which subscribes and raises ParameterChanged.
            if ((Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy).ReplayBlockManager
                .TryGetBlock(paramMatch.Success ? Regex.Match(value, @"P\d+").Value : Regex.Match(value, @"X\d+").Value,
                    out referenceBlock))
            {
                ParameterBlock = referenceBlock as IReplayParameterBlockInterface;
            }
            else
            {
                // A name with no registered block unbinds in the same silent way as above.
                if (_parameterBlock != null)
                {
                    _parameterBlock.ValueUpdated -= OnParameterChanged;
                }
                _parameterBlock = null;
            }

            return true;
        }

        /// <summary>
        /// Nothing is raised after disposal, and listeners always receive empty EventArgs whatever
        /// value is passed.
        /// </summary>
        protected virtual void OnParameterChanged(object sender, object value = null)
        {
            if (IsDisposed)
                return;
            ParameterChanged?.Invoke(sender, EventArgs.Empty);
        }
        private void FindReferencedBlocks(string value)
        {
            // Three scans run in turn for P<n>, X<n>.Value and B<n>.member, each resolving the
            // name through the replay block manager and skipping names with no block;
            // "P1+X2.Value*B3.Length" looks up P1, X2 and B3.
            ReferencedBlocks = new List<IReplayBlockBase_Legacy>();
            // The delimiter is matched by lookarounds and not consumed, so adjacent references
            // separated by a single character are all found, as in "P1+P2".
            var match = Regex.Match(value, @"(?<!\w)P\d+(?!\w)");
            
            while (match.Success)
            {
                string name = Regex.Match(match.Value, @"P\d+").Value;
                IReplayBlockBase_Legacy block;
                if ((Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy).ReplayBlockManager
                    .TryGetBlock(name, out block))
                {
                    ReferencedBlocks.Add(block);
                }
                match = match.NextMatch();
            }

            match = Regex.Match(value, @"(?<!\w)X\d+\.Value(?!\w)");
            
            while (match.Success)
            {
                var name = Regex.Match(match.Value, @"X\d+").Value;
                IReplayBlockBase_Legacy block;
                if ((Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy).ReplayBlockManager
                    .TryGetBlock(name, out block))
                {
                    ReferencedBlocks.Add(block);
                }
                match = match.NextMatch();
            }

            // A B reference needs a member after the dot, so a bare "B3" is not collected.
            match = Regex.Match(value, @"(?<!\w)B\d+\.\w+(?!\w)");
            
            while (match.Success)
            {
                var name = Regex.Match(match.Value, @"B\d+").Value;
                IReplayBlockBase_Legacy block;
                if ((Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy).ReplayBlockManager
                    .TryGetBlock(name, out block))
                {
                    ReferencedBlocks.Add(block);
                }
                match = match.NextMatch();
            }
        }

        /// <summary>
        /// Sets the raw text without Initialize, so the references, script objects and binding stay
        /// as they were.
        /// </summary>
        protected void SetValueStringNoUpdate(string value)
        {
            _valueString = value;
        }

        protected string GetValueStringNoUpdate()
        {
            return _valueString;
        }
        #endregion
    }
}
