/*
 * Generic event arguments carrying one picked value of type T, fixed at construction.
 */
using System;

namespace OblaLio
{
    public class ItemPickedEventArgs<T> : EventArgs
    {
        private readonly T itemValue;

        public ItemPickedEventArgs(T itemValue)
        {
            this.itemValue = itemValue;
        }

        public T ItemValue => itemValue;
    }
}
