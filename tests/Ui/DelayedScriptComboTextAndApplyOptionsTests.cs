using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using OblaLio.Core;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The recorded script of a sketch constraint that has
    /// no script form (GenerateDelayedScript, API 18 and 23), the text of a fixed combo box with
    /// no selection (ComboBoxState, API 19 and 23), and the settings-watch suppression around an
    /// API call made without options (ApplyOptions), and a replay parameter that may turn
    /// writable reports it (ReplayParameter, API 18). Internal types are reached by name.
    /// </summary>
    public class DelayedScriptComboTextAndApplyOptionsTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Theory]
        [InlineData("OblaLio.Api.V18.Scripting.Internal.ScriptGeneration.GenerateDelayedScript")]
        [InlineData("OblaLio.Api.V23.Scripting.Internal.ScriptGeneration.GenerateDelayedScript")]
        public void AConstraintWithoutAScriptFormIsRecordedAsAnEmptyTryBlock(string generatorName)
        {
            Type generatorType = Program.GetType(generatorName, true);
            object generator = Activator.CreateInstance(generatorType);
            var constraint = (ISketchConstraintProxy)new Constraint(ConstraintType.AutomaticFillet).GetTransparentProxy();

            string script = (string)generatorType.GetMethod("GenerateScriptForConstraint", new[] { typeof(ISketchConstraintProxy) })
                .Invoke(generator, new object[] { constraint });

            Assert.StartsWith("try:\n    pass\nexcept Exception", script);
        }

        [Fact]
        public void AFixedComboBoxWithNoSelectionHasEmptyText()
        {
            Assert.Equal("", OblaLio.Api.V19.ComboBoxState.CreateFixed(new[] { "A", "B" }, -1).Text);
            Assert.Equal("", OblaLio.Api.V23.ComboBoxState.CreateFixed(new[] { "A", "B" }, -1).Text);
        }

        [Theory]
        [InlineData("OblaLio.Api.V16.ApplyOptions")]
        [InlineData("OblaLio.Api.V17.ApplyOptions")]
        [InlineData("OblaLio.Api.V19.ApplyOptions")]
        [InlineData("OblaLio.Api.V23.ApplyOptions")]
        public void ACallWithoutOptionsLeavesAnOuterSuppressionOn(string applyOptionsName)
        {
            Type applyOptionsType = Program.GetType(applyOptionsName, true);
            bool wasSuppressed = WatchSettingsProperty.IsSuppressed;
            WatchSettingsProperty.IsSuppressed = true;
            try
            {
                ((IDisposable)applyOptionsType.GetConstructors()[0].Invoke(new object[] { null })).Dispose();

                Assert.True(WatchSettingsProperty.IsSuppressed);
            }
            finally
            {
                WatchSettingsProperty.IsSuppressed = wasSuppressed;
            }
        }

        [Fact]
        public void AReplayParameterWhoseReadonlyStateMayChangeReportsTheChange()
        {
            var parameter = Fake.Of<IScriptBlockParameterBase>((m, a) => null);
            object block = Fake.Of(Program.GetType("OblaLio.Scripting.IParameterBlock", true), (m, a) => m.Name == "get___Parameter" ? parameter : null);
            // No block depends on the parameter any more.
            var tracker = Fake.Of<IFeatureTrackDependencyTracker>((m, a) => new HashSet<IFeatureTrackMoniker>());
            var active = Fake.Of<IFeatureTrackBlockContext>((m, a) => m.Name == "get_BlockDependencyTracker" ? tracker : null);
            Session session = Session.Current;
            IScriptingContextImplementation old = session.ScriptingContext;
            session.ScriptingContext = Fake.Of<IScriptingContextImplementation>((m, a) => m.Name == "get_ActiveContext" ? active : null);
            try
            {
                var replayParameter = (OblaLio.Api.V18.ReplayParameter)Activator.CreateInstance(typeof(OblaLio.Api.V18.ReplayParameter),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { block, "width", true, true }, null);

                Assert.True(replayParameter.GetReadonlyChanged());
                Assert.False(replayParameter.IsReadonly);
            }
            finally
            {
                session.ScriptingContext = old;
            }
        }

        /// <summary>A sketch constraint that answers only its type.</summary>
        sealed class Constraint : RealProxy
        {
            readonly ConstraintType type;

            public Constraint(ConstraintType type) : base(typeof(ISketchConstraintProxy))
            {
                this.type = type;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_ConstraintType" ? (object)type : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
