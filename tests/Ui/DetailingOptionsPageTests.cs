using System.Reflection;
using OblaLio.Core;
using OblaLio.Numeric;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The detailing options page's length setter (DetailingOptionsControl, internal to
    /// the main assembly, reached by name).
    /// </summary>
    public class DetailingOptionsPageTests
    {
        [Fact]
        public void ANegativeDimensionTextOffsetIsWrittenToTheDetailSettings()
        {
            MethodInfo setLength = typeof(Bootstrapper).Assembly.GetType("OblaLio.DetailingOptionsControl", true)
                .GetMethod("SetGenericLengthDetailProperty", BindingFlags.Public | BindingFlags.Static);
            var settings = new UserDetailSettings();

            setLength.Invoke(null, new object[] { "DimensionTextOffset", "-2mm", settings, Units.Metric });

            Assert.Equal(-0.002, settings.DimensionTextOffset, 9);
        }
    }
}
