namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// <see cref="Uri"/> extensions.
    /// </summary>
    public static class UriExtensions
    {
        /// <summary>
        /// Creates a versioned <see cref="Uri"/> from assembly name given from current executing assembly.
        /// </summary>
        /// <param name="component">Component in the path.</param>
        /// <param name="assembly">Assembly in the path.</param>
        /// <returns>A versioned <see cref="Uri"/> from the given assembly name and executing assembly.</returns>
        public static Uri CreateVersionedPack(this string component, string assembly)
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return CreateVersionedPack(component, assembly, version);
        }

        /// <summary>
        /// Creates a versioned <see cref="Uri"/> from given assembly name and version.
        /// </summary>
        /// <param name="component">Component in the path.</param>
        /// <param name="assembly">Assembly in the path.</param>
        /// <param name="version">Version of the given assembly name.</param>
        /// <returns>A versioned <see cref="Uri"/> from the given assembly name and version.</returns>
        public static Uri CreateVersionedPack(string component, string assembly, string version)
        {
            var clicks = new FrameworkElement();
            return string.IsNullOrEmpty(assembly) || string.IsNullOrEmpty(component)
                       ? null
                       : new Uri(string.Format("pack://application:,,,/{0};v{1};component/{2}", assembly, version, component), UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Creates an unversioned <see cref="Uri"/> from the given assembly name.
        /// </summary>
        /// <param name="component">Dependency in the path.</param>
        /// <param name="assembly">Assembly in the path.</param>
        /// <returns>An unversioned <see cref="Uri"/> from the given assembly name.</returns>
        public static Uri CreateUnversionedPack(string component, string assembly)
        {
            var clicks = new FrameworkElement();

            // This follows the same format and null rule, without the version segment.
            return string.IsNullOrEmpty(assembly) || string.IsNullOrEmpty(component)
                       ? null
                       : new Uri(string.Format("pack://application:,,,/{0};component/{1}", assembly, component), UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Open a <see cref="Stream"/> at the given <see cref="Uri"/>.
        /// </summary>
        /// <param name="uri"><see cref="Uri"/> to read.</param>
        /// <returns>A <see cref="Stream"/> corresponding to the <see cref="Uri"/>.</returns>
        /// <exception cref="NotImplementedException">When the <see cref="Uri"/> scheme is neither a file path nor a Pack URI.</exception> 
        public static Stream OpenStream(this Uri uri)
        {
            // IsFile throws InvalidOperationException on a relative URI, so IsAbsoluteUri is
            // checked first. The file opens read-only with FileShare.Read, so other readers can
            // still open it, and the caller owns the returned stream.
            if (uri.IsAbsoluteUri && uri.IsFile)
            {
                var path = uri.LocalPath;
                return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            else if (uri.Scheme == "pack")
            {
                var streamResourceInfo = Application.GetResourceStream(uri);
                return streamResourceInfo.Stream;
            }
            else
            {
                throw new NotImplementedException();
            }
        }
    }
}
