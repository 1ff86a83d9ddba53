/*
 * Base for field formats: FormatValue and Parse must be overridden, and two formats compare equal
 * only when their runtime types match exactly.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable]
    public class FieldFormat : IFieldFormat
    {
        public virtual string FormatValue(object value)
        {
            throw Error.AbstractMemberException(this);
        }

        public virtual object Parse(string value)
        {
            throw Error.AbstractMemberException(this);
        }

        public virtual bool Compare(IFieldFormat other)
        {
            if (other.GetType() == this.GetType()) return true;
            else return false;
        }
    }
}
