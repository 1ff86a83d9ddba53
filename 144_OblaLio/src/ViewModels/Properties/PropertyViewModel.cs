/*
 * Typed property row that reads and writes its value through the PropertyData getter and setter
 * delegates.
 */
using System;

namespace OblaLio.ViewModels.Properties
{
    class PropertyViewModel<T> : PropertyBaseViewModel, RalvoLio.ViewModels.Properties.IValuePropertyViewModel<T>
    {
        public PropertyViewModel(PropertySource category, PropertyData data) : base(category, data)
        {
        }

        /// <summary>
        /// When T is string, the getter's result is turned into text, with null becoming empty;
        /// this is how double entries are shown. For other T the result is cast straight to T. With
        /// no getter the default of T is returned. A set with no setter delegate is ignored and
        /// raises no notification.
        /// </summary>
        public virtual T Value
        {
            get
            {
                if (data.GetterDelegate != null)
                {
                    if (typeof(T) == typeof(string))
                    {
                        var obj = data.GetterDelegate();
                        if (obj == null)
                        {
                            return (T)(object)string.Empty;
                        }
                        return (T)(object)obj.ToString();
                    }

                    return (T)(object)data.GetterDelegate();
                }

                return default(T);
            }

            set
            {
                if (data.SetterDelegate != null)
                {
                    data.SetterDelegate(value);
                    Notify("Value");
                }
            }
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(bool))
            {
                return System.Convert.ToBoolean(value);
            }
            else if (type == typeof(string))
            {
                return System.Convert.ToString(value);
            }
            throw new NotImplementedException("can't handle this type");
        }
    }
}
