/*
 * Keeps a format string and its arguments and runs string.Format only when ToString or the
 * implicit string conversion is used, so Assert pays for formatting only when it fails. The safe
 * variant returns the raw format instead of throwing.
 */
using System;

namespace OblaLio
{
    public class DeferredStringFormat
    {
        public DeferredStringFormat(string format, params object[] args)
        {
            this.format = format;
            this.args = args;
        }

        public override string ToString()
        {
            return string.Format(format, args);
        }

        public static implicit operator string(DeferredStringFormat builder)
        {
            // A null instance throws NullReferenceException here.
            return builder.ToString();
        }

        protected readonly string format;
        protected readonly object[] args;
    }

    public class SafeDeferredStringFormat : DeferredStringFormat
    {
        public SafeDeferredStringFormat(string format, params object[] args)
            : base(format, args)
        { }

        public override string ToString()
        {
            try
            {
                return base.ToString();
            }
            catch (Exception)
            {
                // On a bad format or mismatched arguments the raw format text comes back, and a
                // null format gives a fixed marker.
                if (format == null)
                    return " -- null format -- ";

                return format;
            }
        }
    }
}
