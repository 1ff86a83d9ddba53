using OblaLio.Geometry;
using System.Collections.Generic;
using System.Windows;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Simple property display provide getter and a simple settor.  It mainly used for
    /// displaying simple string, interger for display.
    /// </summary>
    public abstract class SimplePropertyDisplay : PropertyDisplay, IHasPropertyGetter, IHasPropertySetter
    {
        /// <summary>
        /// Getter plus setter; a non-null AllowableValues lets the host offer a drop-down.
        /// </summary>
        protected SimplePropertyDisplay(string category, string name)
            : base(category, name)
        { }


        /// <summary>
        /// A function to retrieve CustomProperty value.
        /// </summary>
        /// <param name="obj">An IDocObject.</param>
        /// <returns>The value.</returns>
        public abstract string GetValue(IDocObject obj);

        /// <summary>
        /// A function to set property value for IDocobject.
        /// </summary>
        /// <param name="obj">An IDocObject.</param>
        /// <param name="value">A string value.</param>
        /// <returns>true for a succesful setting.</returns>
        public abstract bool SetValue(IDocObject obj, string value);

        /// <summary>
        /// Allowable value for the drop down.
        /// </summary>
        public virtual ICollection<string> AllowableValues { get { return null; } }

    }
}
