/*
 * Holds a free-form expression value and parses it with the feature-track environment to find its
 * .NET type.
 */
using OblaLio.Scripting;
using System;
using System.Runtime.Serialization;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Expressions;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    [DataContractAttribute]
    public sealed class ReplayCustomVariableValue : ReplayVariableValue, IReplayCustomParameterValue
    {
        public ReplayCustomVariableValue(string text)
        {
            this.Initialize(text);
        }

        public void UpdateValueString(string value)
        {
            this.Initialize(value);
            this.OnParameterChanged(this, null);
        }

        protected override bool Initialize(string value)
        {
            // Base initialization keeps the text even if parsing then fails; Type is left
            // unchanged in that case.
            base.Initialize(value);
            var scope = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.ParseScript(value.Trim());
            if (scope == null || scope.GetErrors()?.Count > 0) return false;
            // Type comes from the assigned type of the first parsed expression; a null at any step
            // passes null on to GetDotNetType.
            this.Type = IronPythonTypeDerivationEngine.HelperTypes.TypeHelper.GetDotNetType((scope.GetExpression(1) as TypeDerivationContracts.Expressions.IExpression)?.GetType(scope.DocumentNamespace)?.Assign());
            return true;
        }
    }
}
