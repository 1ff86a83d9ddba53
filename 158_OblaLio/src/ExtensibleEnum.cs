namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml.Serialization;

    /// <summary>
    /// Structure that wraps enumerations to support unknown values and enumerations.
    /// <p> This is to be used typically in conjunction with the <see cref="T:OblaLio.Xml.Serialization.XmlFallbackEnumValueAttribute" />
    /// attribute to support serializing and deserializing enumerations with the names of unknown enumeration values.
    /// Example:</p>
    /// <code language="c#">
    /// internal enum Color
    /// {
    ///     Unknown,
    ///     Red,
    ///     Green,
    ///     Blue,
    /// }
    /// internal enum HighColor
    /// {
    ///     [XmlFallbackEnumValue(Color.Unknown)]
    ///     Unknown,
    ///     [XmlFallbackEnumValue(Color.Blue)]
    ///     Cyan,
    ///     [XmlFallbackEnumValue(Color.Red)]
    ///     Yellow,
    ///     [XmlFallbackEnumValue(Color.Green)]
    ///     Magenta,
    /// }
    /// public class Paint2
    /// {
    ///     ExtensibleEnum&lt;HighColor&gt; color;
    ///     public Color Color
    ///     {
    ///         get { return (Color)this.color; }
    ///         set { this.color = (HighColor)value; }
    ///     }
    /// }
    /// </code>
    /// <p>In this case if the Paint, but from a previous client class which didn't have the extended list of
    /// values has:</p>
    /// <code language="xml">
    /// &lt;Paint2 Color="Cyan"/&gt;
    /// </code>
    /// <p>The will be deserialized with their "Blue" value.  However if this object is serialized, it will remember the
    /// fact that it is really cyan, and output that value to the xml stream.  If the "Cyan" value is changed to "Purple"
    /// in a later version of the client xml stream that generate "Purple", but is
    /// backwards compatible with the value representing "Blue"
    /// then its value will be regenerated as "Cyan"
    /// </p>
    /// <p>
    /// <b> Important notes: </b>
    /// <list type="number">
    /// <item>The default attributed Deserialize and Serialize functions with default to throwing an
    /// <exception cref="T:System.InvalidCastException" />. To correctly support this class, ensure that Deserialize and
    /// Serialize are replaced with versions that deal with the type cast.  The reason for this is that
    /// the <see cref="T:OblaLio.Xml.Serialization.XmlSerializer" /> tends to get confused by this type and actually requires an
    /// explicit overload for that class within serialized objects.
    /// </item>
    /// <item>Also note that this has the reverse problem when serializing or deserializing objects OTHER than the
    /// class/enumeration shown above. In this case, there is a compile-time issue, so you have to be explicit
    /// in attributing the serialization/deserialization functions with
    /// the <see cref="T:OblaLio.Xml.Serialization.XmlPartialDeserializationAttribute" /> attribute.  In this case, this class
    /// supports the interface <see cref="T:OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider" /> that can be used
    /// instead, which would be appropriate in any backwards compatibility context.
    /// </item>
    /// </list>
    /// </p>
    /// </summary>
    /// <typeparam name="TEnum">The type of non-extended enumeration that this class wraps</typeparam>
    [Serializable]
    [XmlType(IncludeInSchema=false), TypeConverter(typeof(ExtensibleEnumConverter))]
    public struct ExtensibleEnum<TEnum> : IEquatable<ExtensibleEnum<TEnum>>, IXmlUnknownDataEventProvider where TEnum : struct
    {
        [XmlIgnore, XmlImmutableNotExtensibleEnumeration]
        private readonly TEnum value;

        [XmlIgnore]
        private readonly string name;

        /// <summary>
        /// name is null for known values. A non-empty name is the exact text that Serialize writes
        /// back.
        /// </summary>
        private ExtensibleEnum(TEnum value, string name)
        {
            this.value = value;
            this.name = name;
        }

        private ExtensibleEnum(TEnum value) : this(value, null)
        {
        }

        /// <summary>
        /// Static per closed generic type, so each TEnum has its own name cache.
        /// </summary>
        private static readonly AddOnlyDictionary<TEnum, string> valueToString = new AddOnlyDictionary<TEnum, string>();

        /// <summary>
        /// Gets the enumeration value.
        /// </summary>
        public TEnum Value
        {
            get { return this.value; }
        }

        /// <summary>
        /// Gets if this object has an unknown value.
        /// </summary>
        /// <remarks><b>Additional details:</b> This can be true in 2 cases.  One is that the class required a value the
        /// type couldn't support, so it mapped it backwards.  The other is that the name came through programmatically.
        /// </remarks>
        public bool HasUnknownValue
        {
            // An empty name counts as known, the same as null.
            get { return !string.IsNullOrEmpty(this.name); }
        }

        /// <summary>
        /// Implicitly converts the enumeration value to an enumeration of the template type.
        /// </summary>
        /// <param name="enumEx">the extensible enumeration</param>
        /// <returns>the implicitly converted enumeration value</returns>
        public static implicit operator TEnum(ExtensibleEnum<TEnum> enumEx)
        {
            // The name is dropped here, so converting back to ExtensibleEnum loses the original
            // text.
            return enumEx.value;
        }

        /// <summary>
        /// Implicitly converts an enumeration to an extensible enumeration.
        /// </summary>
        /// <param name="value">the enumeration value</param>
        /// <returns>the extensible enumeration</returns>
        public static implicit operator ExtensibleEnum<TEnum>(TEnum value)
        {
            // The result has no name, so HasUnknownValue is false.
            return new ExtensibleEnum<TEnum>(value);
        }

        /// <summary>
        /// Serializes the ExtensibleEnum into a name string.
        /// </summary>
        /// <returns>The name of the object.</returns>
        public string Serialize()
        {
            // A kept name wins over Value, which is what lets unknown text survive a load and
            // save.
            if (!string.IsNullOrEmpty(this.name))
            {
                return this.name;
            }
            else
            {
                return GetName(this.value);
            }
        }

        /// <summary>
        /// Splits a name into a string array of components.
        /// </summary>
        /// <param name="name">the name to split</param>
        /// <returns>the array of strings making up this name</returns>
        /// <remarks>
        /// <b>Note:</b> This has no assumption about the actual format going in and out right now.
        /// </remarks>
        public static string[] SplitName(string name)
        {
            return StringHelper.Tokenize(name, new[] { ':' });
        }

        /// <summary>
        /// Deserializes a name into an extensible enumeration.
        /// </summary>
        /// <param name="name">the name to deserialize from</param>
        /// <returns>the extensible enumeration of this enumeration</returns>
        public static ExtensibleEnum<TEnum> Deserialize(string name)
        {
            TEnum? enumVal = null;
            // Parts are tried left to right, so the newest name comes first, in the order
            // CreateName writes them.
            string[] parts = SplitName(name);
            for (int i=0;i<parts.Length;++i)
            {
                string[] extraData;
                // A parse that leaves extraData does not end the loop, and the next part's result
                // replaces enumVal.
                enumVal = EnumHelper<TEnum>.Deserialize(parts[i], false, out extraData);
                if (enumVal!=null)
                {
                    // If it works without anything left over, stop here
                    if (extraData == null || extraData.Length == 0)
                    {
                        // If it's the first part make the name null
                        if (i==0)
                        {
                            // The name is cleared only when the first part parses cleanly, which
                            // marks the value as known. A match on a later part means the leading
                            // name was not understood, so the text is kept.
                            name = null;
                        }
                        break;
                    }
                }
            }
            // Value falls back to default(TEnum) when no part parses. The whole input is kept as
            // name unless the first part parsed cleanly, so "Cyan:Blue" read by a version without
            // Cyan gives Value Blue and name "Cyan:Blue", which Serialize writes back unchanged.
            // An input that yields no parts keeps no name.
            return new ExtensibleEnum<TEnum>(enumVal ?? default(TEnum), (parts.Length < 1) ? null : name);
        }

#pragma warning disable SA1204
        private static string SerializeObject(object obj)
        {
            return ((ExtensibleEnum<TEnum>)obj).Serialize();
        }

        private static object DeserializeObject(string str)
        {
            return Deserialize(str);
        }
#pragma warning restore SA1204

        private static string CreateName(TEnum value)
        {
            string fullName = value.ToString();
            if (string.IsNullOrEmpty(fullName))
            {
                return string.Empty;
            }

            FieldInfo fieldInfo = typeof(TEnum).GetField(fullName);
            if (fieldInfo == null)
            {
                // No field matches when ToString returns a number or a combined flags text, so
                // that text is used as it is, with no fallback added.
                return fullName;
            }

            XmlFallbackEnumValueAttribute fallback = Attribute.GetCustomAttribute<XmlFallbackEnumValueAttribute>(fieldInfo);
            object fallbackValue = (fallback == null) ? null : fallback.Value;
            if (fallbackValue is TEnum)
            {
                string fallbackName = GetName((TEnum)fallbackValue);
                if (!string.IsNullOrEmpty(fallbackName))
                {
                    // The fallback's own name comes from GetName, so a fallback that has its own
                    // fallback gives a chain, e.g. "A:B:C". A reader splits on ':' and takes the
                    // first name it knows.
                    fullName += ":" + fallbackName;
                }
            }

            return fullName;
        }

        private static string GetName(TEnum value)
        {
            // Names are built by CreateName and held in the static valueToString for this TEnum.
            return valueToString.DemandValue(value, CreateName);
        }

        /// <summary>
        /// This function goes through the dictionary returning those
        /// pairs which are convertable to TEnum pairs.
        /// </summary>
        /// <typeparam name="TValue">the enumeration value</typeparam>
        /// <param name="from">the source collection</param>
        /// <param name="to">the destination dictionary</param>
        public static void FilterExtensibleDictionaryToDictionary<TValue>(ICollection<KeyValuePair<ExtensibleEnum<TEnum>, TValue>> from, ref Dictionary<TEnum, TValue> to)
        {
            if (from == null)
            {
                if (to != null)
                {
                    to.Clear();
                }
                return;
            }
            if (to == null)
            {
                // A given dictionary is reused and cleared; otherwise one is created with from's
                // size. A null from clears to but never creates it.
                to = new Dictionary<TEnum, TValue>(from.Count);
            }
            else
            {
                to.Clear();
            }
            foreach (var pair in from)
            {
                // Unknown keys are dropped because their Value is a fallback that can equal
                // another key's Value, and Add would throw on the duplicate.
                if (!pair.Key.HasUnknownValue)
                {
                    to.Add(pair.Key.Value, pair.Value);
                }
            }
        }

        /// <summary>
        /// This function copies the pairs in the dictionary to the extensible dictionary
        /// pairs provided.
        /// </summary>
        /// <typeparam name="TValue">the enumeration value</typeparam>
        /// <param name="from">the source collection</param>
        /// <param name="to">the destination dictionary</param>
        public static void CopyDictionaryToExtensibleDictionary<TValue>(ICollection<KeyValuePair<TEnum, TValue>> from, ref Dictionary<ExtensibleEnum<TEnum>, TValue> to)
        {
            if (from == null)
            {
                if (to != null)
                {
                    to.Clear();
                }
                return;
            }
            if (to == null)
            {
                to = new Dictionary<ExtensibleEnum<TEnum>, TValue>(from.Count);
            }
            else
            {
                to.Clear();
            }
            foreach (var pair in from)
            {
                // Keys convert implicitly with no name, so each stays known, and distinct source
                // keys stay distinct, so Add does not meet duplicates.
                to.Add(pair.Key, pair.Value);
            }
        }

        ///<summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        ///<returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        ///</returns>
        ///<param name="other">An object to compare with this object.</param>
        public bool Equals(ExtensibleEnum<TEnum> other)
        {
            // The name is part of equality, so a Blue read from "Cyan:Blue" is not equal to a
            // plain Blue, and the two can be separate dictionary keys.
            return this.value.Equals(other.value) && this.name == other.name;
        }

        /// <summary>
        /// Returns the string debug representation of the object.
        /// </summary>
        /// <returns>the string debug representation of the object</returns>
        public override string ToString()
        {
            StringFormat s = new StringFormat(this.value);
            s.AddStatement(this.value.ToString());
            if (this.HasUnknownValue)
            {
                s.AddProperty("name", this.name);
            }
            return s;
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>
        /// true if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is ExtensibleEnum<TEnum> && this.Equals((ExtensibleEnum<TEnum>)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            int result = this.value.GetHashCode();
            if (this.HasUnknownValue)
            {
                // The name enters the hash only when it is non-empty. Equal instances still hash
                // alike, because equality requires equal names.
                result ^= this.name.GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Overrides the == operator.
        /// </summary>
        /// <param name="a">a value</param>
        /// <param name="b">other value</param>
        /// <returns>whether the values are equal or not</returns>
        public static bool operator ==(ExtensibleEnum<TEnum> a, ExtensibleEnum<TEnum> b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Overrides the not equals operator.
        /// </summary>
        /// <param name="a">the first object of comparison</param>
        /// <param name="b">the other object of comparison</param>
        /// <returns>whether they similar or not</returns>
        public static bool operator !=(ExtensibleEnum<TEnum> a, ExtensibleEnum<TEnum> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Indicates to the shared library xml serializer system that this class
        /// has unknown data, which should be supported.
        /// </summary>
        public bool HasXmlUnknownData
        {
            get { return this.HasUnknownValue; }
        }
    } // End of struct ExtensibleEnum
}
