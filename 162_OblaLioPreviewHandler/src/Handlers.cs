/*
 * Declares the concrete preview handlers, one sealed class per file extension, each adding nothing
 * to the PreviewHandler base. Their attributes carry all per-type data. The Guid attribute sets
 * the class GUID that Register writes for the extension. PreviewHandlerAttribute supplies the
 * shared display name, the single extension and an AppID key name, which is distinct for each
 * class here. A new format needs a new class of the same shape with fresh GUIDs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OblaLioPreviewHandler
{
	#region Special Previewers

	/// <summary>
	/// Binds .scdoc to the base handler; the third argument becomes the AppID subkey that gets the
	/// surrogate setting on register and is deleted again on unregister.
	/// </summary>
	[PreviewHandler( "OblaLio Preview Handler",
		".scdoc",
        "{5DA95C88-BE39-4079-A453-9D0D4C523324}" )]
    [ProgId( "OblaLio.SCDocPreviewHandler" )]
    [Guid( "C0A66036-B3AB-45AD-BB42-563E84A8812B" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible(true)]
	public sealed class SCDocPreviewHandler : PreviewHandler
	{
		/// <summary>
		/// COM activation of the class needs this public parameterless constructor; the base
		/// constructor creates the scene.
		/// </summary>
		public SCDocPreviewHandler()
		{
		}
	}

	[PreviewHandler( "OblaLio Preview Handler",
		".scdocx",
        "{E1B62FA4-DB8D-4C74-B396-7B423A39F47D}" )]
    [ProgId( "OblaLio.SCDocXPreviewHandler" )]
    [Guid( "6502106D-C418-4E99-B6BF-F06ACD3C8C82" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public sealed class SCDocXPreviewHandler : PreviewHandler
    {
        public SCDocXPreviewHandler()
        {
        }
    }

    [PreviewHandler( "OblaLio Preview Handler",
		".rsdoc",
        "{5ACE5CB1-EBE2-481A-BC1B-CC5C5E03483A}" )]
    [ProgId( "OblaLio.RSDocPreviewHandler" )]
    [Guid( "18019AD2-D343-4CB5-861A-3174B58A3F2B" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public sealed class RSDocPreviewHandler : PreviewHandler
    {
        public RSDocPreviewHandler()
        {
        }
    }

    [PreviewHandler( "OblaLio Preview Handler",
		".rsdocx",
        "{DE55B740-C197-4823-9E4C-CE4F08AEE3B7}" )]
    [ProgId( "OblaLio.RSDocXPreviewHandler" )]
    [Guid( "C68DECA5-4E58-4CDC-A9F3-2CADFC1B3C4B" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public sealed class RSDocXPreviewHandler : PreviewHandler
    {
        public RSDocXPreviewHandler()
        {
        }
    }

    [PreviewHandler( "OblaLio Preview Handler",
        ".dsco",
        "{A2158C47-6BA4-4F83-B793-4E0F06A6CCB9}" )]
    [ProgId( "OblaLio.DscoPreviewHandler" )]
    [Guid( "587EA250-5726-42F9-B441-27F35DE0B632" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public sealed class DscoPreviewHandler : PreviewHandler
    {
        public DscoPreviewHandler()
        {
        }
    }

    [PreviewHandler( "OblaLio Preview Handler",
        ".stl",
        "{3DAC4016-7E92-4ED3-9FD8-6316E7FD1EA9}" )]
    [ProgId( "OblaLio.StlPreviewHandler" )]
    [Guid( "4FA16624-E2B1-47A7-A030-5ABF9824E3C9" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible( true )]
    public sealed class StlPreviewHandler : PreviewHandler
    {
        public StlPreviewHandler()
        {
        }
    }


    /// <summary>
    /// Same pattern for .obj; only the extension and the GUIDs change.
    /// </summary>
    [PreviewHandler( "OblaLio Preview Handler",
                ".obj",
                "{A29D1BBC-98C6-4669-AA44-6F3317C70B28}" )]
    [ProgId( "OblaLio.ObjPreviewHandler" )]
    [Guid( "0E8DFEA7-3299-4BB5-B9D0-FE98C99AC439" )]
    [ClassInterface( ClassInterfaceType.None )]
    [ComVisible(true)]
    public sealed class ObjPreviewHandler : PreviewHandler
    {
        public ObjPreviewHandler()
        {
        }
    }

    #endregion
}
