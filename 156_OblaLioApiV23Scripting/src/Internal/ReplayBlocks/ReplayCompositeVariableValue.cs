/*
 * Represents a parameter value written as a call: a method or constructor text applied to a list
 * of inner parameter values. It listens to each inner value's ParameterChanged event so that
 * changes inside the call are passed on. ValueString rebuilds the call text from the inner values
 * but keeps the user's own spacing when only whitespace differs. FinalizeScript and
 * GetReferencedBlocks pass through to the inner parameters, and Initialize reparses text through
 * ReplayParameterValueFactory and takes over the parsed parts.
 */
using OblaLio.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContractAttribute]
    public sealed class ReplayCompositeVariableValue : ReplayVariableValue, IReplayCompositeParameterValue
    {
        private IList<IReplayParameter> _innerParameters;
        /// <summary>
        /// Only the method text is marked for serialization; the inner parameters, the method and
        /// the whitespace cache are not.
        /// </summary>
        [DataMember]
        private string _methodText;
        /// <summary>
        /// Cached whitespace-free form of the stored text; it is cleared whenever ValueString
        /// replaces that text.
        /// </summary>
        private string _originalTextNoSpaces;

        public ReplayCompositeVariableValue(List<IReplayParameter> innerParameter, MethodBase methodBase, string methodText, string originalText, Type type)
            : base(originalText)
        {
            this._methodText = methodText;
            this.InnerParameters = innerParameter;
            InnerMethod = methodBase;
            Type = type;
        }

        private ReplayCompositeVariableValue() { }

        public MethodBase InnerMethod { get; private set; }

        /// <summary>
        /// Chooses a short label. Constructors show the full text. For two-part text, a Create
        /// factory shows its owner, so 'Vector.CreateFrom' gives 'Vector' while 'Math.Max' gives
        /// 'Max'. Any other text shows its last dotted part.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (this.InnerMethod is ConstructorInfo) return this._methodText;
                var names = this._methodText.Split('.');
                if (names.Length == 2)
                {
                    if (IronPython.Runtime.Operations.StringOps.startswith(names[1], "Create")) return names[0];
                    return names[1];
                }
                return names.LastOrDefault() ?? "Value";
            }
        }


        public IList<IReplayParameter> InnerParameters
        {
            get { return this._innerParameters; }
            // Moves the ParameterChanged subscription from the old list to the new one, so a
            // replaced or nulled list no longer raises changes on this value.
            private set
            {
                if (this._innerParameters != null)
                {
                    foreach (var parameter in this._innerParameters)
                    {
                        parameter.Value.ParameterChanged -= this.OnParameterChanged;
                    }
                }
                this._innerParameters = value;
                if (this._innerParameters == null) return;
                foreach (var parameter in this._innerParameters)
                {
                    parameter.Value.ParameterChanged += this.OnParameterChanged;
                }
            }
        }

        public override string ValueString
        {
            get
            {
                // When the value is bound to a parameter block, the base text is used and the call
                // is not rebuilt.
                if (this.ParameterBlock != null) return base.ValueString;
                var sb = new StringBuilder(this._methodText);
                sb.Append("(");
                var first = true;
                if (this.InnerParameters != null)
                    foreach (var parameter in this.InnerParameters)
                    {
                        if (!first)
                            sb.Append(", ");
                        first = false;
                        sb.Append(parameter.Value.ValueString);
                    }
                sb.Append(")");
                // The rebuilt text is compared with the stored text instead of replacing it
                // outright, so formatting typed by the user survives.
                var originalText = this.GetValueStringNoUpdate();
                if (originalText == null)
                {
                    this.SetValueStringNoUpdate(sb.ToString());
                    return base.ValueString;
                }

                if (this._originalTextNoSpaces == null)
                    this._originalTextNoSpaces = Regex.Replace(originalText, @"\s+", "");
                // Example: stored 'f(1,2)' and rebuilt 'f(1, 2)' both reduce to 'f(1,2)', so the
                // stored text is returned unchanged.
                if (this._originalTextNoSpaces == Regex.Replace(sb.ToString(), @"\s+", ""))
                    return originalText;
                // A real change replaces the stored text and drops the cache, so the cache is
                // recomputed from the new text next time.
                this.SetValueStringNoUpdate(sb.ToString());
                this._originalTextNoSpaces = null;
                return this.GetValueStringNoUpdate();
            }
        }

        public override void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
            // A value bound to a parameter block has no inner call to finalize.
            if (this.ParameterBlock != null) return;
            foreach (var parameter in this.InnerParameters)
            {
                parameter.FinalizeScript(blockName, parameterNames);
            }
        }

        public override ICollection<OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy> GetReferencedBlocks()
        {
            // The set removes duplicates while the list keeps first-seen order, with blocks from
            // inner parameters coming before the base value's blocks.
            var set = new HashSet<OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy>();
            var ret = new List<OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy>();
            foreach (var parameter in this.InnerParameters)
            {
                var sub = parameter.Value?.GetReferencedBlocks();
                if (sub != null)
                {
                    foreach (var block in sub)
                    {
                        if (set.Add(block)) ret.Add(block);
                    }
                }
            }
            foreach (var block in base.GetReferencedBlocks())
            {
                if (set.Add(block)) ret.Add(block);
            }
            return ret;
        }

        protected override bool Initialize(string value)
        {
            // If base initialization fails, the current inner parameters are kept as they are.
            if (!base.Initialize(value)) return false;
            var parameter = ReplayParameterValueFactory.CreateParameterValue(value, null, false, false);
            if (!(parameter is ReplayCompositeVariableValue variableValue))
            {
                // Text that does not parse as a call leaves an empty inner list, so later loops
                // over it find nothing.
                this.InnerParameters = new List<IReplayParameter>();
                return false;
            }
            this.InnerParameters = variableValue.InnerParameters;
            // Detaching the list from the temporary parsed value also removes that value's
            // handlers, so only this instance reacts to inner changes.
            variableValue.InnerParameters = null;
            this.InnerMethod = variableValue.InnerMethod;
            this.Type = variableValue.Type;
            // Raises one change so that listeners see the newly adopted contents.
            this.OnParameterChanged(this, null);
            return true;
        }
    }
}
