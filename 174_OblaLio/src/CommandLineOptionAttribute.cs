/*
 * Marks a property as a command-line option and carries its primary and optional secondary name,
 * description, OptionType and, depending on the constructor, a default value. Constructors that
 * take a defaultValue set DefaultValueSet, so an explicit null default is distinguishable from no
 * default. The secondary-name overloads chain to those and then add the second name. All state is
 * read-only after construction.
 */
using System;

namespace OblaLio
{
    /// <summary>
    /// AllowMultiple = false keeps a single instance per property, which lets
    /// Attribute.GetCustomAttribute return one without an ambiguous-match exception.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CommandLineOptionAttribute : Attribute
    {
        private readonly OptionType type;
        private readonly string optionName;
        private readonly string secondaryOptionName;
        private readonly string description;
        private readonly bool defaultValueSet;
        private readonly object defaultValue;

        public CommandLineOptionAttribute(string optionName, string description, OptionType type, object defaultValue)
        {
            this.optionName = optionName;
            this.description = description;
            this.defaultValue = defaultValue;
            this.type = type;
            this.defaultValueSet = true;
        }

        /// <summary>
        /// Leaves defaultValue and secondaryOptionName null and DefaultValueSet false.
        /// </summary>
        public CommandLineOptionAttribute(string optionName, string description, OptionType type)
        {
            this.optionName = optionName;
            this.description = description;
            this.type = type;
            this.defaultValueSet = false;
        }

        /// <summary>
        /// The chained constructor runs first, then the secondary name is assigned.
        /// </summary>
        public CommandLineOptionAttribute(string optionName, string secondaryOptionName, string description, OptionType type) 
            : this(optionName, description, type)
        {
            this.secondaryOptionName = secondaryOptionName;
        }

        public CommandLineOptionAttribute(string optionName, string secondaryOptionName, string description, OptionType type, object defaultValue) 
            : this(optionName, description, type, defaultValue)
        {
            this.secondaryOptionName = secondaryOptionName;
        }


        public string OptionName
        {
            get { return optionName; }
        }

        public string SecondaryOptionName
        {
            get { return secondaryOptionName; }
        }

        public string Description
        {
            get { return description; }
        }

        public OptionType Type
        {
            get { return type; }
        }

        public object DefaultValue
        {
            get { return defaultValue; }
        }

        public bool DefaultValueSet
        {
            get { return defaultValueSet; }
        }
    }
}
