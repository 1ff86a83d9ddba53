/*
 * Generic option with a settable typed Value and a ValueChanged event.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IValueOption<T> : IOption
    {
        T Value { get; set; }
        event EventHandler ValueChanged;
    }

}
