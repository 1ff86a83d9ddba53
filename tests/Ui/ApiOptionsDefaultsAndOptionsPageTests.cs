using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Options with default values (API 19 Options and
    /// SheetMetalOptions, as Options.Create makes them) and an add-in's options page whose control
    /// does not take a transparent back color (API 19 OptionsPage).
    /// </summary>
    public class ApiOptionsDefaultsAndOptionsPageTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        static object CreateInternal(string typeName)
        {
            Type type = Program.GetType(typeName, true);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[0], null);
        }

        [Fact]
        public void DefaultSheetMetalOptionsHaveNoCornerRelief()
        {
            object options = CreateInternal("OblaLio.Api.V19.SheetMetalOptions");

            Assert.Null(options.GetType().GetProperty("DefaultCornerRelief").GetValue(options));
        }

        [Fact]
        public void DefaultOptionsHaveAnEmptyWorkbenchLanguageAndNoSupportDirectories()
        {
            var options = (OblaLio.Api.V19.Options)CreateInternal("OblaLio.Api.V19.Options");

            Assert.Equal("", options.WorkbenchLanguage);
            Assert.Empty(options.SupportDirectories);
        }

        class TextBoxPage : OblaLio.Api.V19.OptionsPage
        {
            public override OblaLio.Api.V19.Command Command { get { return null; } }
            public override Control CreateControl() { return new TextBox(); }
        }

        [Fact]
        public void AnOptionsPageWithATextBoxIsCreated()
        {
            Type pageInterface = Program.GetType("OblaLio.Api.V19.IOptionsPage", true);

            object caddy = pageInterface.GetMethod("CreateControl").Invoke(new TextBoxPage(), null);

            Assert.NotNull(caddy);
        }
    }
}
