/*
 * Shows the members of an enum as display strings produced by the given TypeConverter. The base
 * class stores only those strings, and EnumValue converts between them and TEnum with the same
 * converter. The first member returned by Enum.GetValues is selected at construction.
 */
using System;
using OblaLio.Journal;
using System.ComponentModel;
using OblaLio.UserInterface;
using RalvoLio.ViewModels.Options;

namespace OblaLio.ViewModels.Options
{
	internal class ToolOptionsEnumComboBoxViewModel<TEnum> : ToolOptionsComboBoxViewModel<string>,
        IToolOptionsEnumComboBoxViewModel<TEnum>, IEnumComboOption<TEnum> where TEnum : struct
	{
		private readonly TypeConverter typeConverter;

		public ToolOptionsEnumComboBoxViewModel(string label, TypeConverter typeConverter, string journalActionName, IHasIsActive hasIsActive)
			: base(label, journalActionName, hasIsActive)
		{
			this.typeConverter = typeConverter;
			var values = new System.Collections.Generic.List<string>();
			foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
			{
				values.Add(typeConverter.ConvertToString(value));
			}
			Initialize(values);
		}

		public TEnum EnumValue
		{
			get
			{
				return (TEnum)typeConverter.ConvertFromString(Value);
			}
			set
			{
				// Goes through the Value setter, so ValueChanged fires.
				Value = typeConverter.ConvertToString(value);
			}
		}

        public void SetEnumValue(TEnum value)
		{
			// Unlike the EnumValue setter, this changes the selection without raising
			// ValueChanged.
			this.SetValue(typeConverter.ConvertToString(value));
		}

		protected override string ConvertString(String value)
		{
			return value;
		}
	}
}
