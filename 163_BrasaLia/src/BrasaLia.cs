using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using DxWrapper;
using Preview;
using OblaLio;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using Point = System.Drawing.Point;
using IDocument = Preview.IDocument;
using IComponent = OblaLio.IComponent;
using FinishStyle = Preview.FinishStyle;
using DesignBodyType = Preview.DesignBodyType;
using FillStyle = Preview.FillStyle;
using RenderingStyle = Preview.RenderingStyle;
using BrasaLia;
namespace BrasaLia
{
    using System.Diagnostics;

    public class WindowsMessage
    {
        public const int None = 0;

        // Summary:
        //     The WM_CREATE window message.
        public const int Create = 1;
        //
        // Summary:
        //     The WM_DESTROY window message.
        public const int Destroy = 2;
        //
        // Summary:
        //     The WM_SIZE window message.
        public const int Size = 5;
        //
        // Summary:
        //     The WM_ACTIVATE window message.
        public const int Activate = 6;
        //
        // Summary:
        //     The WM_CLOSE window message.
        public const int Close = 16;
        //
        // Summary:
        //     The WM_QUERYENDSESSION window message.
        public const int QueryEndSession = 17;
        //
        // Summary:
        //     The WM_ERASEBKGND window message.
        public const int EraseBackground = 20;
        //
        // Summary:
        //     The WM_ENDSESSION window message.
        public const int EndSession = 22;
        //
        // Summary:
        //     The WM_CANCELMODE window message.
        public const int CancelMode = 31;
        //
        // Summary:
        //     The WM_PAINT window message.
        public const int Paint = 15;
        //
        // Summary:
        //     The WM_NCPAINT window message.
        public const int NcPaint = 133;
        //
        // Summary:
        //     The WM_NCMOUSEMOVE window message.
        public const int NcMouseMove = 160;
        //
        // Summary:
        //     The WM_NCLBUTTONDOWN window message.
        public const int NcLeftButtonDown = 161;
        //
        // Summary:
        //     The WM_NCLBUTTONUP window message.
        public const int NcLeftButtonUp = 162;
        //
        // Summary:
        //     The WM_NCLBUTTONDBLCLK window message.
        public const int NcLeftButtonDoubleClick = 163;
        //
        // Summary:
        //     The WM_NCRBUTTONDOWN window message.
        public const int NcRightButtonDown = 164;
        //
        // Summary:
        //     The WM_NCRBUTTONUP window message.
        public const int NcRightButtoUp = 165;
        //
        // Summary:
        //     The WM_NCRBUTTONDBLCLK window message.
        public const int NcRightButtonDoubleClick = 166;
        //
        // Summary:
        //     The WM_NCMBUTTONDOWN window message.
        public const int NcMiddleButtonDown = 167;
        //
        // Summary:
        //     The WM_NCMBUTTONUP window message.
        public const int NcMiddleButtonUp = 168;
        //
        // Summary:
        //     The WM_NCMBUTTONDBLCLK window message.
        public const int NcMiddleButtonDoubleClick = 169;
        //
        // Summary:
        //     The WM_ACTIVATEAPP window message.
        public const int ActivateApplication = 28;
        //
        // Summary:
        //     The WM_NOTIFY window message.
        public const int Notify = 78;
        //
        // Summary:
        //     The WM_CTX_MENU window message.
        public const int ContextMenu = 123;
        //
        // Summary:
        //     The WM_NCCREATE window message.
        public const int NcCreate = 129;
        //
        // Summary:
        //     The WM_NCCALCSIZE window message.
        public const int NcCalcSize = 131;
        //
        // Summary:
        //     The WM_KEYDOWN window message.
        public const int KeyDown = 256;
        //
        // Summary:
        //     The WM_CHAR window message.
        public const int KeyChar = 258;
        //
        // Summary:
        //     The WM_KEYUP window message.
        public const int KeyUp = 257;
        //
        // Summary:
        //     The WM_SYSKEYDOWN window message.
        public const int SysKeyDown = 260;
        //
        // Summary:
        //     The WM_SYSKEYUP window message.
        public const int SysKeyUp = 261;
        //
        // Summary:
        //     The WM_MOUSEMOVE window message.
        public const int MouseMove = 512;
        //
        // Summary:
        //     The WM_LBUTTONDOWN window message.
        public const int LeftButtonDown = 513;
        //
        // Summary:
        //     The WM_LBUTTONUP window message.
        public const int LeftButtonUp = 514;
        //
        // Summary:
        //     The WM_LBUTTONDBLCLK window message.
        public const int LeftButtonDoubleClick = 515;
        //
        // Summary:
        //     The WM_RBUTTONDOWN window message.
        public const int RightButtonDown = 516;
        //
        // Summary:
        //     The WM_RBUTTONUP window message.
        public const int RightButtonUp = 517;
        //
        // Summary:
        //     The WM_RBUTTONDBLCLK window message.
        public const int RightButtonDoubleClick = 518;
        //
        // Summary:
        //     The WM_ENTERMENULOOP window message.
        public const int EnterMenuLoop = 529;
        //
        // Summary:
        //     The WM_EXITMENULOOP window message.
        public const int ExitMenuLoop = 530;
        //
        // Summary:
        //     The WM_INITDIALOG window message.
        public const int InitDialog = 272;

        /// <summary> begin of the user range </summary>

        public const int User = 0x400; // WM_USER

        /// <summary> get cb current selection </summary>

        public const int Cb_GetCurSel = 0x0147; // WM_CB_GETCURSEL

        public const int SetRedraw = 0x000B;

        /// <summary> FontChange </summary>

        public const int FontChange = 0x1d;

        // 初始化自定义的Windows消息

        public const int First = User + 100; // 自定义Windows消息的开始

        // 获取硬盘上的文件路径,OSGView向父窗口请求数据的消息,是异步的

        public const int GetFilePath = First + 1;

        // 定义SC传过来的消息:SC 退出前要向全部Windows程序发送此消息。可以借此标志通知服务程序也立即退出
        //      wParam：1,其他无意义
        public const int EndSession_CloseApp = 1;
        /// <summary>
        /// This is an lParam flag of the end-session messages, not a message id. It is unsigned
        /// because bit 31 is set.
        /// </summary>
        public const uint EndSession_LogOff = 0x80000000;
        public const int MiddleButtonDown = 0x207;
        public const int MiddleButtonUp = 0x208;
        public const int MiddleButtonDoubleClick = 0x209;
        public const int MouseWheel = 0x20A;
        public const int XButtonDown = 0x020B; // WM_XBUTTONDOWN
        public const int XButtonUp = 0x020C; // WM_XBUTTONUP
        public const int XButtonDoubleClick = 0x020D; // WM_XBUTTONDBLCLK

        /// <summary>
        /// This is an offset for the window-long API, not a message; -16 selects the window style.
        /// </summary>
        public const int Style = -16;	
           
        /// <summary>
        /// This is a window style bit, not a message. It is kept here alongside Style.
        /// </summary>
        public const int ClipChildren = 0x02000000;

        public const int App = 0x8000; // WM_APP

        public const int ImeSetContext = 0x281;
        public const int SetFocus = 0x0007;
        public const int KillFocus = 0x0008;
        public const int MouseLeave = 0x02A3;
        public const int NcActivate = 0x0086;
        public const int MouseActivate = 0x0021;

        public const int CopyData = 0x004A;

        public const int NcHitTest = 0x0084; // full definition in winuser.h (Windows SDK v6.0)

        public const int SetExtendedStyle = 0x112C;
    }
}

namespace BrasaLia
{
    public static class KeysHelper
    {
        /// <summary>
        /// Determines whether [is escape key down].
        /// </summary>
        /// <returns><c>true</c> if [is escape key down]; otherwise, <c>false</c>.</returns>
        public static bool IsEscapeKeyDown()
        {
            // This calls Etc.IsKeyDown with the Escape key.
            return Etc.IsKeyDown(Keys.Escape);
        }
    }
}

namespace BrasaLia
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ColorHls - A structure to serve as an extender of Color
    /// supporting HLS (Hue Light Saturation) (using <see cref="Color.GetHue"/>, <see cref="Color.GetBrightness"/> and <see cref="Color.GetSaturation"/>).
    /// </summary>
    public struct ColorHls
    {
        private float hue;
        private float light;
        private float saturation;

        // -----------------------------------------------------------------

        /// <summary>
        /// Asserts Valid.  (Debug only).
        /// </summary>
        [Conditional("DEBUG")]
        private void AssertValid()

        {
        }

        /// <summary>
        /// ColorHls.ClampHue().  <para />
        /// Normalize hue to be between 0 and 360.
        /// </summary>
        /// <param name="hue"></param>
        /// <returns></returns>
        private static float ClampHue(float hue)
        {
            // This wraps into the range [0, 360) by removing whole turns. For example, 370 becomes
            // 10 and -30 becomes 330.
            hue -= (float)Math.Floor(hue / 360.0f) * 360.0f;
            return hue;
        }

        /// <summary>
        /// ColorHls.ClampLight().
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static float ClampLight(float value)
        {
            if (value < 0)
                value = 0;
            else if (value > 1)
                value = 1;
            return value;
        }

        /// <summary>
        /// ColorHls.ClampSaturation().
        /// </summary>
        /// <param name="saturation"></param>
        /// <returns></returns>
        private static float ClampSaturation(float saturation)
        {
            if (saturation < 0)
                saturation = 0;
            else if (saturation > 1)
                saturation = 1;
            return saturation;
        }

        /// <summary>
        /// Implicit conversion <para />
        /// Color --> ColorHls
        /// </summary>
        /// <param name="color"></param>
        public static implicit operator ColorHls(Color color)
        {
            return new ColorHls(color);
        }

        /// <summary>
        /// Implicit conversion <para />
        /// ColorHls --> Color
        /// </summary>
        /// <param name="hls"></param>
        public static implicit operator Color(ColorHls hls)
        {
            return hls.Color;
        }

        /// <summary>
        /// ColorHls.ColorHls().
        /// </summary>
        /// <param name="hue"></param>
        /// <param name="light"></param>
        /// <param name="saturation"></param>
        public ColorHls(float hue, float light, float saturation)
        {
            this.hue = ClampHue(hue);
            this.light = ClampLight(light);
            this.saturation = ClampSaturation(saturation);
        }

        /// <summary>
        /// Color.GetBrightness returns the HLS lightness, so it maps directly to light.
        /// </summary>
        public ColorHls(Color color) : this(color.GetHue(), color.GetBrightness(), color.GetSaturation())
        {
        }

        /// <summary>
        /// Asserts Equal Rgb (RGB Red Green Blue) (Debug only).
        /// Used Conditional rather than #if to get around a not reachable warning.
        /// </summary>
        /// <param name="colorA"></param>
        /// <param name="colorB"></param>
        [Conditional("DEBUG")]
        private static void AssertEqualRgb(Color colorA, Color colorB)
        {
        }

        /// <summary>
        /// Returns a Color based on our hls data members.
        /// </summary>
        public Color Color
        {
            get
            {
                float red, green, blue;
                ConvertToRgb(out red, out green, out blue);
                // Each channel in [0, 1] is scaled to 0..255 and rounded. Alpha is always 255, so
                // transparency is lost in the round trip.
                return Color.FromArgb((int) Math.Round(0xff * red), (int) Math.Round(0xff * green), (int) Math.Round(0xff * blue));
            }
        }

        private void ConvertToRgb(out float red, out float green, out float blue)
        {
            float normalizedHue = this.hue / 360.0f;
            // This is the standard HLS-to-RGB step. For example, light 0.25 and saturation 1 give
            // m2 = 0.5 and m1 = 0.
            float m2 = (this.light <= 0.5f) ? (this.light * (this.saturation + 1)) : (this.light + this.saturation - this.light * this.saturation);
            float m1 = this.light * 2 - m2;
            // Red and blue are sampled a third of a turn either side of green; GetRgbValue wraps
            // the results back into [0, 1].
            red = GetRgbValue(m1, m2, normalizedHue + 1.0f / 3);
            green = GetRgbValue(m1, m2, normalizedHue);
            blue = GetRgbValue(m1, m2, normalizedHue - 1.0f / 3);
        }
        
        /// <summary>
        /// The value is piecewise in the hue fraction h: it ramps from m1 to m2 until h is 1/6,
        /// holds m2 until 1/2, ramps back until 2/3, then stays at m1.
        /// </summary>
        private static float GetRgbValue(float m1, float m2, float h)
        {
            if (h < 0)
                h += 1; 
            else if (h > 1)
                h -= 1; 
            if (h * 6 < 1)
            {
                return m1 + (m2 - m1) * h * 6;
            }
            else
            {
                if (h * 2 < 1)
                {
                    return m2;
                }
                else
                {
                    if (h * 3 < 2)
                    {
                        return m1 + (m2 - m1) * (2.0f / 3 - h) * 6;
                    }
                    else
                    {
                        return m1;
                    }
                }
            }
        }

        public float Hue
        {
            get
            {
                return this.hue;
            }
            set
            {
                this.hue = ClampHue(value);
            }
        }

        public float Light
        {
            get
            {
                return this.light;
            }
            set
            {
                this.light = ClampLight(value);
            }
        }

        public float Saturation
        {
            get
            {
                return this.saturation;
            }
            set
            {
                this.saturation = ClampSaturation(value);
            }
        }
    }
}
namespace BrasaLia
{
    using DxWrapper;
    public partial class GraphicsDevice
    {
		private static IndexBuffer boxIndices;
		private Control topLevelControl;
		private int multiSampleQuality;
		private Timer recoverDeviceTimer;
		private bool isDeviceLost;
		private int backBufferCurrentWidth;
		private int backBufferCurrentHeight;
		private bool isShut;
		private bool recovering;

		public static IndexBuffer BoxIndices
		{
			get { return GraphicsDevice.boxIndices; }
		}

		public event EventHandler DeviceCreated;

		public event EventHandler DeviceDestroying;

		protected void OnDeviceDestroying()
		{
			if (DeviceDestroying != null)
				DeviceDestroying(this, EventArgs.Empty);
		}

		 /// <summary>
        /// Returns true if we have lost the device.
        /// </summary>
        public bool IsDeviceLost
        {
            get { return CheckDeviceState();  }
        }

		#region Internal Methods --------------------------------------------------------
		/// <summary>
		/// Creates the device.
		/// </summary>
		private void CreateDevice()
		{
			multiSampleQuality = 0;
			Device device;
			// The back buffer starts at 1x1; the real size comes later from TryResizeDevice.
			if (Gx.CreateDevice(Renderer.HardwareVertexProcessing, topLevelControl.Handle, 1, 1, multiSampleQuality, out device))
			{
				Device.DeviceLost += OnDeviceLost;
				Device.DeviceReset += OnDeviceReset;

				if (DeviceCreated != null)
					DeviceCreated(this, EventArgs.Empty);

				// Box indices and shaders need a live device, so they are created only after
				// creation succeeds and after DeviceCreated subscribers have run.
				CreateBoxIndices();
				CreateShader();
				Gx.Device.Setup();
			}
		}

		private void CreateShader()
		{
			Gx.Device.LoadShaders(null);
		}

		public event EventHandler DeviceLost;

		/// <summary>
		/// Raised when the device is lost.
		/// </summary>
		/// <param name="resetType"></param>
		private void OnDeviceLost(DeviceResetType resetType)
		{
			if (DeviceLost != null)
				DeviceLost(this, EventArgs.Empty);
		}

		public event EventHandler DeviceReset;

		/// <summary>
		/// Raished when the device has been reset.
		/// </summary>
		/// <param name="resetShader"></param>
		private void OnDeviceReset(bool resetShader)
		{
			if (DeviceReset != null)
				DeviceReset(this, EventArgs.Empty);

			// Setup runs again after every reset, since device state is not kept across a reset;
			// shaders are reloaded only when the reset asks for it.
			Gx.Device.Setup();

			if (resetShader)
			{
				CreateShader();
			}
		}
		#endregion --------------------------------------------------------------------
		

		private bool hardwareRendering = true;
		private int sizeStep = 256;
		private int sizeDelta = 384;
		private bool traceDeviceLost = true;


	}

}
namespace BrasaLia
{
    using DxWrapper;
    public partial class GraphicsDevice
    {
		/// <summary>
        /// Creates a new Graphics Device on the specified control.
        /// </summary>
        /// <param name="control">The control for rendering.</param>
        public GraphicsDevice( Control control )
        {
            this.topLevelControl = control;

			this.recoverDeviceTimer = new Timer();
			this.recoverDeviceTimer.Interval = 200;
			this.recoverDeviceTimer.Tick += recoverDeviceTimer_Tick;
			CreateDevice();
		}

		/// <summary>
		/// Returns true if the service has been shut down.
		/// </summary>
		public bool IsShut
		{
			get { return isShut; }
		}

		/// <summary>
		/// Destroys the device.
		/// </summary>
		public void DestroyDevice()
		{
			// isShut is set first, so it reads true even when the device was already invalid or
			// Destroy throws.
			isShut = true;
			// The cast to object forces a reference null check, bypassing any overloaded equality
			// operator on the device type.
			if ((object)Gx.Device != null && Gx.Device.IsValid)
			{
				try
				{
					Gx.Device.Destroy();
				}
				catch (Exception ex)
				{
					Trace.WriteLine("· " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Resets the device after anti-aliasing changes.
		/// </summary>
		/// <param name="antiAliasedLevel">The anti-aliasing level.</param>
		public void ResetDevice(int antiAliasedLevel)
		{
			// Negative levels are treated as zero, which means no anti-aliasing.
			if (antiAliasedLevel < 0)
				antiAliasedLevel = 0;

			// A reset is issued only when the level really changes, because a device reset
			// recreates its resources and is costly.
			if (this.multiSampleQuality != antiAliasedLevel)
			{
				this.multiSampleQuality = antiAliasedLevel;
				int actualWidth = Gx.Device.Width;
				int actualHeight = Gx.Device.Height;

				try
				{
					// True device lost or gone bad.
					if (IsDeviceLost
						|| !Gx.Device.Reset(DeviceResetType.DeviceAntiAliasedChanged, actualWidth, actualHeight, antiAliasedLevel))
					{
						this.StartDeviceRecovery();
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine("· " + ex.Message);
					this.StartDeviceRecovery();
				}
			}
		}

		/// <summary>
        /// Resizes the graphics device to specific dimensions.
        /// </summary>
        /// <param name="width">The required width.</param>
        /// <param name="height">The required height.</param>
        public void TryResizeDevice(int width, int height)
        {
			int actualWidth = Gx.Device.Width;
			int actualHeight = Gx.Device.Height;

			// The device is reset only on a real size change, so repeated calls with the current
			// size do nothing.
			if (actualWidth != width || actualHeight != height)
            {
                actualWidth = width;
                actualHeight = height;

				try
				{
					// True device lost or gone bad.
					if (IsDeviceLost || !Gx.Device.Reset(DeviceResetType.Resize, actualWidth, actualHeight, multiSampleQuality))
					{
						this.StartDeviceRecovery();
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine("· " + ex.Message);
					// After an exception the cooperative level is queried before recovery, so the
					// device state is refreshed first.
					Gx.Device.CheckCooperativeLevelResult();
					this.StartDeviceRecovery();
				}
            }
        }

		/// <summary>
		/// Checks the state of the D3D device and switches to device lost if required.
		/// </summary>
		/// <returns>true if the device is no longer usable and we are waiting for recovery.</returns>
		private bool CheckDeviceState()
		{
			// Once isDeviceLost is set, the cooperative level is no longer polled here; the timer
			// owns recovery until the flag is cleared.
			if (!this.isDeviceLost && ((object)Gx.Device == null || Gx.Device.CheckCooperativeLevelResult() != ResultCode.Success))
				StartDeviceRecovery();
			return isDeviceLost;
		}

		/// <summary>
		/// Starts the process of a device recovery.
		/// </summary>
		public void StartDeviceRecovery()
		{
			// Setting the flag before starting the timer means IsDeviceLost reports true at once,
			// even before the first 200 ms tick.
			isDeviceLost = true;
			this.recoverDeviceTimer.Start();             
		}

		/// <summary>
		/// Time to run a device recovery?
		/// </summary>
		private void recoverDeviceTimer_Tick(object sender, EventArgs e)
		{
			// The guard stops a tick that arrives while Recover is still running from starting a
			// second recovery on top of it.
			if (!this.recovering)
			{
				this.recovering = true;
				this.Recover();
				this.recovering = false;
			}
		}


		#region Private Methods(s) ------------------------------------------------------
		/// <summary>
		/// Creates the buffers needed for hardware acceletated rendering of boxes
		/// </summary>
		private unsafe static void CreateBoxIndices()
		{
			// Six faces with two triangles each, and each face uses its own four vertices, so
			// vertices are not shared between faces and each face can carry its own normal. The
			// left face starts at vertex 17, not 16, unlike the other faces.
			short[] indices = new short[]
			{
				0, 1, 3, 3,  1,	 2,		// top
				4, 5, 7, 7,  5,  6,		// bottom
				8, 9, 11, 11, 9, 10,	// front
				12, 13, 15, 15, 13, 14, // back
				17, 18, 16, 16, 18, 19, // left
				20, 21, 23, 23, 21, 22,	// right
			};
			fixed (short* pIndices = indices)
			{
				// The count passed is 24 * 3 = 72, while the array holds 36 indices.
				boxIndices = Gx.Device.CreateIndexBuffer(24 * 3, pIndices);
			}

		}
		#endregion ----------------------------------------------------------------------

		public bool HardwareRendering
		{
			get { return hardwareRendering; }
			set { hardwareRendering = value; }
		}
	}
}
namespace BrasaLia
{
    using DxWrapper;

	public partial class GraphicsDevice
	{ 
		public void ReLoadEffects()
        {

            if (File.Exists(@"c:/#/effects3.fxo"))
            {
                Stream effectsStream = new FileStream(@"c:/#/effects3.fxo", FileMode.Open);

                if (effectsStream != null)
                {
                    try
                    {
                        this.LoadEffects(effectsStream);
                    }
                    finally
                    {
                        effectsStream.Close();
                    }
                }
            }


		}

		/// <summary>
		/// Loads the shaders of the effects stream into the device, as CreateShader loads the built-in ones.
		/// </summary>
		public void LoadEffects(Stream effectsStream)
		{
			Gx.Device.LoadShaders(effectsStream);
		}

		/// <summary>
		/// Runs on each timer tick until a reset succeeds. A device still lost waits for the next tick; any other
		/// result than the three handled codes waits too.
		/// </summary>
		private void Recover()
		{
			if ((object)Gx.Device == null || !Gx.Device.IsValid)
				return;

			ResultCode ccl = Gx.Device.CheckCooperativeLevelResult();
			if ((int)ccl == -2005530520) // D3DERR_DEVICELOST
			{
				if (traceDeviceLost)
				{
					Trace.WriteLine("DeviceLost");
					traceDeviceLost = false;
				}
				return;
			}
			if (ccl == ResultCode.Success || (int)ccl == -2005530519) // D3DERR_DEVICENOTRESET
			{
				try
				{
					if (Gx.Device.Reset(DeviceResetType.Recover, Gx.Device.Width, Gx.Device.Height, multiSampleQuality))
					{
						recoverDeviceTimer.Stop();
						isDeviceLost = false;
						// Re-arms the one-time "DeviceLost" trace for the next loss.
						traceDeviceLost = true;
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine("· " + ex.Message);
				}
			}
		}
	}
}
namespace BrasaLia
{
	using System;
	using System.Collections.Generic;
	using DxWrapper;
	using Box = OblaLio.Geometry.Box;
	using Matrix = OblaLio.Geometry.Matrix;
    
    public class RenderPartItem
    {
        internal IPart rootPart;
        internal IDocument doc;
        internal IPart part;
        internal IComponent[] path;
        internal Matrix transform;
        internal bool isDimmed;
        internal bool isTransformed;
        internal RenderPartItem(IPart rootPart, IDocument doc, IPart part, IComponent[] path)
        {
            this.doc = doc;
            this.rootPart = rootPart;
            this.part = part;
            this.path = path;
        }
    }


	public class RenderList
	{
		internal Box sceneBox;
		internal List<RenderBodyItem> bodies = new List<RenderBodyItem>();
		internal List<RenderBodyItem> transparentBodies = new List<RenderBodyItem>();
		internal Range plastic;
		internal Range metallic;
		internal Range sketch;
        internal Range hatch;
        internal Range textured;
		internal Range plasticTransparent;
		internal Range metallicTransparent;
		internal Range sketchTransparent;
        internal Range hatchTransparent;
        internal Range texturedTransparent;
        internal Range plasticMesh;
		internal Range transparentMesh;
		private int bodyCount;

		internal RenderList()
		{
		}

		internal void BuildRenderList(Scene scene, RenderListIncomplete list, Matrix transform)
		{
			this.sceneBox = Box.Empty;
			TraverseRenderList(scene, list, transform);
		}

		internal void TraverseRenderList(Scene scene, RenderListIncomplete list, Matrix transform)
		{
			foreach (RenderItemIncomplete item in list.items)
			{
				foreach (ExternalComponent component in item.externalComponents)
				{
					RenderListIncomplete otherList;
					// External documents are drawn by recursing into their own incomplete list
					// with the component transform appended, so a document that references itself
					// through a component would recurse without end.
					if (component != null && scene.renderListsIncomplete.TryGetValue(component.doc, out otherList))
						TraverseRenderList(scene, otherList, transform * component.transform);
				}

				if (item.subItems != null)
				{
					// One shared RenderPartItem carries the accumulated transform for every body
					// of this item, so all its RenderBodyItems see the same part transform.
					RenderPartItem renderPart = new RenderPartItem(null, null, null, null);
					renderPart.transform = transform * item.transform;
                    // isTransformed lets renderers skip the matrix multiply when the combined
                    // transform is the identity.
                    renderPart.isTransformed = !renderPart.transform.IsIdentity;

					for (int i = 0; i < item.subItems.Length; i++)
					{
						if (item.subItems[i].visible)
						{

							// Only FillStyle.Transparent yields alpha below 255, so it alone
							// routes a body to transparentBodies; every other fill style goes to
							// the opaque list.
							int alpha = (item.subItems[i].fillStyle == FillStyle.Transparent) ? 80 : 255;

							TargetId<ObjectId> targetId = new TargetId<ObjectId>(list.doc, item.subItems[i].objectId);

							BodyDisplay bodyDisplay;
							if (scene.incompleteBodyDisplays.TryGetValue(targetId, out bodyDisplay))
							{
								RenderBodyItem bodyDisplayItem = new RenderBodyItem(renderPart);
								bodyDisplayItem.bodyDisplay = bodyDisplay;
								bodyDisplayItem.transform = item.subItems[i].transform;
								bodyDisplayItem.fillStyle = item.subItems[i].fillStyle;
								bodyDisplayItem.SetColors(item.subItems[i].color, ColorValue.Empty);

								if (alpha < 255)
									this.transparentBodies.Add(bodyDisplayItem);
								else
									this.bodies.Add(bodyDisplayItem);

								// The bounding box is taken to world space with the body's own
								// transform first and then the part transform, matching the order used
								// when the bodies are drawn; a null body transform leaves the box
								// in part space.
								Box box = bodyDisplay.BoundingBox;
								if ((object)bodyDisplayItem.transform != null)
								{
									box = bodyDisplayItem.transform * box;
								}
								box = renderPart.transform * box;
								sceneBox += box;
							}
						}
					}
				}
			}
		}
	}


}
namespace BrasaLia
{
	using System;
	using System.Collections.Generic;
	using DxWrapper;
	using Box = OblaLio.Geometry.Box;
	using Matrix = OblaLio.Geometry.Matrix;
	using System.Xml;

	internal class ExternalComponent
	{
		internal Matrix transform;
		internal IDocument doc;

		internal ExternalComponent(
			IDocument doc,
			Matrix transform)
		{
			this.doc = doc;
			this.transform = transform;
		}
	}

	internal class RenderItemIncomplete
	{
		internal ObjectId partId;
        internal ObjectId[] compPath = EmptyArray<ObjectId>.Default;
		internal bool isDimmed;
		internal Matrix transform;
		internal RenderSubItemIncomplete[] subItems;
		internal ExternalComponent[] externalComponents = EmptyArray<ExternalComponent>.Default;

		internal RenderItemIncomplete()
		{
		}

		internal RenderItemIncomplete(RenderItemIncomplete other)
		{
			this.partId = other.partId;
			this.compPath = other.compPath;
            this.isDimmed = other.isDimmed;
			this.transform = other.transform;
			this.subItems = other.subItems;
			this.externalComponents = other.externalComponents;
		}
	}

    public class RenderListIncomplete
    {
        internal IDocument doc;
        internal RenderItemIncomplete[] items = EmptyArray<RenderItemIncomplete>.Default;
        internal Box box;

		public Box EntireBoundBox
		{
            get { return this.box; }
         
		}

        /// <summary>
        /// Creates a render list for an external document.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static RenderListIncomplete CreateForRetrieval(IDocument doc)
        {
            return new RenderListIncomplete(doc);


        }

        public RenderListIncomplete(IDocument doc)
        {
            this.doc = doc;
        }

		/// <summary>
		/// This builds a single untransformed item holding every body, each opaque and in one fixed
		/// colour. The box is rebuilt from the bodies' own bounds.
		/// </summary>
		public void BuildRenderList(IList<Pair<BodyDisplay, ObjectId>> bodyDisplayList)
		{
			this.box = Box.Empty;
			{
				RenderItemIncomplete renderItem = new RenderItemIncomplete();
				// A fresh empty path is created here, whereas the field initializer uses a shared
				// empty array.
				renderItem.compPath = new ObjectId[0];
				renderItem.isDimmed = false;
				renderItem.transform = Matrix.Identity;
				renderItem.subItems = new RenderSubItemIncomplete[bodyDisplayList.Count];
				int index = 0;
    			foreach (Pair<BodyDisplay, ObjectId> pair in bodyDisplayList)
				{
					RenderSubItemIncomplete bodyDisplayItem = new RenderSubItemIncomplete(renderItem);
					bodyDisplayItem.visible = true;
					bodyDisplayItem.bodyType = DesignBodyType.OpenForm;
					bodyDisplayItem.color = Color.FromArgb(143, 143, 175);
					bodyDisplayItem.fillStyle = FillStyle.Opaque;
					bodyDisplayItem.objectId = pair.Second;
					this.box += pair.First.BoundingBox;
					renderItem.subItems[index++] = bodyDisplayItem;
				}
				renderItem.externalComponents = EmptyArray<ExternalComponent>.Default;
				this.items = new RenderItemIncomplete[1];
				this.items[0] = renderItem;
			}
		}

        public bool FromStream(Scene scene, XmlReader reader, int itemsCount)
        {
            // The third attribute, when present, holds six comma-separated numbers: min x, y, z
            // and then max x, y, z. Without it the box keeps its earlier value.
            if (reader.AttributeCount > 2)
            {
                string[] parts = reader[2].Split(',');

                double minX = XmlConvert.ToDouble(parts[0]);
                double minY = XmlConvert.ToDouble(parts[1]);
                double minZ = XmlConvert.ToDouble(parts[2]);
                double maxX = XmlConvert.ToDouble(parts[3]);
                double maxY = XmlConvert.ToDouble(parts[4]);
                double maxZ = XmlConvert.ToDouble(parts[5]);

                this.box = new Box(minX, minY, minZ, maxX, maxY, maxZ);
            }


            this.items = new RenderItemIncomplete[itemsCount];
            for (int i = 0; i < itemsCount; i++)
            {
                // ReadToFollowing advances past the current node, so Item, Body and Component
                // elements must appear in the order the loops consume them: each Item, then its
                // bodies, then its external components.
                reader.ReadToFollowing("Item");

                RenderItemIncomplete item = new RenderItemIncomplete();

                // The id is written as "a:b", two integers separated by a colon.
                string[] ids = reader[0].Split(':');
                int idTemp1 = XmlConvert.ToInt32(ids[0]);
                int idTemp2 = XmlConvert.ToInt32(ids[1]);

                item.partId = new ObjectId(idTemp1, idTemp2);
                // Only the value 1 means true; any other number reads as false.
                item.isDimmed = XmlConvert.ToInt32(reader[1]) == 1 ? true : false;

                string[] strMatrix = reader[2].Split(',');
                double[] matrix = new double[strMatrix.Length];
                for (int j = 0; j < matrix.Length; j++)
                {
                    matrix[j] = XmlConvert.ToDouble(strMatrix[j]);
                }
                item.transform = Matrix.Create(matrix);

                int bodyCount = XmlConvert.ToInt32(reader[3]);
                int extCompCount = XmlConvert.ToInt32(reader[4]);

                // The component path is optional. When absent or empty, compPath keeps the shared
                // empty array.
                if (reader.AttributeCount > 5)
                {
                    string compPath = reader[5];

                    if (compPath.Length > 0)
                    {
                        string[] strCompPath = compPath.Split(',');
                        item.compPath = new ObjectId[strCompPath.Length];

                        for (int k = 0; k < strCompPath.Length; k++)
                        {
                            string[] idAttribs = strCompPath[k].Split(':');

                            int idAttrib1 = XmlConvert.ToInt32(idAttribs[0]);
                            int idAttrib2 = XmlConvert.ToInt32(idAttribs[1]);

                            item.compPath[k] = new ObjectId(idAttrib1, idAttrib2);

                        }
                    }
                }

                item.subItems = new RenderSubItemIncomplete[bodyCount];
                for (int j = 0; j < bodyCount; j++)
                {
                    reader.ReadToFollowing("Body");

                    RenderSubItemIncomplete body = new RenderSubItemIncomplete(item);
                    item.subItems[j] = body;

                    ids = reader[0].Split(':');
                    idTemp1 = XmlConvert.ToInt32(ids[0]);
                    idTemp2 = XmlConvert.ToInt32(ids[1]);
                    body.objectId = new ObjectId(idTemp1, idTemp2);

                    body.visible = XmlConvert.ToInt32(reader[1]) == 1 ? true : false;
                    // The colour is a single packed ARGB integer.
                    body.color = Color.FromArgb(XmlConvert.ToInt32(reader[2]));
                    body.fillStyle = (FillStyle)(byte)XmlConvert.ToInt32(reader[3]);
                    body.bodyType = (DesignBodyType)(byte)XmlConvert.ToInt32(reader[4]);

                    if (reader.AttributeCount > 5)
                    {
                        body.renderingStyle = (RenderingStyle)(byte)XmlConvert.ToInt32(reader[5]);
                    }

                    // Bodies without the finish attribute default to MediumGloss. Rendering style
                    // has no such default and keeps its field value when absent.
                    if (reader.AttributeCount > 6)
                    {
                        body.finishStyle = (FinishStyle)(byte)XmlConvert.ToInt32(reader[6]);
                    }
                    else
                    {
                        body.finishStyle = FinishStyle.MediumGloss;
                    }

                    // The body transform is optional; when absent it stays null, which
                    // TraverseRenderList checks for.
                    if (reader.AttributeCount > 7)
                    {

                        String bodyTransform = reader[7];
                        string[] strTransMatrix = bodyTransform.Split(',');
                        double[] transMatrix = new double[strTransMatrix.Length];

                        for (int k = 0; k < transMatrix.Length; k++)
                        {
                            transMatrix[k] = XmlConvert.ToDouble(strTransMatrix[k]);
                        }

                        body.transform = Matrix.Create(transMatrix);
                    }
                }

                if (extCompCount > 0)
                {
                    item.externalComponents = new ExternalComponent[extCompCount];

                    for (int j = 0; j < extCompCount; j++)
                    {
                        reader.ReadToFollowing("Component");

                        string pid = reader[0];
                        // The value has three colon-separated parts: a GUID, an occurrence count
                        // and the path of the external document.
                        string[] incIDAndOcc = pid.Split(new char[] { ':' }, 3);
                        Guid incID = new Guid(incIDAndOcc[0]);
                        int occCount = XmlConvert.ToInt32(incIDAndOcc[1]);
                        string docPath = incIDAndOcc[2];
                        PersistentId persistentId = new PersistentId(incID, occCount);

                        string externalTransString = reader[1];
                        string[] strTransMatrix = externalTransString.Split(',');
                        double[] transMatrix = new double[strTransMatrix.Length];
                        for (int k = 0; k < transMatrix.Length; k++)
                        {
                            transMatrix[k] = XmlConvert.ToDouble(strTransMatrix[k]);
                        }
                        Matrix externalTransform = Matrix.Create(transMatrix);

                        IDocument externalDoc;

                        // When the external document cannot be resolved the slot stays null;
                        // TraverseRenderList skips null components, so an unresolved reference
                        // drops that subtree instead of failing.
                        if (this.doc.TryGetExternalDocument(docPath, out externalDoc))
                        {
                            item.externalComponents[j] = new ExternalComponent(externalDoc,externalTransform);
                        }

                    }
                }

                this.items[i] = item;
            }
            return true;
        }
    }
}
