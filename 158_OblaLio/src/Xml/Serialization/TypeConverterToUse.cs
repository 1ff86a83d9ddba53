/*
 * Pairs a TypeConverter with the direction to run it in, so a caller can store one value and later
 * turn an object into another type through Convert. The direction picks ConvertFrom or ConvertTo,
 * and string ends go through the invariant-culture methods so text doesn't depend on the current
 * culture.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace OblaLio.Xml.Serialization
{
    internal struct TypeConverterToUse
    {
        private readonly TypeConverter typeConverter;
        private readonly TypeConverterDirection typeConverterDirection;

        /// <summary>
        /// The default struct holds a null converter, so IsEmpty is true, and its direction is the
        /// enum's zero value.
        /// </summary>
        public static TypeConverterToUse None => new TypeConverterToUse();

        public TypeConverterToUse(TypeConverter typeConverter, TypeConverterDirection typeConverterDirection)
        {
            this.typeConverter = typeConverter;
            this.typeConverterDirection = typeConverterDirection;
        }

        /// <summary>
        /// Returns true after converting in the stored direction; for any other direction value it
        /// sets result to null and returns false.
        /// </summary>
        public bool Convert(object valueToConvert, System.Type resultType, out object result)
        {
            switch (TypeConverterDirection)
            {
                case TypeConverterDirection.DoConvertFrom:
                    // The source type comes from the runtime value, so a null valueToConvert
                    // throws here.
                    System.Type sourceType = valueToConvert.GetType();
                    result = TypeHelper.IsString(sourceType) ?
                        TypeConverter.ConvertFromInvariantString((string)valueToConvert) :
                        TypeConverter.ConvertFrom(valueToConvert);
                    return true;

                case TypeConverterDirection.DoConvertTo:
                    // In this direction the string check is on the requested result type, not on
                    // the value.
                    result = TypeHelper.IsString(resultType) ?
                        TypeConverter.ConvertToInvariantString(valueToConvert) :
                        TypeConverter.ConvertTo(valueToConvert, resultType);
                    return true;

                default:
                    result = null;
                    return false;
            }
        }
        public TypeConverter TypeConverter { get { return this.typeConverter; } }

        public TypeConverterDirection TypeConverterDirection { get { return this.typeConverterDirection; } }

        public bool IsEmpty { get { return this.typeConverter == null; } }

        public bool Equals(TypeConverterToUse other)
        {
            // Converters are compared by reference, so two separate instances of the same
            // converter class are unequal.
            return ReferenceEquals(this.typeConverter, other.typeConverter) && this.typeConverterDirection == other.typeConverterDirection;
        }

        public override bool Equals(object obj)
        {
            return obj is TypeConverterToUse && Equals((TypeConverterToUse)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(TypeConverterToUse a, TypeConverterToUse b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(TypeConverterToUse a, TypeConverterToUse b)
        {
            return !a.Equals(b);
        }
    }
}
