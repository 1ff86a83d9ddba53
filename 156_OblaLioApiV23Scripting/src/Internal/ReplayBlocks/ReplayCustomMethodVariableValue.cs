/*
 * Holds a parameter value given as the source of a single method definition, and parses it with
 * the feature-track environment to learn the method's name and its return type.
 */
using OblaLio.Scripting;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Expressions;
using TypeDerivationContracts.Expressions;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContractAttribute]
    public sealed class ReplayCustomMethodVariableValue : ReplayVariableValue, IReplayCustomMethodParameterValue
    {
        public ReplayCustomMethodVariableValue(string text)
        {
            this.Initialize(text);
        }

        /// <summary>
        /// Reparses the text and then always raises a change, even if parsing failed.
        /// </summary>
        public void UpdateValueString(string value)
        {
            this.Initialize(value);
            this.OnParameterChanged(this, null);
        }

        public override void FinalizeScript(string blockName, ISet<string> parameterNames)
        {
        }

        public string MethodName { get; private set; }

        /// <summary>
        /// Base initialization runs first, so the text is kept even when parsing fails, and
        /// MethodName and Type then keep their earlier values.
        /// </summary>
        protected override bool Initialize(string value)
        {
            base.Initialize(value);
            var scope = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.ParseScript(value.Trim());
            if (scope == null || scope.GetErrors()?.Count > 0) return false;
            var expression = scope.GetExpression(1);
            var method = expression as IMethodStatement;
            // The text is accepted only when the first expression is a method statement and
            // nothing follows it.
            if (method == null || expression.Next != null) return false;
            this.MethodName = method.Name;
            // The type is resolved from what calling the method would give.
            this.Type = IronPythonTypeDerivationEngine.HelperTypes.TypeHelper.GetDotNetType(method.ResolveType(scope.DocumentNamespace)?.Call());
            return true;
        }
    }
}
