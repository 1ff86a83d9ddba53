using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Texture settings journalled under a ',' culture read
    /// back under another (ColorTexturedInfo.FromParameters), a filter with an odd part count
    /// (FileDialogHelper.ParseFilter), list padding added once (FormHelper.CalculateControlWidthFromText)
    /// and a single control spaced without dividing by zero (FormHelper.SetEqualVerticalLocationIncrements).
    /// </summary>
    public class TextureFilterAndFormLayoutTests
    {
        [Fact]
        public void TextureValuesWrittenWithACommaReadBackUnderAnotherCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                string[] parameters = new ColorTexturedInfo(Color.Red, "t.png", 0.5f, 0.25f, 0f, 1.5f, 1f, 0f, 1, 4).ToParameters();
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                ColorTexturedInfo info = ColorTexturedInfo.FromParameters(parameters);

                Assert.Equal(0.5f, info.Alpha);
                Assert.Equal(0.25f, info.OffsetX);
                Assert.Equal(1.5f, info.ScaleX);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AFilterWithATrailingNameKeepsIt()
        {
            Assert.Equal(new[] { "Text", "All" }, FileDialogHelper.ParseFilter("Text|*.txt|All"));
        }

        [Fact]
        public void ListPaddingIsAddedOnceWhateverTheItemCount()
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (var list = new ListBox())
            {
                list.Items.Add("Millimeters");
                int one = FormHelper.CalculateControlWidthFromText(graphics, list, 10);
                list.Items.Add("Millimeters");
                list.Items.Add("Millimeters");

                Assert.Equal(one, FormHelper.CalculateControlWidthFromText(graphics, list, 10));
            }
        }

        [Fact]
        public void ASingleControlIsLeftWhereItIs()
        {
            using (var label = new Label { Location = new Point(5, 40) })
            {
                FormHelper.SetEqualVerticalLocationIncrements(new Control[] { label });

                Assert.Equal(new Point(5, 40), label.Location);
            }
        }
    }
}
