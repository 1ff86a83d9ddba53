using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Defines the interface used to create a custom property.
    /// </summary>
    public interface ICustomProperty
    {
        /// <summary>
        /// Category of the property.
        /// </summary>
        /// <remarks>This value can be a new category, or one of the standard OblaLio categories
        /// like "General".</remarks>
        string Category { get; }

        /// <summary>
        /// Name of a property.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// True if the property cannot be edited.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// List of valid explicit values.
        /// </summary>
        /// <remarks>Properties can be edited even if a list of values is supplied. If you wish to prevent
        /// editing, set <see cref="ICustomProperty.IsReadOnly"/> property to true.</remarks>
        ICollection<string> ValidValues { get; }

        /// <summary>
        /// Retrieve property value this object.
        /// </summary>
        /// <param name="obj">The object to get a property for.</param>
        /// <returns>The property value.</returns>
        string? GetValue(IEvaluation obj);

        /// <summary>
        /// Set the property value on this object.
        /// </summary>
        /// <param name="obj">The object to set a value for.</param>
        /// <param name="value">The property value.</param>
        bool SetValue(IEvaluation obj, string value);

        /// <summary>
        /// True if the property has an editor control available.
        /// </summary>
        bool HasEditor { get; }

        /// <summary>
        /// Gets a user control to act as an editor of the property.
        /// </summary>
        /// <param name="context">The context in which the editor is shown.</param>
        /// <returns>The editor.</returns>
        /// <remarks>The user control that holds your custom editor window is automatically sized
        /// to the space available below the editor.</remarks>
        Control GetEditorControl(ICustomPropertyEditorContext context);
    }
}
