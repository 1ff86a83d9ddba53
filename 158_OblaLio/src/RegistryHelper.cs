using System;
using System.IO;
using Microsoft.Win32;

namespace OblaLio
{
	/// <summary>
	/// Helpers for registry access
	/// </summary>
	public static class RegistryHelper
	{
		/// <summary>
		/// This opens a path from the registry, handling 3 distinct cases
		/// - normal local path (C:\program files), gets returned in the normal way
		/// - UNC path (\\server\path) is returned as is - those are stored as URLs
		/// - environment variable path (%userdata%\path) is expanded
		/// </summary>
		/// <param name="key"></param>
		/// <param name="valueName"></param>
		/// <returns></returns>
		public static string ExpandPath( RegistryKey key, string valueName )
		{
			// Returns null when the value is missing or is not a string.
			string path = key.GetValue( valueName ) as string;
			if ( path == null )
				return null;

			// remove quotes, no matter where they are (this will also strip off anything afterwards)
			path = path.Trim( new [] { '"' } );

			// this will cover either a url or a local path
			try
			{
				// Only absolute paths or URIs parse. Relative or unparseable text returns null,
				// not the raw string.
				Uri uri = new Uri( path );
				path = uri.LocalPath;
			}
			catch ( UriFormatException )
			{
				// we may either be a path, or a path with spaces and no quotes
				// my experience is that Path.IsPathRooted can't handle this, so try something else
				// it can also be a relative path: oblalio.exe\path
				return null;
			}

			// Plain String values are expanded here. ExpandString values are returned as is, since
			// the registry already expands them on read. Any other value kind yields null.
			switch ( key.GetValueKind( valueName ) )
			{
				case RegistryValueKind.String:
					return Environment.ExpandEnvironmentVariables( path );
				case RegistryValueKind.ExpandString:
					return path;
				default:
					return null;
			}
		}

		/// <summary>
		/// The network shares on this machine may have changed since
		/// the registry value was set. Therefore, we need to check for
		/// this. 
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string UNCPath( string path )
		{
			try
			{
				using(var key = Registry.CurrentUser.OpenSubKey(@"Network\" + path[ 0 ])) // NOTRANS
				{
					if (key != null)
						path = key.GetValue( @"RemotePath" ).ToString() + path.Remove( 0, 2 );
				}
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( "Error getting UNC Path: " + ex.Message );
			}
			return path;
		}

		/// <summary>
		/// Values are stored as QWord under HKCU. Errors are only traced.
		/// </summary>
		public static void SetValue( string keyPath, string valueName, long value )
		{
			try
			{
				RegistryKey writeKey = Registry.CurrentUser.CreateSubKey( keyPath );
				writeKey.SetValue( valueName, value, RegistryValueKind.QWord );
				writeKey.Close();
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( "Error setting binary registry value: " + ex.Message );
			}
		} 

		/// <summary>
		/// The cast throws when the value is missing or is not a QWord; that is caught and reported
		/// as failure.
		/// </summary>
		public static bool TryGetValue( string keyPath, string valueName, out long value )
		{
			try
			{
				using( var key = Registry.CurrentUser.OpenSubKey( keyPath ) )
				if( key != null )
				{
					value = (long) key.GetValue( valueName );
					return true;
				}
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( "Error getting registry value " + keyPath + ": " + ex.Message );
			}
			return TryGetHelper.Failed( out value );
		}

		public static bool TryGetValue( string keyPath, string valueName, out string value )
		{
			try
			{
				using( var key = Registry.CurrentUser.OpenSubKey( keyPath ) )
				if( key != null )
				{
					// A missing value gives null and returns false. A non-string value makes the
					// cast throw, which is caught and reported as failure.
					value = (string) key.GetValue( valueName );
					return ( value != null );
				}
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( "Error getting registry value " + keyPath + ": " + ex.Message );
			}
			return TryGetHelper.Failed( out value );
		}

		public static void DeleteKey( string keyPath )
		{
			try
			{
				// false means a missing key is not an error. A key that still has subkeys throws,
				// and this is only traced.
				Registry.CurrentUser.DeleteSubKey( keyPath, false );
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( "Error deleting registry key: " + ex.Message );
			}
		}
	}
}
