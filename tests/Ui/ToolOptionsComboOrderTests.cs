using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using OblaLio.Core;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The display strings a tool options combo is given
    /// (ToolOptionsComboBoxViewModel). The class is internal, so it is reached by name.
    /// </summary>
    public class ToolOptionsComboOrderTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void AComboGivenItsStringsInAnotherOrderListsItsItemsInThatOrder()
        {
            Type comboType = Program.GetType("OblaLio.ViewModels.Options.ToolOptionsTextComboBoxViewModel", true);
            object combo = Activator.CreateInstance(comboType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { new List<string> { "Left", "Right" }, "Side", "SideOption", null }, null);

            comboType.GetProperty("InternalValues").SetValue(combo, new ObservableCollection<string> { "Right", "Left" });

            var values = ((IEnumerable)comboType.GetProperty("Values").GetValue(combo)).Cast<string>().ToList();
            Assert.Equal(new[] { "Right", "Left" }, values);
            ((IDisposable)combo).Dispose();
        }
    }
}
