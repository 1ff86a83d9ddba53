/*
 * Converts a custom object's named values into field objects that can be written to XML, read back
 * and later passed to the custom object for validation. FieldFactory picks the field kind from the
 * runtime value. Arrays become an array field of per-element fields, and points, colours, doubles,
 * ints and strings become typed fields. Any other serializable value becomes a fallback field that
 * records its type name beside the data. On reading, the fallback rebuilds the value only when the
 * recorded type passes IsSerializableType; otherwise the value is null. Validation always hands
 * the other field's name and plain value to ICustomObject.Validate, which decides whether they
 * match.
 */
#pragma warning disable 618
#pragma warning disable 184
namespace OblaLio.Commands
{
    using System;
    using System.Drawing;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    /// <summary>
    /// Chooses the field class for a runtime value; the order of the checks decides which field
    /// kind is used.
    /// </summary>
    internal static class FieldFactory
    {
        /// <summary>
        /// A null value, or a non-serializable value that is not one of the listed types, yields
        /// null, so callers get no field for it. Arrays are tested first, so an int[] becomes an
        /// array field rather than falling through to the serializable fallback.
        /// </summary>
        public static CustomObjectField Create(string name, object value)
        {
            if (value == null)
            {
                return null;
            }

            Type t = value.GetType();
            if (t.IsArray)
            {
                Array arrayValues = (Array) value;
                CustomObjectField[] array = new CustomObjectField[arrayValues.Length];
                for (int i = 0; i < arrayValues.Length; i++)
                {
                    // Each element gets an indexed name and its own field. Example: name "Pts"
                    // with int[] {3, 5} gives fields "Pts[0]" and "Pts[1]" of type
                    // CustomObjectField<int>. An element that yields no field leaves its slot
                    // null.
                    CustomObjectField itemField = Create(name + "[" + i + "]", arrayValues.GetValue(i));
                    if (itemField != null)
                    {
                        array[i] = itemField;
                    }
                }

                return new CustomObjectArrayField(name, array);
            }

            if (value is Point3D)
            {
                return new CustomObjectField<Point3D>(name, (Point3D) value);
            }

            if (value is Color)
            {
                return new CustomObjectField<Color>(name, (Color) value);
            }

            if (value is double)
            {
                return new CustomObjectField<double>(name, (double) value);
            }

            if (value is int)
            {
                return new CustomObjectField<int>(name, (int) value);
            }

            if (value is string)
            {
                return new CustomObjectField<string>(name, (string) value);
            }

            // The fallback only needs the type to be marked serializable here; its XML reader
            // later applies the stricter IsSerializableType check before rebuilding a value.
            if (t.IsSerializable)
            {
                return new CustomObjectFieldFallback(name, value);
            }

            return null;
        }
    }

    /// <summary>
    /// Provides several object types we don't have visibility into to serialize and deserialize properly.
    /// We handle serialization and deserialization of these types directly.
    /// </summary>
    [Serializable]
    public class CustomObjectFieldFallback : CustomObjectField, IXmlSerializable
    {
        /// <summary>
        /// Holds a value of a type that has no dedicated field class. It writes the
        /// assembly-qualified type name next to the XML-serialized value, so the reader can rebuild
        /// the value with a serializer for that type.
        /// </summary>
        public override string DisplayValue
        {
            get { return Value.ToString(); }
        }

        public override bool Validate(ICustomObject customObject, CustomObjectField other)
        {
            return customObject.Validate(other.Name, other.Value);
        }

        public CustomObjectFieldFallback()
        {
        }

        public CustomObjectFieldFallback(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The element is expected to contain Name, Type and then the value as serialized by
        /// XmlSerializer, in that order, matching WriteXml.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            reader.ReadStartElement(); // Read the opening element tag

            // Read child elements
            Name = reader.ReadElementString("Name");
            string typeName = reader.ReadElementString("Type");
            // Type.GetType returns null when the recorded name cannot be resolved. That case and a
            // type rejected by IsSerializableType both leave Value null instead of throwing, and
            // the end tag is still consumed.
            Type type = Type.GetType(typeName);
            if (type != null && IsSerializableType(type))
            {
                XmlSerializer typeSerializer = new XmlSerializer(type);
                Value = typeSerializer.Deserialize(reader);
            }
            else
            {
                Value = null;
            }

            reader.ReadEndElement(); // Read the closing element tag
        }

        /// <summary>
        /// This requires a non-null Value, because the value's runtime type both names the Type
        /// element and builds the serializer.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            Type type = Value.GetType();

            // Write the child elements
            writer.WriteElementString("Name", Name);
            writer.WriteElementString("Type", type.AssemblyQualifiedName);

            XmlSerializer typeSerializer = new XmlSerializer(type);
            typeSerializer.Serialize(writer, Value);
        }

        /// <summary>
        /// Arrays are judged by their element type, and generic types additionally need every type
        /// argument to pass. Example: List&lt;int&gt; from the core library passes, and so does
        /// int[]. A serializable type from any other assembly fails, and ReadXml then sets Value to
        /// null.
        /// </summary>
        private static bool IsSerializableType(Type type)
        {
            if (type.IsArray)
                return IsSerializableType(type.GetElementType());
            // Only types of the core library or of this program are read; validation data holds no other.
            if (!type.IsSerializable || (type.Assembly != typeof(object).Assembly && type.Assembly != typeof(CustomObjectField).Assembly))
                return false;
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsSerializableType(argument))
                        return false;
                }
            }
            return true;
        }

        #endregion
    }

    [Serializable]
    public class CustomObjectArrayField : CustomObjectField
    {
        /// <summary>
        /// These mappings let XmlSerializer write each element of the polymorphic array under a
        /// distinct element name and create the matching concrete field class when reading it back.
        /// </summary>
        [XmlArrayItem(ElementName = "Object", Type = typeof(CustomObjectFieldFallback))]
        [XmlArrayItem(ElementName = "Point", Type = typeof(CustomObjectField<Point3D>))]
        [XmlArrayItem(ElementName = "Color", Type = typeof(CustomObjectField<Color>))]
        [XmlArrayItem(ElementName = "Double", Type = typeof(CustomObjectField<double>))]
        [XmlArrayItem(ElementName = "Int", Type = typeof(CustomObjectField<int>))]
        [XmlArrayItem(ElementName = "String", Type = typeof(CustomObjectField<string>))]
        public new CustomObjectField[] Value
        {
            get { return (CustomObjectField[]) base.Value; }
            set { base.Value = value; }
        }

        public override string DisplayValue
        {
            get { return "Array"; }
        }

        /// <summary>
        /// Each element field is reduced to its plain value, with null slots staying null, so the
        /// custom object receives the other field's name and an object[] to check.
        /// </summary>
        public override bool Validate(ICustomObject customObject, CustomObjectField other)
        {
            var otherArrayField = other as CustomObjectArrayField;
            int length = otherArrayField.Value.Length;
            object[] otherValue = new object[length];
            for (int i = 0; i < length; i++)
            {
                otherValue[i] = otherArrayField.Value[i] == null ? null : otherArrayField.Value[i].Value;
            }

            return customObject.Validate(otherArrayField.Name, otherValue);
        }

        public CustomObjectArrayField()
        {
        }

        public CustomObjectArrayField(string name, CustomObjectField[] value)
        {
            this.Name = name;
            this.Value = value;
        }
    }

    /// <summary>
    /// A field for one known value type. Colours and points are written as invariant-culture text;
    /// every other type goes through an XmlSerializer for T.
    /// </summary>
    [Serializable]
    public class CustomObjectField<T> : CustomObjectField, IXmlSerializable
    {
        public override string DisplayValue
        {
            get { return Value.ToString(); }
        }

        /// <summary>
        /// The other field's name and value are passed to the custom object, which performs the
        /// actual check.
        /// </summary>
        public override bool Validate(ICustomObject customObject, CustomObjectField other)
        {
            return customObject.Validate(other.Name, other.Value);
        }

        public CustomObjectField()
        {
        }

        public CustomObjectField(string name, T value)
        {
            this.Name = name;
            this.Value = value;
        }

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            reader.ReadStartElement(); // Read the opening element tag

            // Read child elements
            Name = reader.ReadElementString("Name");
            // The branch taken here must match the one in WriteXml, because both depend on the
            // same T: a Value text element for Color and Point3D, or a nested serialized element
            // otherwise.
            if (this.SerializeInvariantstring)
            {
                string valueString = reader.ReadElementString("Value");
                Value = valueString.ConvertFromInvariantStringTo<T>();
            }
            else
            {
                XmlSerializer valSerializer = new XmlSerializer(typeof (T));
                Value = valSerializer.Deserialize(reader);
            }

            reader.ReadEndElement(); // Read the closing element tag
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Write the child elements
            writer.WriteElementString("Name", Name);

            if (this.SerializeInvariantstring)
            {
                writer.WriteElementString("Value", Value.ConvertToInvariantString());
            }
            else
            {
                XmlSerializer valSerializer = new XmlSerializer(typeof (T));
                valSerializer.Serialize(writer, Value);
            }
        }

        /// <summary>
        /// Only Color and Point3D use the string form, read and written through the
        /// invariant-string conversions.
        /// </summary>
        private bool SerializeInvariantstring
        {
            get
            {
                var t = typeof (T);
                return t.IsType<Color>() ||
                       t.IsType<Point3D>();
            }
        }

        #endregion
    }

    /// <summary>
    /// Abstract class for fields of a custom object.
    /// </summary>
    public abstract class CustomObjectField
    {
        private string name;
        private object value;

        /// <summary>
        /// Name of the field
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public abstract string DisplayValue { get; }

        /// <summary>
        /// Subclasses decide how the value is written to XML, so the base property is kept out of
        /// default serialization.
        /// </summary>
        [XmlIgnore]
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public abstract bool Validate(ICustomObject customObject, CustomObjectField other);
    }
}
