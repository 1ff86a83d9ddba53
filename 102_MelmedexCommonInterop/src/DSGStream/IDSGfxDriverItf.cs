/*
 * Declares the vtable-only COM interface of a native graphics driver: setup and teardown against a
 * device context handle, camera and scene attachment, window events, 2D and 3D drawing primitives,
 * pen and text attributes, coordinate conversions and file input and output. Setup, 2D plotting
 * and 3D drawing each come as start and end pairs: init and term, StartPlot and EndPlot,
 * StartDraw3D and EndDraw3D. Each member's position, property accessors included, fixes its vtable
 * slot, so the order must match the native type exactly. No member declares PreserveSig, so
 * failing HRESULTs become exceptions.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("d6956833-40d8-409a-a09f-5cec96964340")]
    public interface IDSGfxDriverItf
    {
        // Initialize and Terminate
        [MethodImpl(MethodImplOptions.InternalCall)]
        void init(IntPtr hdc, int initFlag, int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void term();

        // drivers 
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDriver([In] int ilevel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCamera([MarshalAs(UnmanagedType.Interface)] out IDSCameraItf ppCamera);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCamera([MarshalAs(UnmanagedType.Interface)] IDSCameraItf pCamera);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScene([MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf iScene);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setScene([MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.GraphicsDataModel.IDSSceneItf iScene);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void resize_event([In] int cx, [In] int cy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void expose_event([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);
        /// <summary>
        /// The getter and setter each take their own vtable slot, getter first, at the position of
        /// this declaration.
        /// </summary>
        int clearColor { [MethodImpl(MethodImplOptions.InternalCall)]
                                get; [MethodImpl(MethodImplOptions.InternalCall)] [param:In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void driver_info([In] int iop, [In] int ival);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int driver_inqr([In] int iop);
        /// <summary>
        /// Returns a raw handle that the marshaller neither wraps nor releases.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        IntPtr driver_inqr_hndlptr([In] int iop);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadColorTable();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EraseScreen();

        // Plotting commands
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartPlot(IntPtr hdc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndPlot();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSegment([In] int nsgmnt, [In] int op);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWindow([In] int key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawDot2D([In] double x, [In] double y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveTo2D([In] double x, [In] double y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LineTo2D([In] double x, [In] double y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawRect2D([In] double x1, [In] double y1, [In] double x2, [In] double y2, 
                        [In] int ke);
        /// <summary>
        /// Only a pointer to one double crosses, so callers pass ref to the first element of an
        /// array, and n is the only bound the native side gets for how many points to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawArea2D([In] ref double xy, [In] int n, [In] int kedge);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawText2D([In] double x, [In] double y, [In,MarshalAs(UnmanagedType.BStr)] string b_str);
        /// <summary>
        /// Marshalled as a pointer to the array's elements, and the array is expected to hold the
        /// three values x, y and z.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawDot3D([In, MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double [] xyz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveTo3D([In, MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double [] xyz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LineTo3D([In, MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double [] xyz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawLines3D([In] ref double xyz, [In] int n);
        /// <summary>
        /// Each ref double is the address of an array's first element, and n, kstr and kn are the
        /// only size values that cross with them; kedge is likewise passed as an address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawArea3D([In] ref double xyz, [In] int n, [In] ref double str, [In] int kstr, 
                        [In] ref double vn, [In] int kn, [In] ref int kedge);
        /// <summary>
        /// xyz, norm and keyedg are addresses of array first elements, and n is the only count
        /// passed for all three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawTriFan3D([In] int n, [In] ref double xyz, [In] ref double norm, [In] ref int keyedg);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawTriStrip3D([In] int n, [In] ref double xyz, [In] ref double norm, [In] ref int keyedg);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawText3D(
            [In,MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] xyz, 
            [In] [MarshalAs(UnmanagedType.BStr)] string text);
        /// <summary>
        /// All three arguments are addresses with no accompanying count, so the buffer sizes are
        /// whatever the native side expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawZBuffer([In] ref int ixywin, [In] ref int ixyimg, [In] ref int istk);
        // Pen color and attributes
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFillClr([In] int iclr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLineClr([In] int iclr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTextClr([In] int iclr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLineStyle([In] int iltyp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLineWidth([In] int ilwid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAreaIntensity2D([In] int inorm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTextSize([In] int isize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetXORMode([In] int imode, [In] int kdraw);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDotSize([In] int i);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFontStyle(
            [In] int key, 
            [In, MarshalAs(UnmanagedType.BStr)] string FaceName, 
            [In] int Weight, 
            [In] int Orientation, 
            [In] int Height, 
            [In] int Width, 
            [In] byte Italic);
        /// <summary>
        /// FaceName comes back as a BSTR that the marshaller turns into a managed string and frees,
        /// and the numeric styles return through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFontStyle(
                    [In] int key,
                    [MarshalAs(UnmanagedType.BStr)] out String FaceName,
                    out int Weight,
                    out int Orientation,
                    out int Height,
                    out int Width,
                    out byte Italic);
        /// <summary>
        /// Both arguments are out, so nothing is passed in and both values are returned to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCharSize(out double cwid, out double csiz);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTranslucency3D([In] double trans);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetTextureStyle3D([In] int texno);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColorMap([In] int iindx, [In] int ir, [In] int ig, [In] int ib);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetClippingWindowXY([In] double x1, [In] double y1, [In] double x2, [In] double y2);       
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetClippingWindowPIX([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);
        /// <summary>
        /// Takes an integer pixel pair and returns a double pair; XY_2_Pixel and XY_2_Pixelf go
        /// from doubles to integers with identical signatures in separate vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Pixel_2_XY([In] int ixx, [In] int iyy, out double x, out double y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void XY_2_Pixel([In] double x, [In] double y, out int ixx, out int iyy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void XY_2_Pixelf([In] double x, [In] double y, out int ixx, out int iyy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveScreenToBMP();
        /// <summary>
        /// Results come back through num, view_data and kerr. view_data is a single out double, and
        /// kerr is an ordinary int separate from the HRESULT that would raise an exception.
        /// drawableIDs is marked optional with a default of 0 for callers that honour COM optional
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DLIST_File_IO([In] int key, [In,MarshalAs(UnmanagedType.BStr)] string file, 
                           out int num, out double view_data, out int kerr,
                           [In, Optional, DefaultParameterValue(0)] ref int drawableIDs);
        /// <summary>
        /// Same shape as DLIST_File_IO, with an extra input value and the bitmap width and height
        /// returned as w_bmp and h_bmp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PIXMAP_File_IO([In] int key, [In, MarshalAs(UnmanagedType.BStr)] string file, 
                            [In] double val, out int num, out int w_bmp, out int h_bmp, out int kerr,
                            [In, Optional, DefaultParameterValue(0)] ref int drawableIDs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetContour3D([In] double cmin, [In] double cmax);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDBUFMode([In] int kdbuf, [In] int kdgen);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetEraseMode3D([In] int kerase);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StartDraw3D([In] int kras);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndDraw3D();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisplaySegment([In] int ip, [In] int iseg);
        /// <summary>
        /// Each ref double argument is the address of an array's first element and carries no
        /// length, so its size must match what the native side reads; the scalar doubles and ints
        /// go by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Set3DView([In] int iwind, [In] ref double fp, [In] ref double vp, [In] double vdist, [In] ref double vratio,
                       [In] double vangle, [In] int ivtype, [In] int ivglin, [In] ref double plsize, [In] double wxscal,
                       [In] int kploff, [In] int k3immd, [In] ref double vup, [In] double amb, [In] ref double vpl,
                       [In] double xint, [In] double _ref, [In] int ibkclr);
        /// <summary>
        /// fp is marshalled as a pointer to three doubles, unlike the ref double fp of Set3DView,
        /// so a plain array can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetReferenceView([In] int iwind, [In,MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] fp, [In] double vdist);
    }
}
