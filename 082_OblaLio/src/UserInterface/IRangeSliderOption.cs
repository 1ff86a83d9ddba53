/*
 * Declares a slider with separate low and high values. Minimum and Maximum bound the range, and
 * each end has its own before-change and changing events. SetLowValue and SetHighValue set each
 * end through a method as well as through the properties.
 */
using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interface to support sliders
    /// </summary>
    public interface IRangeSliderOption<T> : IValueOption<T>, IOption
    {
        event EventHandler LowValueBeforeChange;
        event EventHandler LowValueChanging;

        event EventHandler HighValueBeforeChange;
        event EventHandler HighValueChanging;

        T Minimum { get; set; }
        T Maximum { get; set; }

        T LowValue { get; set; }
        T HighValue { get; set; }

        void SetLowValue(T value);
        void SetHighValue(T value);
    }
}
