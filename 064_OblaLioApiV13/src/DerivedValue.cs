using System;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Represents a <see cref="CustomObject"/> field derived from the value as calculated by a method.
    /// </summary>
    /// <typeparam name="TWrapper">The wrapper that owns this value through a <see cref="CustomObject"/> subject.</typeparam>
    /// <typeparam name="TValue">The type of the derived value.</typeparam>
    public sealed class DerivedValue<TWrapper, TValue> where TWrapper : CustomWrapper<TWrapper> where TValue : new()
    {
        private static readonly FieldInfo[] fields;
        private readonly object access = new object();
        private readonly Func<TWrapper, CancellationToken, TValue> getValue;
        private readonly string name;

        private TValue value;
        private bool haveValue;

        static DerivedValue()
        {
            Type valueType = typeof(TValue);

            // A primitive has no fields of its own to store. In that case this class's own field
            // named "value" is stored, so renaming that field would break loading and saving.
            if (valueType.IsPrimitive)
            {
                FieldInfo field = typeof(DerivedValue<TWrapper, TValue>).GetField("value", BindingFlags.Instance | BindingFlags.NonPublic);
                fields = new[] { field };
            }
            else
            {
                var notSerialized = typeof (NonSerializedAttribute);
                // Fields marked NonSerialized are never stored or loaded.
                fields = valueType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(info => !Attribute.IsDefined(info, notSerialized)).ToArray();
            }
        }

        private void GetFields(CustomObject custom)
        {
            if (typeof(TValue).IsPrimitive)
                custom.GetFields(this.name, this, fields);
            else
            {
                // A fresh instance is filled, so fields with nothing stored keep the defaults set
                // by TValue's constructor.
                object newValue = new TValue();
                custom.GetFields(this.name, newValue, fields);
                this.value = (TValue)newValue;
            }
        }

        private void SetFields(CustomObject custom)
        {
            if (typeof(TValue).IsPrimitive)
                custom.SetFields(this.name, this, fields);
            else
                custom.SetFields(this.name, this.value, fields);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DerivedValue{TWrapper, TValue}"/> class.
        /// </summary>
        /// <param name="name">The name given to this property</param>
        /// <param name="getValue">The <see cref="Func{T,TResult}"/> that calculates the derived value</param>
        public DerivedValue(string name, Func<TWrapper, CancellationToken, TValue> getValue)
        {
            this.name = name;
            this.getValue = getValue;
        }

        /// <summary>
        /// Gets the derived value of this <see cref="DerivedValue{TWrapper,TValue}"/> instance.
        /// </summary>
        /// <param name="wrapper">The <typeparamref name="TWrapper"/> object that owns this derived value.</param>
        /// <returns>The derived value of type <typeparamref name="TValue"/>.</returns>
        public TValue GetValue(TWrapper wrapper)
        {
            return GetValue(wrapper, CancellationToken.None);
        }

        /// <summary>
        /// Gets the derived value of this <see cref="DerivedValue{TWrapper,TValue}"/> instance.
        /// </summary>
        /// <param name="wrapper">The <typeparamref name="TWrapper"/> object that owns this derived value.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that can be used to cancel the <c>getValue</c>
        /// <see cref="Func{TWrapper,CancellationToken,TValue}"/> if the value becomes outdated.</param>
        /// <returns>The derived value of type <typeparamref name="TValue"/>.</returns>
        /// <exception cref="OperationCanceledException">
        /// When <paramref name="token"/> has been cancelled before the value is recalculated.
        /// </exception>
        public TValue GetValue(TWrapper wrapper, CancellationToken token)
        {
            CustomObject custom = wrapper.Subject;

            // The lock keeps two callers from computing or loading at the same time, and from
            // reading a half-filled value.
            lock (access)
            {
                // A changed source value forces recalculation, even when a value is already held.
                if (custom.ValueIsChanged(name))
                {
                    // Cancellation is only checked before the calculation starts. After that,
                    // observing it is up to getValue.
                    token.ThrowIfCancellationRequested();

                    value = getValue(wrapper, token);
                    haveValue = true;

                    // The new result is stored on the custom object, so it can be loaded later
                    // instead of recalculated.
                    SetFields(custom);
                }
                else if (!haveValue)
                {
                    // Stored fields are loaded only the first time and only when nothing changed.
                    // After that, the held value is reused.
                    GetFields(custom);
                    haveValue = true;
                }

                return value;
            }
        }
    }
}
