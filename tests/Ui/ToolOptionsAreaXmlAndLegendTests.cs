using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using OblaLio.Core;
using OblaLio.Numeric;
using OblaLio.ViewModels.Options;
using OblaLio.Xsd;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// An area typed in the tool options (ToolOptionsHelper),
    /// the tool options built from ribbon XML (ToolOptionsXmlHelper) and the legend settings of a
    /// result type that has none stored yet (LegendSettings). The XML helper and the legend settings
    /// are internal, so they are reached by name.
    /// </summary>
    public class ToolOptionsAreaXmlAndLegendTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void AnAreaTypedInAnotherLengthUnitIsReadAsALengthAndSquared()
        {
            bool wpf = IncubatorOptions.UseWPFToolOptions;
            IUnits units = Units.Default;
            IncubatorOptions.UseWPFToolOptions = true;
            Units.Default = Units.CreateDefaultMetricUnits();
            try
            {
                // Default unit metre: "2cm" is a side of 0.02 m, so an area of 0.0004 m².
                Assert.True(ToolOptionsHelper.TryGetValue(OblaLio.UserInterface.OptionValueType.Area, "2cm", out double value));
                Assert.Equal(0.0004, value, 12);
            }
            finally
            {
                IncubatorOptions.UseWPFToolOptions = wpf;
                Units.Default = units;
            }
        }

        [Fact]
        public void ATextBoxThatNamesNoCommandStillBecomesAToolOption()
        {
            // As ToolOptionsXmlHelper.Convert makes the option of a Textbox element (Convert itself
            // also names the WPF container option, which Mono cannot load).
            Type textInput = Program.GetType("OblaLio.ViewModels.Options.ToolOptionsXmlTextInputViewModel", true);

            object option = Activator.CreateInstance(textInput, new CT_Textbox { id = "Name", text = "Name" });

            Assert.Null(textInput.GetProperty("Value").GetValue(option));
        }

        [Fact]
        public void TheLegendSettingsOfAResultTypeWithNoneStoredCanBeSetAndRead()
        {
            Type settingsType = Program.GetType("OblaLio.ViewModels.Overlay.LegendSettings", true);
            MethodInfo create = settingsType.GetMethod("Create");
            var data = new ResultData();
            object resultType = Enum.ToObject(create.GetParameters()[1].ParameterType, 0);
            object settings = create.Invoke(null, new[] { data.GetTransparentProxy(), resultType });
            PropertyInfo isUserDefinedMax = settingsType.GetProperty("IsUserDefinedMax");

            Assert.False((bool)isUserDefinedMax.GetValue(settings));
            isUserDefinedMax.SetValue(settings, true);

            Assert.True((bool)isUserDefinedMax.GetValue(settings));
            Assert.True(data.Legends[0].IsUserDefinedMax);
        }

        /// <summary>The tool data of a result whose stored legend settings are empty.</summary>
        sealed class ResultData : RealProxy
        {
            public readonly IDictionary<int, StoredLegendSettings> Legends = new Dictionary<int, StoredLegendSettings>();

            public ResultData() : base(typeof(ISrResultData)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_LegendSettings" ? Legends : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
