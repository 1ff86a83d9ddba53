/*
 * Declares an attached dependency property that lets any DependencyObject carry a SecureString,
 * with the static Get/Set pair WPF expects. No property metadata is given, so the default is null
 * and changes trigger no callback.
 */
using System.Security;
using System.Windows;

namespace IxdaNo.Views
{
    public static class PasswordBoxAttachedProperties
    {
        public static readonly DependencyProperty EncryptedPasswordProperty =
            DependencyProperty.RegisterAttached("EncryptedPassword",
                typeof(SecureString),
                typeof(PasswordBoxAttachedProperties));

        public static SecureString GetEncryptedPassword(DependencyObject obj)
        {
            // Returns null when nothing was set.
            return (SecureString)obj.GetValue(EncryptedPasswordProperty);
        }

        public static void SetEncryptedPassword(DependencyObject obj, SecureString value)
        {
            obj.SetValue(EncryptedPasswordProperty, value);
        }
    }
}
