/*
 * Holds a string in a mutable object so several holders can share and change one value.
 * SetStringValue sets a new value on construction and puts the earlier one back on disposal.
 */
namespace OblaLio
{
    public class StringValue
    {
        string stringValue;

        public StringValue( string stringValue )
        {
            this.stringValue = stringValue;
        }

        public string Value
        {
            get { return this.stringValue; }
            set { this.stringValue = value; }
        }

        public static implicit operator string( StringValue stringValue )
        {
            // A null wrapper converts to null rather than throwing.
            if( stringValue == null ) return null;
            return stringValue.Value;
        }

        public static implicit operator StringValue( string stringValue )
        {
            return new StringValue( stringValue );
        }

        public override string ToString()
        {
            // A null value prints as an empty string.
            return this.stringValue ?? string.Empty;
        }
    }

    public class SetStringValue : Disposable
    {
        readonly StringValue flag;
        readonly string oldValue;

        public SetStringValue( StringValue flag, string newValue )
        {
            Argument.IsNotNull( "flag", flag );
            this.flag = flag;
            // The old value is captured before the new one is written, so disposal restores what
            // was there at construction, even null.
            this.oldValue = flag.Value;
            flag.Value = newValue;
        }

        protected override void Dispose( bool disposing )
        {
            try
            {
                // The restore happens only on explicit disposal; the finalizer path leaves the
                // shared value alone.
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
