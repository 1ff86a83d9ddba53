using System;
using System.Reflection;
using OblaLio.Core;
using OblaLio.SheetMetal;
using OblaLio.Tests.AddIns;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The create-form tool's cross checks between two sizes of a form
    /// (144 SmtCountersinkFormGroup and SmtCenterBossFormGroup, internal, reached by name), where the second size
    /// must be strictly larger than the first.
    /// </summary>
    public class FormSizeCrossCheckTests
    {
        [Theory]
        [InlineData("OblaLio.UserInterface.SmtCountersinkFormGroup", SheetMetalFormParameterType.HoleDiameter, SheetMetalFormParameterType.BottomDiameter)]
        [InlineData("OblaLio.UserInterface.SmtCenterBossFormGroup", SheetMetalFormParameterType.BWC, SheetMetalFormParameterType.BWP)]
        public void ALargerSizeEqualToTheSmallerOneIsRefused(string group, SheetMetalFormParameterType smaller, SheetMetalFormParameterType larger)
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Type type = typeof(Bootstrapper).Assembly.GetType(group, true);
            object formGroup = Activator.CreateInstance(type);
            var allValues = new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
            allValues.SetValue(smaller, new SheetMetalObjectLengthParameterValue(0.0045));

            // The size typed second equals the first, so it is refused as the other direction of the check refuses it.
            var thrown = Assert.Throws<TargetInvocationException>(() => type.GetMethod("Validate")
                .Invoke(formGroup, new object[] { larger, 0.0045, allValues, 0.001 }));

            Assert.IsType<FormatException>(thrown.InnerException);
        }
    }
}
