using System;

namespace OblaLio
{
    /// <summary>
    /// Represents a bool as an object reference, allowing the bool to be shared or modified by reference.
    /// </summary>
    public class Flag
    {
        bool flagValue;

        /// <summary>
        /// A flag that starts unset.
        /// </summary>
        public Flag()
            : this( false )
        {
        }

        public Flag( bool flagValue )
        {
            this.flagValue = flagValue;
        }

        /// <summary>
        /// A named switch (a debug or test setting the code names): a flag that starts unset.
        /// </summary>
        public static Flag Create( string name )
        {
            return new Flag( false );
        }

        /// <summary>
        /// Raised only when the value actually changes.
        /// </summary>
        public event EventHandler<FlagValueChagedEventArgs> FlagValueChanged;

        void OnFlagValueChanged( bool unsetting )
        {
            if( this.FlagValueChanged == null )
                return;
            this.FlagValueChanged( this, new FlagValueChagedEventArgs( unsetting ) );
        }

        /// <summary>
        /// Gets or sets value of the flag object.
        /// </summary>
        public bool Value
        {
            get { return this.flagValue; }
            set
            {
                if( this.flagValue == value )
                    return;
                this.flagValue = value;
                // Ordinary sets report IsResetting as false.
                this.OnFlagValueChanged( false );
            }
        }

        public static implicit operator bool( Flag flag )
        {
            return flag.Value;
        }

        /// <summary>
        /// Each conversion creates a new Flag, so converting a bool does not share state with any
        /// existing Flag.
        /// </summary>
        public static implicit operator Flag( bool flagValue )
        {
            return new Flag( flagValue );
        }

        /// <summary>
        /// Converts the value of the flag to a string ("False", "True").
        /// </summary>
        public override string ToString()
        {
            return this.flagValue.ToString();
        }

        /// <summary>
        /// Used by SetFlag to restore the value of the Flag object previously saved
        /// after a SetFlag object has been disposed.
        /// </summary>
        /// <param name="value">Value to set.</param>
        /// <param name="resetting">If true then the value is being reset back to its original value.</param>
        internal void SetValue( bool value, bool resetting )
        {
            // Same no-op rule as Value; a restore that changes nothing raises no event.
            if( this.flagValue == value )
                return;
            this.flagValue = value;
            this.OnFlagValueChanged( resetting );
        }
    }

    /// <summary>
    /// EventArgs class for FlagValueChanged event.
    /// </summary>
    public class FlagValueChagedEventArgs : EventArgs
    {
        public FlagValueChagedEventArgs( bool resetting )
        {
            this.IsResetting = resetting;
        }

        /// <summary>
        /// Gets a value indicting whether the Flag object is being reset
        /// as a result of disposing a SetFlag object.
        /// </summary>
        public bool IsResetting { get; internal set; }
    }

    /// <summary>
    /// Sets the value of a Flag object on construction and restores the 
    /// old value when disposed.
    /// </summary>
    /// <remarks>
    /// Calling the Dispose method is optional.
    /// It is only necessary if you want the previous value of the Flag object 
    /// restored before the SetFlag object goes out of scope and the Dispose
    /// method is called by the garbage collector.
    /// </remarks>
    public class SetFlag : Disposable
    {
        readonly Flag flag;
        readonly bool oldValue;
        readonly bool autoDispose;

        bool inDispose;

        /// <summary>
        /// Sets the flag until disposed.
        /// </summary>
        public SetFlag( Flag flag )
            : this( flag, true )
        {
        }

        public SetFlag( Flag flag, bool value, bool autoDispose = true )
        {
            Argument.IsNotNull( "flag", flag );
            this.flag = flag;
            this.autoDispose = autoDispose;
            // The old value is captured before the new value is applied, so disposing returns the
            // flag to its state before construction.
            this.oldValue = flag.Value;
            flag.Value = value;
        }

        /// <summary>
        /// Restore the flag value back to the original value
        /// prior to calling various methods on this object that change it 
        /// or create one of these with a new value.
        /// </summary>
        public void Clear()
        {
            // Restores through Value, so listeners see IsResetting as false, unlike a restore from
            // Dispose.
            this.flag.Value = this.oldValue;
        }

        /// <summary>
        /// Sets the value of the Flag object back to the original value
        /// unless autoDispose was set to false. CALLING THE
        /// DISPOSE METHOD IS OPTIONAL.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            this.inDispose = disposing;
            try
            {
                // With autoDispose false, disposing leaves the new value in place; only Clear
                // restores it.
                if( autoDispose )
                {
                    if( disposing )
                    {
                        // Restores only on explicit Dispose, and listeners see IsResetting as
                        // true.
                        this.flag.SetValue( oldValue, disposing );
                    }
                }
            }
            finally
            {
                base.Dispose( disposing );
            }
        }
    }
}
