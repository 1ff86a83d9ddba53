/*
 * Static helpers for WinForms controls: a cursor hit test, a recursive search over child controls,
 * an ancestor type check, and two methods that snapshot an object's properties and later compare
 * the object against that snapshot. BackupProperties and EqualProperties walk the same list from
 * WalkProperties, which leaves out properties marked as serialized by content. A dictionary from
 * the first therefore holds the keys the second looks up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

namespace OblaLio
{
    ///<summary>
    /// Helper methods for WinForms controls.
    ///</summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "None")]
    public static class ControlHelper
    {
        public static bool ContainsCursor(Control control)
        {
            Argument.IsNotNull("control", control);
            // Bounds is in the parent's client coordinates, so the screen cursor position is
            // mapped into the parent first; the control must have a parent.
            return control.Bounds.Contains(control.Parent.PointToClient(Cursor.Position));
        }

        public static IEnumerable<Control> FilterChildControls(Control parent, Predicate<Control> test)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("test", test);
            // Pre-order and depth first: each child is yielded before its own descendants, and a
            // child's descendants are searched even when the child fails the test. Because this is
            // an iterator, the argument checks run only when enumeration starts.
            foreach (Control childControl in parent.Controls)
            {
                if (test(childControl))
                {
                    yield return childControl;
                }
                foreach (Control control in FilterChildControls(childControl, test))
                {
                    yield return control;
                }
            }
        }

        private static IEnumerable<PropertyDescriptor> WalkProperties(object obj)
        {
            if (obj != null)
            {
                TypeDescriptor.GetProperties(obj);
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(obj))
                {
                    if (!descriptor.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content))
                    {
                        yield return descriptor;
                    }
                }
            }
        }

        public static IDictionary<string, object> BackupProperties(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            foreach (PropertyDescriptor descriptor in WalkProperties(obj))
            {
                // A property whose read throws TargetInvocationException is skipped and leaves no
                // entry in the snapshot.
                try
                {
                    object value = descriptor.GetValue(obj);
                    dictionary.Add(descriptor.Name, value);
                }
                catch (TargetInvocationException)
                {
                }
            }
            return dictionary;
        }

        private static string SafeToString(object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            return obj.ToString();
        }

        public static bool EqualProperties(object obj, IDictionary<string, object> backupProperties)
        {
            if (obj == null)
            {
                return false;
            }
            if (backupProperties == null)
            {
                return false;
            }
            // Despite the method name, the result is true when a difference is found and false
            // when every compared property matches.
            bool changed = false;
            foreach (PropertyDescriptor descriptor in WalkProperties(obj))
            {
                try
                {
                    object value = descriptor.GetValue(obj);
                    object backupValue;
                    if (backupProperties.TryGetValue(descriptor.Name, out backupValue))
                    {
                        // Reference equality is checked first, then Equals on the backup value, so
                        // two separately boxed 5s count as unchanged.
                        if ((backupValue != value) && (backupValue != null) && !backupValue.Equals(value))
                        {
                            changed = true;
                        }
                    }
                    else
                    {
                        // A property missing from the snapshot, for example one whose read threw
                        // during backup, counts as a change.
                        changed = true;
                    }
                }
                catch (TargetInvocationException)
                {
                }
            }
            return changed;
        }

        public static bool HasParent<TControl>(Control control)
            where TControl : Control
        {
            // Walks up the parent chain and stops at the first ancestor of type TControl or at the
            // top; the control itself is not tested.
            while (control.Parent != null)
            {
                if (control.Parent is TControl)
                {
                    return true;
                }
                control = control.Parent;
            }
            return false;
        }
    }
}
