namespace OblaLio
{
    /// <summary>
    /// A replacement for Flag, an object you can pass by reference instead of by value.
    /// </summary>
    /// <typeparam name="T">An enumerated type.</typeparam>
    public class EnumValue<T> where T : struct
    {
        T enumValue;

        public EnumValue( T flagValue )
        {
            this.enumValue = flagValue;
        }

        /// <summary>
        /// Gets the contained value.
        /// </summary>
        public T Value
        {
            get { return this.enumValue; }
            set { this.enumValue = value; }
        }

        /// <summary>
        /// A null EnumValue cannot be converted.
        /// </summary>
        public static implicit operator T( EnumValue<T> enumValue )
        {
            return enumValue.Value;
        }

        /// <summary>
        /// Each conversion creates a new holder; setting its Value changes no existing holder.
        /// </summary>
        public static implicit operator EnumValue<T>( T flagValue )
        {
            return new EnumValue<T>( flagValue );
        }

        /// <summary>
        /// Returns a string representation of the value.
        /// </summary>
        public override string ToString()
        {
            return this.enumValue.ToString();
        }
    }

    /// <summary>
    /// Sets the value of a EnumValue object on construction and restores the 
    /// old value when this object is disposed.
    /// </summary>
    /// <typeparam name="T">An enumerated type.</typeparam>
    /// <remarks>
    /// Calling the Dispose method is optional.
    /// It is only necessary if you want the previous value of the EnumValue object 
    /// restored before the SetEnumValue object goes out of scope and the Dispose
    /// method is called by the garbage collector.
    /// </remarks>
    public class SetEnumValue<T> : Disposable where T : struct
    {
        readonly EnumValue<T> flag;
        readonly T oldValue;

        public SetEnumValue( EnumValue<T> flag, T newValue )
        {
            Argument.IsNotNull( "flag", flag );
            this.flag = flag;
            // Captures the prior value before overwriting it; nested scopes restore correctly only
            // when disposed in reverse order.
            this.oldValue = flag.Value;
            flag.Value = newValue;
        }

        /// <summary>
        /// Sets the value of the Flag object back to the original value.
        /// CALLING THE DISPOSE METHOD IS OPTIONAL.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                // Restores only on explicit Dispose, not from a finalizer path.
                if( disposing )
                {
                    this.flag.Value = this.oldValue;
                }
            }
            finally
            {
                base.Dispose( disposing );
            }
        }
    }
}
