/*
 * Converts TriBool values to and from strings, bools and TriBoolValue, and describes how to
 * rebuild them through an InstanceDescriptor. It also offers a fixed list of standard values,
 * Default, Yes and No, for property-grid style editors.
 */
using System;
using System.ComponentModel;
namespace ZaltaVex.Licensing.v4
{
	internal sealed class TriBoolConverter : TypeConverter
	{
		public TriBoolConverter() {}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string) || sourceType == typeof(bool) || sourceType == typeof(TriBoolValue))
				return true;
			return base.CanConvertFrom (context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string) || destinationType == typeof(bool) || destinationType == typeof(TriBoolValue) || destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			string strval = value as string;
			if (strval != null)
				return new TriBool((TriBoolValue)System.Enum.Parse(typeof(TriBoolValue), strval, true));
			if (value is bool)
				return new TriBool((bool)value);
			if (value is TriBoolValue)
				return new TriBool((TriBoolValue)value);
			return base.ConvertFrom (context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");
			if (destinationType == typeof(string))
			{
				// Only the string target accepts a null value; the other targets cast value to
				// TriBool directly.
				if (value == null)
					return null;
				TriBool tbool = (TriBool)value;
				return tbool.ToString(null, culture);
			}
			else if (destinationType == typeof(bool))
				return (bool)((TriBool)value);
			else if (destinationType == typeof(TriBoolValue))
				return ((TriBool)value).Value;
			else if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				TriBool tbool = (TriBool)value;
				// The descriptor points at the TriBool(TriBoolValue) constructor with the current
				// Value, so serialized code can rebuild an equal instance.
				object[] args = new object[] { tbool.Value };
				System.Type[] argTypes = new System.Type[] { typeof(TriBoolValue) };
				System.Reflection.ConstructorInfo ci = typeof(TriBool).GetConstructor(argTypes);
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, args);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive, so editors offer only the three values below and no free text.
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new TriBool[] { new TriBool(TriBoolValue.Default), new TriBool(TriBoolValue.Yes), new TriBool(TriBoolValue.No) });
		}
	}
}
