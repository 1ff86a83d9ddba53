using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Melmedex.Toolkit.Common.Extensions.Parsers;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Extensions;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Svg;
using Melmedex.Toolkit.Common.Extensions.VectorGraphics.Xaml;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// XAML numbers are read and SVG numbers written the same
    /// under a comma-decimal culture (ParseFunctions, the radial brush, gradient stop and geometry
    /// drawing conversions, SimpleColor's rgba), an empty Geometry text gives way to the geometry
    /// element, and a string serialized with a preamble encoding has no stray U+FEFF (both
    /// XmlSerializerExtensions).
    /// </summary>
    public class XamlSvgNumbersAndXmlSerializationTests
    {
        static void UnderGerman(Action action)
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void APointAndARadialBrushReadDotDecimalsUnderACommaCulture()
        {
            UnderGerman(() =>
            {
                Assert.Equal(Tuple.Create(1.5, 0.25), ParseFunctions.ParsePoint("1.5,0.25"));

                SvgRadialGradient gradient = new XamlRadialGradientBrush { RadiusX = "0.4", RadiusY = "0.6" }.Convert();
                Assert.Equal(0.5, gradient.r, 12);
            });
        }

        [Fact]
        public void GradientStopsWriteInvariantNumbersUnderACommaCulture()
        {
            UnderGerman(() =>
            {
                var stop = new XamlGradientStop { Color = "#FF0000FF", Offset = 0.25 };
                Assert.Equal("0.25", stop.Convert().offset);
                Assert.EndsWith(" 270.00deg", stop.ConvertToConicGradientStop());
                var translucent = new XamlGradientStop { Color = "#800000FF", Offset = 0.25 };
                Assert.Equal("rgba(0, 0, 255, 0.5) 270.00deg", translucent.ConvertToConicGradientStop());
            });
        }

        [Fact]
        public void ADashedPenWritesInvariantDashesUnderACommaCulture()
        {
            UnderGerman(() =>
            {
                var drawing = new XamlGeometryDrawing
                {
                    Geometry = "M0,0 L10,0",
                    GeometryDrawingPen = new XamlPenProperty
                    {
                        Pen = new XamlPen
                        {
                            Thickness = 2,
                            ThicknessSpecified = true,
                            PenDashStyle = new XamlDashStyleProperty { DashStyle = new XamlDashStyle { Dashes = "1, 2.5" } }
                        }
                    }
                };
                var defs = new SvgDefinitions();
                SvgShapeBase shape = drawing.Convert(ref defs, new SvgRect()).Single();
                Assert.Equal("2,5", shape.strokedasharray);
            });
        }

        [Fact]
        public void AnEmptyGeometryTextGivesWayToThePathGeometryElement()
        {
            var drawing = new XamlGeometryDrawing
            {
                Geometry = "",
                GeometryDrawingGeometry = new XamlGeometryProperty { Item = new XamlPathGeometry { Figures = "M0,0 L10,0" } }
            };
            var defs = new SvgDefinitions();
            var path = Assert.IsType<SvgPath>(drawing.Convert(ref defs, new SvgRect()).Single());
            Assert.Equal("M0,0 L10,0", path.d);
        }

        [Fact]
        public void ACircularGradientOnAnEllipseIsClippedToTheEllipse()
        {
            var drawing = new XamlGeometryDrawing
            {
                GeometryDrawingGeometry = new XamlGeometryProperty { Item = new XamlEllipseGeometry { Center = "5,5", RadiusX = 4, RadiusY = 2 } },
                CircularGradientGradientStops = new XamlGradientStopCollection { Items = new object[] { new XamlGradientStop { Color = "#FF0000FF", Offset = 0 } } }
            };
            var defs = new SvgDefinitions();
            var foreignObject = Assert.IsType<SvgForeignObject>(drawing.Convert(ref defs, new SvgRect()).Single());
            var clipPath = Assert.IsType<SvgClipPath>(defs.Items.Single());
            Assert.Equal($"url(#{clipPath.id})", foreignObject.clippath);
            Assert.Equal("M1,5 A4,2 0 1 0 9,5 A4,2 0 1 0 1,5 Z", Assert.IsType<SvgPath>(clipPath.Items.Single()).d);
        }

        public class Note
        {
            public string Text { get; set; }
        }

        [Fact]
        public void AStringSerializedWithAPreambleEncodingHasNoByteOrderMark()
        {
            var note = new Note { Text = "a" };
            foreach (Encoding encoding in new[] { Encoding.UTF8, Encoding.Unicode })
            {
                string common = Melmedex.Toolkit.Common.Extensions.XmlSerializerExtensions.Serialize(note, encoding);
                string wpf = Melmedex.Toolkit.Wpf.Extensions.XmlSerializerExtensions.Serialize(note, encoding);
                Assert.StartsWith("<?xml", common, StringComparison.Ordinal);
                Assert.StartsWith("<?xml", wpf, StringComparison.Ordinal);
                Assert.Equal("a", Melmedex.Toolkit.Wpf.Extensions.XmlSerializerExtensions.Deserialize<Note>(wpf, encoding).Text);
            }
        }
    }
}
