/*
 * Holds a caller-supplied name for a drawing view and returns it as the display text. Create and
 * the Name setter both pass the name through the same two Argument checks before storing it.
 */
using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Tells a Drawing View to use a custom display name.
    /// </summary>
    [Serializable]
    public class CustomDisplayName : DrawingViewDisplayName
    {
        string name;

        /// <summary>
        /// The internal constructor stores the name unchecked, so internal callers that skip Create
        /// must supply a name that already meets those checks.
        /// </summary>
        internal CustomDisplayName(DrawingView view, String name)
            : base(view)
        {
            this.name = name;
        }

        public static CustomDisplayName Create(DrawingView view, String name)
        {
            Argument.ObjectIsNotNull("view", view);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            return new CustomDisplayName(view, name);
        }

        /// <summary>
        /// Repeating the checks from Create means a name changed after creation follows the same
        /// rules.
        /// </summary>
        public String Name {get{return name;} set
            {
                Argument.StringIsNotEmpty("value", value);
                Argument.StringIsNotTrimmable("value", value);
                name = value;
            }}

        /// <summary>
        /// Gets the custom name.
        /// </summary>
        public override string Text
        {
            get
            {
                // The view is not consulted; only the stored name is returned.
                return name;
            }
        }
    }
}
