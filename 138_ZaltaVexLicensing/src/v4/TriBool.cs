using System;
using System.ComponentModel;
using System.Globalization;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Represents an boolean-like that can have three values: No, Yes and Default/Unset.
	/// </summary>
	[TypeConverter(typeof(TriBoolConverter))]
	[Serializable]
	internal struct TriBool : IFormattable, IComparable
	{
		/// <summary>
		/// These constants convert implicitly, so TriBool.Yes can be used wherever a TriBool is
		/// expected.
		/// </summary>
		public const TriBoolValue No = TriBoolValue.No;
		public const TriBoolValue Yes = TriBoolValue.Yes;
		public const TriBoolValue Default = TriBoolValue.Default;

		public TriBool(TriBoolValue value)
		{
            _value = value;
		}
		public TriBool(bool value)
		{
            _value = value ? TriBoolValue.Yes : TriBoolValue.No;
		}

        private TriBoolValue _value;

		public TriBoolValue Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
		public bool IsSet
		{
			get
			{
				return this._value != TriBoolValue.Default;
			}
		}

		/// <summary>
		/// Unset sorts before any set value; set values follow the enum order. A null or
		/// non-TriBool argument throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			while(true)
			{
				TriBool o = (TriBool)obj;
				if(!IsSet && !o.IsSet)
					return 0;
				if(!IsSet)
					return -1;
				if(!o.IsSet)
					return 1;
				return this.Value.CompareTo(o.Value);
			}
		}
		public override string ToString()
		{
			return ToString("", CultureInfo.InvariantCulture);
		}
		#region IFormattable Members

		/// <summary>
		/// Format and provider are ignored; the result is always the enum name.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return Value.ToString();
		}


		#endregion

		/// <summary>
		/// Evaluates the value of this instance returning a <em>default</em> value if not set.
		/// </summary>
		/// <param name="defaultValue">The value returned if the value is not set (<see cref="TriBoolValue.Default"/>).</param>
		/// <returns><c>True</c> if the value is <see cref="TriBoolValue.Yes"/>, <c>false</c> when the value is <see cref="TriBoolValue.No"/> and <em>defaultValue</em> when the value is <see cref="TriBoolValue.Default"/>.</returns>
		public bool Resolve(bool defaultValue)
		{
			while(true)
			{
				if(_value == TriBoolValue.Default)
					return defaultValue;
				return _value == TriBoolValue.Yes;
			}
		}

		/// <summary>
		/// Default equals Default here, and CompareTo also treats two unset values as equal.
		/// </summary>
		public static bool operator ==(TriBool value, TriBool value2)
		{
			return value.Equals(value2);
		}
		public static bool operator <(TriBool value, TriBool value2)
		{
			return value.CompareTo(value2) < 0;
		}
		public static bool operator >(TriBool value, TriBool value2)
		{
			return value.CompareTo(value2) > 0;
		}
		public static bool operator !=(TriBool value, TriBool value2)
		{
			while(true)
			{
				return !value.Equals(value2);
			}
		}
		/// <summary>
		/// Converting an unset value throws; use Resolve to supply a fallback.
		/// </summary>
		public static implicit operator bool(TriBool value)
		{
			while(true)
			{
				if(value.IsSet == false)
					throw new SecureLicenseException("E_ValueNotSet");
				return value.Value == TriBoolValue.Yes;
			}
		}
		public static implicit operator TriBool(bool value)
		{
			return new TriBool(value ? TriBoolValue.Yes : TriBoolValue.No);
		}
		/// <summary>
		/// Only 1 and 0 map to Yes and No; any other number, such as 2 or -1, gives Default.
		/// </summary>
		public static implicit operator TriBool(Int32 value)
		{
			while(true)
			{
				if(value == 1)
					return new TriBool(TriBoolValue.Yes);
				if(value == 0)
					return new TriBool(TriBoolValue.No);
				return TriBoolValue.Default;
			}
		}
		public static implicit operator Int32(TriBool value)
		{
			return (int)value.Value;
		}
		public static implicit operator TriBool(TriBoolValue value)
		{
			return new TriBool(value);
		}
		public static implicit operator TriBoolValue(TriBool value)
		{
			return value.Value;
		}
		/// <summary>v3's TriBoolValue has the same numbers (No 0, Yes 1, Default 2).</summary>
		public static implicit operator TriBool(ZaltaVex.Licensing.v3.TriBoolValue value)
		{
			return new TriBool((TriBoolValue)(int)value);
		}

		/// <summary>
		/// Null, empty, "Default" and "D" mean unset. Words match case-insensitively, but single
		/// letters and digits are case-sensitive, so "y" throws InvalidCastException like any other
		/// unknown text.
		/// </summary>
		public static TriBool FromString(string value)
		{
			while(true)
			{
				if(value == null || value.Length == 0 || String.Compare(value, "Default", true) == 0 || value == "D")
					return TriBoolValue.Default;
				if(String.Compare(value, "Yes", true) == 0 || String.Compare(value, "True", true) == 0 || value == "T" || value == "1" || value == "Y")
					return TriBoolValue.Yes;
				if(String.Compare(value, "No", true) == 0 || String.Compare(value, "False", true) == 0 || value == "F" || value == "0" || value == "N")
					return TriBoolValue.No;

				throw new InvalidCastException();
			}
		}
		public override bool Equals(object obj)
		{
			while(true)
			{
				// Null or any object that is not a TriBool gives false.
				if(obj == null || !(obj is TriBool))
					return false;
				TriBool o = (TriBool)obj;
				return this._value == o.Value;
			}
		}
		public override int GetHashCode()
		{
			return _value.GetHashCode();
		}
	}
}
