using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using OblaLio.Scripting;
using System.Security.Cryptography;

namespace OblaLio
{
    /// <summary>
    /// Represents data for an ImportSource that is imported from a file.
    /// </summary>
    public struct ImportData
    {
        /// <summary>
        /// Gets the file path. This is empty if the import source is a plugin.
        /// </summary>
        public readonly string Path;
        /// <summary>
        /// Gets the component name. This can be empty if the import sources is not a component in an assembly.
        /// </summary>
        public readonly string ComponentName;
        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        public readonly DateTime Timestamp;

        /// <summary>
        /// Gets an empty import data object.
        /// </summary>
        public static readonly ImportData Empty = default( ImportData );

        /// <summary>
        /// Gets whether the object is the empty sentinel object.
        /// </summary>
        [SuppressMessage( "OblaLio.Api.V22.General", "MultiFxCop.Lexical.PropertyNameShouldBeCamelCase:PropertyNameShouldBeCamelCase" )]
        public bool IsEmpty
        {
            // Emptiness depends only on Path being null or empty, so default(ImportData) is empty
            // whatever ComponentName holds, and a path-less plugin source also reports as empty.
            get { return string.IsNullOrEmpty( Path ); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="componentName">The component name for the import source.</param>
        /// <param name="timestamp">The timestamp.</param>
        internal ImportData( string path, string componentName, DateTime timestamp )
        {
            // The internal constructor stores the timestamp as given, with no path check and no
            // file access, so it can rebuild data whose file no longer exists.
            Path = path;
            ComponentName = componentName;
            Timestamp = timestamp;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="componentName">The component name for the import source.</param>
        public ImportData( string path, string componentName )
        {
            // The path is validated before anything else is assigned, so an invalid path throws
            // without reading the file system.
            PathArgument.IsValid( "path", path );
            Path = path;
            ComponentName = componentName;
            // The timestamp is read from disk at construction time, so it records the file's write
            // time as it was at that moment.
            Timestamp = GetTimestamp( path );
        }

        /// <summary>
        /// Gets the timestamp for the file at the given path.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <returns>The DateTime in UTC.</returns>
        public static DateTime GetTimestamp( string path )
        {
            PathArgument.IsValid( "path", path );
            // The last write time is read directly in UTC, so values compare consistently across
            // time zones and daylight saving changes.
            return File.GetLastWriteTimeUtc( path );
        }
    }
}
