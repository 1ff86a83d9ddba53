using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using Melmedex.Toolkit.Common.Themes.Xml;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Styles.Themes.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Xml.Utilities;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Without WPF's presentation assemblies (not under Mono): an XML
    /// options panel loads when its first content is not linked from the navigator (OptionXmlPanelViewModel)
    /// and when a linked content holds an empty paragraph (XmlPanel.xsd.cs); a rectangle with no obstructions
    /// stays whole (RectExtensions.Exclude); a theme image viewport saved on a comma-decimal locale reads back
    /// (XmlThemeImageReferenceExtensions).
    /// </summary>
    public class XmlPanelRectExcludeAndThemeViewportTests
    {
        const string Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema";

        static OptionXmlPanelViewModel Load(string contents, string links)
        {
            var panel = new OptionXmlPanelViewModel { Serializer = new Serializer($"<XmlPanel xmlns=\"{Namespace}\"><Navigator>{links}</Navigator>{contents}</XmlPanel>"), Resources = new Resources() };
            panel.ContentUri = new Uri("file:///panel.xml");
            return panel;
        }

        [Fact]
        public void AnXmlPanelWhoseFirstContentNoLinkNamesStillLoads()
        {
            var panel = Load("<Content Name=\"a\"><Text>a</Text></Content><Content Name=\"b\"><Text>b</Text></Content>", "<Link Topic=\"b\">B</Link>");

            Assert.NotNull(panel.Content);
            Assert.NotNull(panel.TreeNavigator);
        }

        [Fact]
        public void AnXmlPanelWithAnEmptyParagraphLoads()
        {
            var panel = Load("<Content Name=\"a\"><Paragraph /><Text>a</Text></Content>", "<Link Topic=\"a\">A</Link>");

            Assert.Equal("a", panel.Content.ContentSource.Id);
        }

        [Fact]
        public void ExcludingNoObstructionsKeepsTheWholeRectangle()
        {
            var rect = new Rect(0, 0, 10, 10);

            Assert.Equal(new[] { rect }, rect.Exclude(new Rect[0]));
        }

        [Fact]
        public void AViewportSavedOnACommaDecimalLocaleReadsBack()
        {
            var culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                var reference = new XmlThemeImageReference();
                var viewport = new Rect(0, 0, 0.5, 0.25);

                reference.SetViewport(viewport);

                Assert.Equal(viewport, reference.GetViewport());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        class Serializer : XmlPanelSerializerBase
        {
            readonly string xml;
            public Serializer(string xml) => this.xml = xml;
            protected override Stream GetStream(Uri resource) => new MemoryStream(Encoding.UTF8.GetBytes(xml));
        }

        class Resources : IXmlPanelResources
        {
            public string GetString(string resource) => resource;
            public object GetImage(string resource) => null;
        }
    }
}
