/*
 * Fills a combo input with the display strings of each member of an enum, in the order
 * Enum.GetValues returns them. It then translates between the selected index and the enum member
 * by indexing that same sequence. The factory constructs the input, which registers itself with
 * the parent, and then initializes it.
 */
using System;
using System.Collections.Generic;

using OblaLio.UICommands;
using OblaLio.UserInterface;

using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// InputBase object for a dropdown menu of options based on an enum type
    /// </summary>
    internal class EnumComboInput<TEnum> : ComboInput where TEnum : struct
    {
        public static EnumComboInput<TEnum> Create(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection,
                                                   OptionTextDelegate labelTextDelegate, TypeConverter typeConverter,
                                                   IHasIsActive hasIsActive, int index, int indent = 0)
        {
            // The constructor already registers the input with the parent, so Initialize runs on
            // an input that is already registered.
            EnumComboInput<TEnum> input = new EnumComboInput<TEnum>(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate, typeConverter);
            input.Initialize();
            return input;
        }

        EnumComboInput(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, IHasIsActive hasIsActive, int index, int indent,
            OptionTextDelegate labelTextDelegate, TypeConverter typeConverter)
            : base(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate, ConvertToStrings(typeConverter))
        {
            parent.AddInput(this);
        }

        /// <summary>
        /// Builds one string per enum member. Because Value indexes Enum.GetValues in the same
        /// order, index i in the combo maps to member i.
        /// </summary>
        static IList<string> ConvertToStrings(TypeConverter typeConverter)
        {
            List<string> items = new List<string>();
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                items.Add(typeConverter.ConvertToString(value));
            }
            return items;
        }


        /// <summary>
        /// Return the currently selected value
        /// </summary>
        public TEnum Value
        {
            get
            {
                int index = SelectedIndex;
                // With no selection, the default TEnum is returned, which is the member with
                // numeric value zero even when that member is not the one shown.
                if (index == -1) return default(TEnum);
                Array values = Enum.GetValues(typeof(TEnum));
                // Guards against more items than enum members; an out-of-range index is also
                // treated as the default value.
                if (index >= values.Length) return default(TEnum);

                return (TEnum)values.GetValue(index);
            }

            set
            {
                // A value that is not a defined member gives -1 and leaves the selection
                // unchanged.
                int index = Array.IndexOf(Enum.GetValues(typeof(TEnum)), value);
                if (index == -1) return;
                SelectedIndex = index;
            }
        }
    }
}
