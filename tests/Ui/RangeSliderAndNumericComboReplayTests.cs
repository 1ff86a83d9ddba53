using System;
using System.Collections.Generic;
using System.Reflection;
using OblaLio.Core;
using OblaLio.Journal;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The journal lines a range slider writes for a drag of
    /// its low end (MelmedexOptionRangeSliderViewModel), and a numeric drop-down replaying a value it
    /// does not offer (MelmedexOptionNumericComboBoxViewModel). The classes are internal, so they are
    /// reached by name; their journal actions are run as replay runs them.
    /// </summary>
    public class RangeSliderAndNumericComboReplayTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Active : IHasIsActive
        {
            public bool IsActive => true;
        }

        static JournalExecutableAction JournalActionOf(object option)
        {
            return (JournalExecutableAction)option.GetType().GetField("_journalAction", Any).GetValue(option);
        }

        [Fact]
        public void ReplayingARecordedDragOfTheLowEndRestoresTheLowValue()
        {
            Type sliderType = Program.GetType("OblaLio.ViewModels.Toolkit.Options.MelmedexOptionRangeSliderViewModel", true);
            Func<object> make = () => Activator.CreateInstance(sliderType, Any, null, new object[] { "ReplayTests.RangeSlider", new Active() }, null);

            object recording = make();
            var lines = new List<string>();
            JournalActionOf(recording).Execute += (sender, e) => lines.Add(e.Parameters[0]);
            sliderType.GetProperty("Maximum").SetValue(recording, 10.0);
            sliderType.GetProperty("Sliding").SetValue(recording, true);
            sliderType.GetProperty("LowValue").SetValue(recording, 4.0);
            sliderType.GetProperty("Sliding").SetValue(recording, false);

            object replayed = make();
            sliderType.GetProperty("Maximum").SetValue(replayed, 10.0);
            foreach (string line in lines)
                JournalActionOf(replayed).OnExecute(line);

            Assert.Equal(4.0, (double)sliderType.GetProperty("LowValue").GetValue(replayed));
        }

        [Fact]
        public void ReplayingAValueTheNumericDropDownDoesNotOfferClearsItsSelection()
        {
            Type comboType = Program.GetType("OblaLio.ViewModels.Toolkit.Options.MelmedexOptionNumericComboBoxViewModel", true);
            object combo = Activator.CreateInstance(comboType, Any, null,
                new object[] { "ReplayTests.NumericComboBox", new Active(), "Size", new double?[] { 1.0, 2.0 }, 0 }, null);

            JournalActionOf(combo).OnExecute("3");

            Assert.Null(comboType.GetProperty("Value").GetValue(combo));
        }
    }
}
