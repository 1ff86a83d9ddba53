/*
 * Value option with settable minimum and maximum, a SetValue method, and events before and during
 * value changes.
 */
using System;

namespace OblaLio.UserInterface
{

    public interface ISliderOption<T> : IValueOption<T>, IOverlayHelpId
    {
        event EventHandler ValueBeforeChange;
        event EventHandler ValueChanging;
        T Minimum { get; set; }
        T Maximum { get; set; }
        void SetValue(T value);
    }

}
