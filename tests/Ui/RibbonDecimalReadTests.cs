using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Xml;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Ribbon decimals read under a comma-decimal culture. The ribbon reader the program uses (OblaLio.Ribbon.V23) reads a spin
    /// box's minimumValue, maximumValue and increment through ItemXml.ReadDoubleAttribute, a protected helper reached
    /// by name.
    /// </summary>
    public class RibbonDecimalReadTests
    {
        [Fact]
        public void ARibbonDecimalIsReadWithADotUnderACommaDecimalCulture()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<spinBox id=\"stepSpinBox\" increment=\"0.5\" />");
            MethodInfo read = typeof(OblaLio.Ribbon.V23.ItemXml).GetMethod("ReadDoubleAttribute", BindingFlags.Static | BindingFlags.NonPublic);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                Assert.Equal(0.5, (double)read.Invoke(null, new object[] { doc.DocumentElement, "increment" }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
