using System;
using System.Drawing;
using System.Reflection;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Hiding a whole-number input of a tool options panel
    /// (144 IntegerSpinInput, made by DynamicToolOptionsPanelGroupForm.CreateIntegerSpinInput). Both
    /// classes are internal, so they are reached by name.
    /// </summary>
    public class IntegerSpinInputTests
    {
        [Fact]
        public void AHiddenWholeNumberInputHidesItsWholeRow()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            Assembly program = typeof(Bootstrapper).Assembly;
            Type groupType = program.GetType("OblaLio.UserInterface.DynamicToolOptionsPanelGroupForm", true);
            using (var image = new Bitmap(16, 16))
            using (var group = (IDisposable)Activator.CreateInstance(groupType, "SpinGroup", image))
            {
                object subItems = Property(group, "SubItems");
                OptionTextDelegate label = () => "Count";
                var option = (IOption)groupType.GetMethod("CreateIntegerSpinInput")
                    .Invoke(group, new object[] { subItems, label, null, 0, 1, 10, 0 });

                option.Visible = false;

                // The row holds the label, the spin box and the error icon; all of it goes, not the label alone.
                object input = Property(option, "Item");
                object row = program.GetType("OblaLio.UserInterface.IntegerSpinInput", true)
                    .GetField("container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(input);
                Assert.False((bool)Property(row, "Visible"));
            }
        }

        /// <summary>The most derived public property of that name (the panel classes hide some of DotNetBar's).</summary>
        private static object Property(object target, string name)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property.GetValue(target);
            }
        }
    }
}
