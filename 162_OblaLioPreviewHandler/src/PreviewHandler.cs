/*
 * Implements the shell preview handler interfaces on top of a BrasaLia.Scene that it owns, and
 * writes the registry entries that tie extensions to handler classes. The host hands over a file
 * path (Initialize), a parent window and bounds (SetWindow/SetRect), and a site. DoPreview then,
 * through scene.Invoke, reparents the scene into that window, sizes it and loads the file, and
 * Unload unloads it. Register and Unregister run for each subclass during COM registration and
 * read its PreviewHandlerAttribute.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OblaLioPreviewHandler
{
	#region COM Types

	/// <summary>
	/// Win32 color with red in the lowest byte, then green, then blue; 0x00336699 gives R=0x99,
	/// G=0x66, B=0x33, and the top byte is ignored.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	struct COLORREF
	{
		public uint Value;

		#region Public Properties

		public Color Color
		{
			get
			{
				return Color.FromArgb(
					(int)((Value & 0x000000ff) >> 0),
					(int)((Value & 0x0000ff00) >> 8),
					(int)((Value & 0x00ff0000) >> 16));
			}
		}

		#endregion
	}

	/// <summary>
	/// Win32 rectangle given as edges; left 10, top 20, right 110, bottom 70 becomes a Rectangle of
	/// width 100 and height 50.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	struct RECT
	{
		public readonly int left;
		public readonly int top;
		public readonly int right;
		public readonly int bottom;

		#region Public Properties

		public Rectangle Rectangle
		{
			get
			{
				return Rectangle.FromLTRB(left, top, right, bottom);
			}
		}

		#endregion
	}

    #endregion

    #region Preview Handler Attribute

    /// <summary>
    /// Read by Register and Unregister; Extension may list several extensions separated by ';', and
    /// AppId is used as an AppID registry subkey name.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
    public sealed class PreviewHandlerAttribute : Attribute
    {
        public readonly string Name;
        public readonly string Extension;
        public readonly string AppId;

        public PreviewHandlerAttribute( string name, string extension, string appId )
        {
            Name = name;
            Extension = extension;
            AppId = appId;
        }
    }

    #endregion

    #region Preview Handler Base

    public abstract class PreviewHandler : IPreviewHandler, IPreviewHandlerVisuals, IOleWindow, IObjectWithSite, IInitializeWithFile
	{
		#region Properties

		BrasaLia.Scene scene;
		IntPtr parentHandle;
		Rectangle winRec;
		/// <summary>
		/// Set by DoPreview and cleared by Unload; while false, bounds changes are only stored.
		/// </summary>
		private bool showPreview;
		object unkSite;
		/// <summary>
		/// The site as IPreviewHandlerFrame, or null when the site lacks that interface; unhandled
		/// keystrokes go to it.
		/// </summary>
		IPreviewHandlerFrame frame;
        uint mode;
		string path;

		#endregion

		#region Construction

		protected PreviewHandler()
		{
			System.Diagnostics.Trace.WriteLine("· +PreviewHandler");
			scene = new BrasaLia.Scene();
            IntPtr handle = scene.Handle; // force creation of the handle
            scene.BackColor = SystemColors.Window;
        }

		~PreviewHandler()
		{
			System.Diagnostics.Trace.WriteLine("· -PreviewHandler");
            if( scene != null )
            {
                // scene is cleared before Dispose, so a later pass through here finds null and
                // does nothing.
                BrasaLia.Scene s = scene;
                scene = null;
                s.Dispose();
            }
		}

        #endregion

		#region IInitializeWithFile Methods

		void IInitializeWithFile.Initialize( string path, uint mode )
		{
			// Only remembers the path; the file is not opened until OnPreview calls LoadFile.
			this.path = path;
            this.mode = mode;
        }

        #endregion

        #region Private Methods

        void UpdateWindowBounds()
        {
            // Before DoPreview the rectangle is only kept in winRec; OnPreview applies it when it
            // shows the scene.
            if( showPreview )
            {
                scene.Invoke( new MethodInvoker( delegate
                {
                    scene.Bounds = winRec;
                } ) );
            }
        }

        [DllImport( "user32.dll" )]
        private static extern IntPtr SetParent( IntPtr hWndChild, IntPtr hWndNewParent );

        #endregion

		#region IPreviewHandler Methods

		/// <summary>
		/// Records the host window that OnPreview makes the scene's parent, together with the
		/// bounds to fill.
		/// </summary>
		void IPreviewHandler.SetWindow( IntPtr hwnd, ref RECT rect )
		{
			parentHandle = hwnd;
			winRec = rect.Rectangle;
			UpdateWindowBounds();
		}

		void IPreviewHandler.SetRect( ref RECT rect )
		{
			winRec = rect.Rectangle;
			UpdateWindowBounds();
		}

		void IPreviewHandler.DoPreview()
		{
			// Set before the invoke, so later SetRect calls resize the scene directly.
			showPreview = true;
			scene.Invoke( new MethodInvoker( OnPreview ) );
		}

		private bool initialize = true;
		private void OnPreview()
		{
			try
			{
				// Perform lazy initialization. If it fails, the handler will try to
				// initialize again the next time DoPreview is called.
				if( initialize )
				{
					scene.Initialize();
                    initialize = false;
                }
                // Reparents the scene's window into the host window received in SetWindow, then
                // applies the stored bounds.
                SetParent( scene.Handle, parentHandle );
                scene.Bounds = winRec;

                scene.Visible = true;
				// Reset runs before every LoadFile, including repeated DoPreview calls.
				scene.Reset();
				scene.LoadFile( path );
            }
			catch ( Exception ex )
			{
                // Errors are traced and swallowed, so DoPreview returns normally even when loading
                // fails.
                System.Diagnostics.Trace.WriteLine( "· " + ex.Message );
			}
        }

		void IPreviewHandler.Unload()
		{
            // Cleared first, so bounds changes arriving after unload are only stored.
            showPreview = false;
            scene.Invoke( new MethodInvoker( OnUnload ) );
        }

        private void OnUnload()
        {
            scene.UnloadFile();
        }

		void IPreviewHandler.SetFocus()
		{
            scene.Invoke( new MethodInvoker( delegate
            {
                scene.Focus();
            } ) );
		}

        void IPreviewHandler.QueryFocus( out IntPtr phwnd )
        {
            IntPtr focus = IntPtr.Zero;
            scene.Invoke( new MethodInvoker(delegate
            {
                focus = GetFocus();
            }));
            phwnd = focus;
            // No focused window is reported to the caller as a Win32Exception built from the last
            // Win32 error.
            if ( phwnd == IntPtr.Zero )
            {
                throw new Win32Exception();
            }
        }

        [DllImport( "user32.dll", CharSet = CharSet.Auto )]
        private static extern IntPtr GetFocus();

		/// <summary>
		/// Offers the keystroke to the scene first and returns 0 when it is handled; otherwise the
		/// frame from SetSite decides, or 1 is returned when there is no frame.
		/// </summary>
		uint IPreviewHandler.TranslateAccelerator( ref MSG pmsg )
		{
			Message m = Message.Create( pmsg.hwnd, (int)pmsg.message, pmsg.wParam, pmsg.lParam );
			bool handled = false;
			scene.Invoke( new MethodInvoker( delegate
			{
				handled = scene.PreProcessMessage( ref m );
			} ) );
			if( handled )
				return 0;
			return frame != null ? frame.TranslateAccelerator( ref pmsg ) : 1; // S_FALSE
        }

        #endregion

        #region IPreviewHandlerVisuals

        void IPreviewHandlerVisuals.SetBackgroundColor( COLORREF color )
		{
			// Converted before the invoke, so the delegate captures only the managed Color.
			Color color2 = color.Color;
			scene.Invoke( new MethodInvoker( delegate
			{
				scene.BackColor = color2;
			} ) );
		}

		void IPreviewHandlerVisuals.SetTextColor( COLORREF color )
		{
			Color color2 = color.Color;
			scene.Invoke( new MethodInvoker( delegate
			{
				scene.ForeColor = color2;
			} ) );
		}

		void IPreviewHandlerVisuals.SetFont( ref LOGFONT plf )
		{
			// The font is built on the calling thread; only the assignment runs through Invoke.
			Font font = Font.FromLogFont( plf );
			scene.Invoke( new MethodInvoker( delegate
			{
				scene.Font = font;
			} ) );
		}

        #endregion

        #region IOleWindow Methods

        void IOleWindow.GetWindow( out IntPtr phwnd )
		{
			phwnd = scene.Handle;
        }

		void IOleWindow.ContextSensitiveHelp( bool fEnterMode )
		{
			throw new COMException( "Context sensitive help is not supported.", unchecked( (int)0x80004001 ) ); // E_NOTIMPL
        }

        #endregion

        #region IObjectWithSite

        void IObjectWithSite.SetSite( Object pUnkSite )
		{
			unkSite = pUnkSite;
			frame = unkSite as IPreviewHandlerFrame;
		}

		/// <summary>
		/// Returns the stored site whatever interface riid asks for.
		/// </summary>
		void IObjectWithSite.GetSite( ref Guid riid, out object ppvSite )
		{
			ppvSite = unkSite;
		}

		#endregion

		#region COM Registration

		/// <summary>
		/// Runs during COM registration for each registered type; acts only on PreviewHandler
		/// subclasses with exactly one PreviewHandlerAttribute and passes the class GUID in braced
		/// "B" form.
		/// </summary>
		[ComRegisterFunction]
		public static void Register( Type t )
		{
			if( t != null && t.IsSubclassOf( typeof(PreviewHandler) ) )
			{
				object[] attrs = t.GetCustomAttributes( typeof(PreviewHandlerAttribute), true );
				if( (attrs != null) && (attrs.Length == 1) )
				{
					PreviewHandlerAttribute att = attrs[0] as PreviewHandlerAttribute;
					RegisterPreviewHandler( att.Name, att.Extension, t.GUID.ToString("B"), att.AppId );
				}
            }
		}

		/// <summary>
		/// Mirrors Register with the same filters, removing what RegisterPreviewHandler wrote for
		/// the type.
		/// </summary>
		[ComUnregisterFunction]
		public static void Unregister( Type t )
		{
			if( t != null && t.IsSubclassOf( typeof(PreviewHandler) ) )
			{
				object[] attrs = t.GetCustomAttributes( typeof(PreviewHandlerAttribute), true );
				if( (attrs != null) && (attrs.Length == 1) )
				{
					PreviewHandlerAttribute att = attrs[0] as PreviewHandlerAttribute;
					UnregisterPreviewHandler( att.Extension, t.GUID.ToString("B"), att.AppId );
				}
            }
		}

        /// <summary>
        /// Writes nothing unless the PreviewHandlers key under HKLM exists. Otherwise it makes
        /// prevhost.exe the AppID's DLL surrogate, lists the class GUID with its name among preview
        /// handlers, adds three values to the class's CLSID key and maps each extension to the
        /// handler.
        /// </summary>
        protected static void RegisterPreviewHandler( string name, string extensions, string previewerGuid, string appId )
        {
            using( Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\PreviewHandlers", true ) )
            {
                if( key != null )
                {
                    using( Microsoft.Win32.RegistryKey keyAppId = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey( "AppID", true ) )
                        using( Microsoft.Win32.RegistryKey keyAppId2 = keyAppId.CreateSubKey( appId ) )
                            keyAppId2.SetValue( "DllSurrogate", @"%SystemRoot%\system32\prevhost.exe", Microsoft.Win32.RegistryValueKind.ExpandString );

                    key.SetValue( previewerGuid, name, Microsoft.Win32.RegistryValueKind.String );

                    using( Microsoft.Win32.RegistryKey clsid = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey( "CLSID" ) )
                        using( Microsoft.Win32.RegistryKey cls = clsid.OpenSubKey( previewerGuid, true ) )
                        {
                            cls.SetValue( "DisplayName", name, Microsoft.Win32.RegistryValueKind.String );
                            cls.SetValue( "AppID", appId, Microsoft.Win32.RegistryValueKind.String );
                            cls.SetValue( "DisableLowILProcessIsolation", 1, Microsoft.Win32.RegistryValueKind.DWord );
                        }

                    // Empty pieces are dropped, so ".a;;.b;" registers .a and .b.
                    foreach( string extension in extensions.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries ) )
                    {
                        using( Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey( extension ) )
                            using( Microsoft.Win32.RegistryKey shell = root.CreateSubKey( @"shellex" ) )
                                using( Microsoft.Win32.RegistryKey shell2 = shell.CreateSubKey( "{8895b1c6-b41f-4c1c-a562-0d564250836f}" ) )
                                    shell2.SetValue( null, previewerGuid, Microsoft.Win32.RegistryValueKind.String );
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the PreviewHandlers key is missing; otherwise removes the extension
        /// mappings, then the AppID subkey, then the handler's value. DeleteSubKey and DeleteValue
        /// throw if their target is already gone.
        /// </summary>
        protected static void UnregisterPreviewHandler( string extensions, string previewerGuid, string appId )
        {
            using( Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\Windows\CurrentVersion\PreviewHandlers", true ) )
            {
                if( key == null )
                    return;

                foreach( string extension in extensions.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries ) )
                {
                    using( Microsoft.Win32.RegistryKey extkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey( extension + @"\shellex", true ) )
                        if( extkey != null )
                            extkey.DeleteSubKey( "{8895b1c6-b41f-4c1c-a562-0d564250836f}" );
                }

                using( Microsoft.Win32.RegistryKey appidkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey( @"AppID", true ) )
                    if( appidkey != null )
                        appidkey.DeleteSubKey( appId );

                key.DeleteValue( previewerGuid );
            }
        }

        #endregion
	}

	#endregion
}
