using System;
using System.ComponentModel;
using System.Globalization;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The projected-area journal value (144
    /// ProjectedAreaValidationValue, internal, reached by name) read back through its type converter, which writes
    /// the text invariant.
    /// </summary>
    public class ProjectedAreaValueConverterTests
    {
        [Fact]
        public void AProjectedAreaWrittenByItsConverterIsReadBackUnderACommaCulture()
        {
            Type type = typeof(Bootstrapper).Assembly.GetType("OblaLio.UserInterface.ProjectedAreaValidationValue", true);
            object value = Activator.CreateInstance(type, 12.5, 0.01, (ExtensibleEnum<ModelerImplementation>)ModelerImplementation.Parasolid);
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            var german = new CultureInfo("de-DE");

            string text = converter.ConvertToString(null, german, value);
            object read = converter.ConvertFromString(null, german, text);

            Assert.NotNull(read);
            Assert.Equal(12.5, (double)type.GetProperty("Area").GetValue(read));
            Assert.Equal(0.01, (double)type.GetProperty("Accuracy").GetValue(read));
        }
    }
}
