using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Unity;

// ================================================================================
// The enum "type converter"
// so we can drop it into the UI
// ================================================================================
namespace OblaLio
{
	/// <summary>
	/// Converts an extensible enum to and from text by calling the enum type's own static
	/// SerializeObject(object) and DeserializeObject(string) methods, found by reflection.
	/// </summary>
	class ExtensibleEnumConverter : EnumConverter
	{
		private delegate object Deserialize(string str);
		private delegate string Serialize(object obj);

		private Serialize serialize;
		private Deserialize deserialize;

		/// <summary>
		/// Looks up a public or non-public static method on the enum type that takes exactly one
		/// Arg parameter. If no such method exists, mi is null and CreateDelegate throws.
		/// </summary>
		private T CreateSerializationDelegate<T,Arg>(string name)
			where T : class
		{
			MethodInfo mi = EnumType.GetMethod( name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
				null, new Type[] { typeof(Arg) }, null );
			return Delegate.CreateDelegate( typeof(T), mi ) as T;
		}

		private Serialize SerializeMethod
		{
			get
			{
				// The delegate is built on first use and then cached, so the reflection lookup
				// runs at most once per converter instance.
				if ( serialize == null )
					serialize = CreateSerializationDelegate<Serialize,object>( "SerializeObject" );
				return serialize;
			}
		}

		private Deserialize DeserializeMethod
		{
			get
			{
				if ( deserialize == null )
					deserialize = CreateSerializationDelegate<Deserialize,string>( "DeserializeObject" );
				return deserialize;
			}
		}

		public ExtensibleEnumConverter( Type type ) : base( type ) {}
		
		/// <summary>
		/// Any string source is accepted, because DeserializeMethod turns the text into a value.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType)
		{
			// we can convert from string if we can serialize from it
			// otherwise have the base converter decide
			if ( TypeHelper.IsString( sourceType ) )
				return true;
			return base.CanConvertFrom(context,sourceType);
		}

		/// <summary>
		/// Strings go to the enum's own DeserializeObject; any other source type is left to
		/// EnumConverter.
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			// remember to deserialize it if that's what this guy wants
			if ( value is string valueStr )
				return DeserializeMethod( valueStr );

			return base.ConvertFrom( context, culture, value );
		}

		/// <summary>
		/// A value that is already a string passes through unchanged. An instance of the enum type
		/// is written with SerializeObject. Everything else falls back to EnumConverter.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			// the normal string rep must come at first, because we can only serialize strings. if our normal
			// name is a string we are all set.
			if ( TypeHelper.IsString( destinationType ) )
			{
				// the normal case is if we are a string serializaion operation
				if ( value is string )
					return value;
				// otherwise if we are still enum, we are a legacy serialization operation
				if ( EnumType.IsInstanceOfType(value) )
					return SerializeMethod( value );
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
