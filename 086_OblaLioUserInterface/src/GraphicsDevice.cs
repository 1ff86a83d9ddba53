/*
 * Wraps one DxWrapper rendering device bound to a window control, along with the shared textures
 * and highlight shader handles that drawing code reads through static members. The constructor
 * creates the device at a 1×1 size. It then reads the device's capabilities, runs setup, loads the
 * shaders and builds the embedded-resource textures, in that order. Loss handling is shared across
 * several paths: resize, anti-aliasing change and state checks call StartDeviceRecovery. That arms
 * a 200 ms timer whose Recover attempts keep going until a reset succeeds. Two static scheme
 * indexes pick which of the three texture slots and shader variants the highlight and selection
 * properties return.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Win32;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

namespace OblaLio.UserInterface
{
  public class GraphicsDevice
  {
    private Size maxTextureSize;
    private bool supportTexturesNonPow2;
    public Size MaxTextureSize { get { return maxTextureSize; } }
    public bool SupportTexturesNonPow2 { get { return supportTexturesNonPow2; } }
    public static DxWrapper.Texture CustomTexture;
    public static DxWrapper.Texture threadTexture;
    public static DxWrapper.Texture springTexture;
    public static DxWrapper.Texture checkerBoardTexture;
    public static DxWrapper.Texture anisoStrand;
    public static DxWrapper.Texture zebra;
    public static DxWrapper.Texture grain;
    public static DxWrapper.Texture sketch0;
    public static DxWrapper.Texture sketch1;
    public static DxWrapper.Texture sketch2;
    public static DxWrapper.Texture sketch3;
    public static DxWrapper.Texture sketch4;

    public static DxWrapper.Texture spot64;
    public static DxWrapper.Texture spot256;

    public bool IsValid
    {
      get
      {
        if (device == null)
          return false;
        return device.IsValid;
      }
    }

    private Device device;
    private Control topLevelControl;
    private int antiAliasing;
    /// <summary>
    /// Back-buffer sizes are rounded up to multiples of sizeStep, and a shrink is only applied once
    /// the request falls more than sizeDelta below the current buffer.
    /// </summary>
    private static int sizeStep = 128;
    private static int sizeDelta = 192;
    private int deviceWidth;
    private int deviceHeight;
    private Timer recoverDeviceTimer;
    private bool isDeviceLost;
    private int backBufferCurrentWidth;
    private int backBufferCurrentHeight;
		public static bool IsImageMachine = false;

    /// <summary>
    /// These getters index by the static scheme values, so the scheme must stay within 0..2 for the
    /// three-slot texture arrays.
    /// </summary>
    public static DxWrapper.Texture HighLightTexture { get { return highLightTexture[highlightColorScheme]; } }
    public static DxWrapper.Texture SelectTexture { get { return selectTexture[highlightColorScheme]; } }
    public static DxWrapper.Texture HighLightSelectTexture { get { return highLightSelectTexture[highlightColorScheme]; } }

    public static DxWrapper.Texture MeshHighLightTexture { get { return highLightTexture[meshHighlightColorScheme]; } }
    public static DxWrapper.Texture MeshSelectTexture { get { return selectTexture[meshHighlightColorScheme]; } }
    public static DxWrapper.Texture MeshHighLightSelectTexture { get { return highLightSelectTexture[meshHighlightColorScheme]; } }

    /// <summary>
    /// Slot 0 holds its own texture, while slots 1 and 2 share one texture object, as filled by
    /// SetTextures.
    /// </summary>
    public static DxWrapper.Texture[] selectTexture = new DxWrapper.Texture[3];
    public static DxWrapper.Texture[] highLightSelectTexture = new DxWrapper.Texture[3];
    public static DxWrapper.Texture[] highLightTexture = new DxWrapper.Texture[3];
    public DxWrapper.EffectHandle RefImageWrappedSelected { get { return DxWrapper.Device.ShaderRefImageWrappedSelected[highlightColorScheme]; } }
    public DxWrapper.EffectHandle RefImageWrappedHighLighted { get { return DxWrapper.Device.ShaderRefImageWrappedHighLighted[highlightColorScheme]; } }

    public static Renderer DefaultRenderer;
    public static Renderer ActiveRenderer;

    public DxWrapper.EffectHandle ShaderHighLight { get { return DxWrapper.Device.ShaderHighLight[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshHighLight { get { return DxWrapper.Device.ShaderHighLight[meshHighlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderHighLightSpot { get { return DxWrapper.Device.ShaderHighLightSpot[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshHighLightSpot { get { return DxWrapper.Device.ShaderHighLightSpot[meshHighlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderHighLightClipView { get { return DxWrapper.Device.ShaderHighLightClipView[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshHighLightClipView { get { return DxWrapper.Device.ShaderHighLightClipView[meshHighlightColorScheme]; } }

    public DxWrapper.EffectHandle ShaderHighLightSelectClipView { get { return DxWrapper.Device.ShaderHighLightSelectClipView[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshHighLightSelectClipView { get { return DxWrapper.Device.ShaderHighLightSelectClipView[meshHighlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderHighLightSelect { get { return DxWrapper.Device.ShaderHighLightSelect[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshHighLightSelect { get { return DxWrapper.Device.ShaderHighLightSelect[meshHighlightColorScheme]; } }
    
    public DxWrapper.EffectHandle ShaderSelectClipView { get { return DxWrapper.Device.ShaderSelectClipView[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshSelectClipView { get { return DxWrapper.Device.ShaderSelectClipView[meshHighlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderSelect { get { return DxWrapper.Device.ShaderSelect[highlightColorScheme]; } }
    public DxWrapper.EffectHandle ShaderMeshSelect { get { return DxWrapper.Device.ShaderSelect[meshHighlightColorScheme]; } }

    public int AntiAliasing { get { return antiAliasing; } }
    public bool IsDeviceLost { get { return CheckDeviceState(); } }

    /// <summary>
    /// Width grows to the next multiple of 128 above it and is kept while it stays within 192 below
    /// the stored size. For example, starting from 0, width 300 gives 384, since 300/128 = 2, then
    /// (2+1)*128 = 384. A later 350 keeps 384, 400 jumps to 512, and 150 drops to 256 because 150
    /// &lt; 512 - 192.
    /// </summary>
    private void GetBackBufferSize(Renderer renderer, ref int width, ref int height)
    {
      // For these two renderers the caller's sizes are returned unchanged and the stored
      // back-buffer sizes are not touched.
      if (renderer == Renderer.ImageHD || renderer == Renderer.Transparency)
        return;

      int currentBackBufferWidth = (((width / sizeStep) + 1) * sizeStep);
      int currentBackBufferHeight = (((height / sizeStep) + 1) * sizeStep);

      if (width < backBufferCurrentWidth - sizeDelta || width > backBufferCurrentWidth)
      {
        backBufferCurrentWidth = currentBackBufferWidth;
      }
      else
        currentBackBufferWidth = backBufferCurrentWidth;

      // Height follows the same shape, except that it tests the already rounded height against the
      // stored value.
      if (currentBackBufferHeight < backBufferCurrentHeight - sizeDelta || currentBackBufferHeight > backBufferCurrentHeight)
      {
        backBufferCurrentHeight = currentBackBufferHeight;
      }
      else
        currentBackBufferHeight = backBufferCurrentHeight;

      width = currentBackBufferWidth;
      height = currentBackBufferHeight;
    }

    public delegate void CreateDeviceFailedHandler(Renderer renderer);
    public delegate void CreateDeviceSuccededHandler(Renderer renderer);

    static public event CreateDeviceFailedHandler CreateDeviceSucceded;
    static public event CreateDeviceFailedHandler CreateDeviceFailed;

    /// <summary>
    /// Any earlier device must already be destroyed, as ChangeDeviceInternal does. The device
    /// starts at 1×1 and is sized later through TryResizeDevice.
    /// </summary>
    private void CreateDevice(Renderer renderer, int antiAliasing)
    {
      deviceWidth = 1;
      deviceHeight = 1;
      isShut = false;
      // ActiveRenderer is taken from the returned device even on failure, while DefaultRenderer
      // changes only on success; subscribers get the requested renderer.
      bool result = DxWrapper.Gx.CreateDevice(renderer, topLevelControl.Handle, deviceWidth, deviceHeight, antiAliasing, out device);
      ActiveRenderer = device.Renderer;
      if (result)
      {
        DefaultRenderer = device.Renderer;

        if (CreateDeviceSucceded!=null)
          CreateDeviceSucceded(renderer);
      }
      else
      {
        if (CreateDeviceFailed != null)
          CreateDeviceFailed(renderer);
      }

      // Check texture support.
      maxTextureSize = device.MaxTextureSize;
      supportTexturesNonPow2 = device.SupportTextureNonPow2;

      // Setup must run before the shaders are loaded and the textures are created, because both
      // use the same Gx.Device.
      SetupDevice();

			isOcclusionQuerySupported = device.GetOcclusionQuerySupport();
      
			CreateShader();
    }

    /// <summary>
    /// Does nothing when the renderer is unchanged; otherwise the device is torn down and rebuilt
    /// with the current anti-aliasing, which also reloads shaders and recreates every texture.
    /// </summary>
    public void ChangeDeviceInternal(Renderer renderer)
    {
      if (device.Renderer != renderer)
      {
        DestroyDevice();
        device.Dispose();
        CreateDevice(renderer, antiAliasing);
      }
    }

    private void CreateShader()
    {
      Gx.Device.LoadShaders((Stream)null);
      SetTextures(true);
    }

    private void SetupDevice()
    {
      Gx.Device.Setup();
    }

    private void OnDeviceLost(DeviceResetType resetType)
    {
    }

    /// <summary>
    /// Runs on the device's reset event. It redoes setup, reloads shaders and textures only when
    /// asked, and always reapplies the highlight scheme from user settings.
    /// </summary>
    private void OnDeviceReset(bool resetShader)
    {
      SetupDevice();
      if (resetShader)
      {
        CreateShader();
      }
      UpdateHighLightShader(UserSettings.Default.HighlightColorScheme);
    }

    /// <summary>
    /// A negative anti-aliasing setting is passed through to device creation. Afterwards it is
    /// replaced, both here and in user settings, by the quality the device reports.
    /// </summary>
    public GraphicsDevice(Control control, Renderer renderer)
    {
      topLevelControl = control;
      
      // Setup timer for recovering device.
      recoverDeviceTimer = new Timer();
      recoverDeviceTimer.Interval = 200;
      recoverDeviceTimer.Tick += new System.EventHandler(recoverDeviceTimer_Tick);

      Device.DeviceLost += OnDeviceLost;
      Device.DeviceReset += OnDeviceReset;

      antiAliasing = UserSettings.Default.AntiAliasing;

      CreateDevice(renderer, antiAliasing);
      if (antiAliasing < 0)
      {
        UserSettings.Default.AntiAliasing = antiAliasing = Gx.Device.Quality;
      }
    }

    private bool traceDeviceLost = true;

    private void OnDestroyDevice()
    {
    }

    private bool isShut;
    public bool IsShut { get { return isShut; } }

    /// <summary>
    /// Marks the wrapper as shut even when there is no valid device. Any error from the teardown is
    /// only traced, so callers never see it.
    /// </summary>
    public void DestroyDevice()
    {
      isShut = true;
      if (IsValid)
      {
        try
        {
          OnDestroyDevice();
          device.Destroy();
        }
        catch (Exception ex)
        {
          Trace.WriteLine(ex.Message);
        }
      }
    }

    /// <summary>
    /// Negative values are clamped to 0, and nothing happens unless the value differs from the
    /// stored one.
    /// </summary>
    public void ResetDevice(int antiAliasing)
    {
      if (antiAliasing < 0)
        antiAliasing = 0;

      if (this.antiAliasing != antiAliasing)
      {
        // The new value is stored before the reset, so a failed reset leaves it in place for later
        // calls; Recover still forces it back to 0.
        this.antiAliasing = antiAliasing;
        try
        {
          if (IsDeviceLost || !device.Reset(DeviceResetType.AntiAliasing, deviceWidth, deviceHeight, antiAliasing))
            // Should start timer for attempting to recover the device.
            StartDeviceRecovery();
        }
        catch (Exception ex)
        {
          Trace.WriteLine(ex);

          // Should start recovery process if exception was thrown.
          StartDeviceRecovery();
        }
      }
    }

    /// <summary>
    /// The size is stored before attempting the reset, so the recovery timer later resets to this
    /// new size even if this attempt fails.
    /// </summary>
    public void TryResizeDevice(int width, int height)
    {
      if (deviceWidth != width || deviceHeight != height)
      {
        deviceWidth = width;
        deviceHeight = height;

        try
        {
          if (IsDeviceLost || !device.Reset(DeviceResetType.Resize, deviceWidth, deviceHeight, antiAliasing))
            // Should start timer for attempting to recover the device.
            StartDeviceRecovery();
        }
        catch (Exception ex)
        {
          Trace.WriteLine(ex);
          // Need to test to see if we actually lost the device
          device.CheckCooperativeLevelResult();
          // Should start recovery process if exception was thrown.
          StartDeviceRecovery();
        }
      }
    }

    /// <summary>
    /// Once a loss is recorded this returns true without querying the device. Otherwise a missing
    /// device or any non-OK cooperative level starts recovery, so reading IsDeviceLost can arm the
    /// timer.
    /// </summary>
    private bool CheckDeviceState()
    {
      if (!isDeviceLost)
      {
        if (device == null || device.CheckCooperativeLevelResult() != ResultCode.OK)
          // Should start timer for attempting to recover the device.
          StartDeviceRecovery();
      }
      return isDeviceLost;
    }

    public void StartDeviceRecovery()
    {
      isDeviceLost = true;
      recoverDeviceTimer.Start();
    }

    private bool recovering;

    /// <summary>
    /// The recovering flag keeps one tick from starting a second Recover while the first is still
    /// running. Ticks are skipped entirely while the screen saver runs.
    /// </summary>
    void recoverDeviceTimer_Tick(object sender, EventArgs e)
    {
      if (!recovering && !UnsafeNativeMethods.IsScreenSaverRunning())
      {
        recovering = true;
        Recover();
        recovering = false;
      }
    }

    /// <summary>
    /// A still-lost device is cleared and left for the next tick, with the message traced only once
    /// per loss. In the OK or not-reset case a reset is attempted, and only a successful one stops
    /// the timer and clears the lost flag.
    /// </summary>
    private void Recover()
    {
      if (IsValid)
      {
        var ccl = device.CheckCooperativeLevelResult();

        if ((int)ccl == -2005530520) // D3DERR_DEVICELOST, Dx9 SDK still missing this define
        {
          if (traceDeviceLost)
          {
            Trace.WriteLine("DeviceLost");
            traceDeviceLost = false;
          }
          device.Clear();
          return;
        }
        else if (ccl == ResultCode.OK || (int)ccl == -2005530519) // success, D3DERR_DEVICENOTRESET, Dx9 SDK still missing this define
        {
          try
          {
            // Recovery always resets without anti-aliasing, and the field stays 0 afterwards, so a
            // later ResetDevice call with a positive value counts as a change.
            if (antiAliasing > 0)
              antiAliasing = 0;

            if (device.Reset(DeviceResetType.Recover, deviceWidth, deviceHeight, antiAliasing))
            {
              recoverDeviceTimer.Stop();
              isDeviceLost = false;
              traceDeviceLost = true;
            }
          }
          catch (Exception ex)
          {
            Trace.WriteLine(ex.Message);
          }
        }
      }
    }

    private bool isOcclusionQuerySupported;
    public bool IsOcclusionQuerySupported { get { return isOcclusionQuerySupported; } }

		/// <summary>
		/// Only the Graphics3D, ImageHD and Transparency renderers read a shader archive, and only
		/// if the file exists. The textures are kept, not recreated, and the highlight scheme is
		/// reapplied from user settings.
		/// </summary>
		public void ReLoadEffects()
		{
			string zipFile = null;

      if (DxWrapper.Gx.Device.Renderer == Renderer.Graphics3D)
				zipFile = @"c:/#/Shaders.zip";
      else if(DxWrapper.Gx.Device.Renderer == Renderer.ImageHD || DxWrapper.Gx.Device.Renderer == Renderer.Transparency)
        zipFile = @"c:/#/Shaders.zip";
			
			if(zipFile != null && System.IO.File.Exists(zipFile))
      {
        using (var stream = new System.IO.FileStream(zipFile, System.IO.FileMode.Open))
        if (stream != null)
        {
          DxWrapper.Gx.Device.LoadShaders(stream);
          SetTextures(false);
          UpdateHighLightShader(UserSettings.Default.HighlightColorScheme);
          stream.Close();
        }
      }
		}

    private void SetTextures(bool createTextures)
    {
      if (createTextures)
      {
        // Every texture comes from a PNG embedded in this assembly. Each stream is closed right
        // after its texture has been created from it.
        Assembly assembly = GetType().Module.Assembly;
        Stream stream = assembly.GetManifestResourceStream("OblaLio.Resources.SelectMask.png");
        selectTexture[0]= DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
        stream = assembly.GetManifestResourceStream("OblaLio.Resources.SelectMask2.png");
        // Schemes 1 and 2 share the second mask image, so disposing one of these slots affects the
        // other.
        selectTexture[1] = selectTexture[2] = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.HighLightSelectMask.png");
        highLightSelectTexture[0] = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
        stream = assembly.GetManifestResourceStream("OblaLio.Resources.HighLightSelectMask2.png");
        highLightSelectTexture[1] = highLightSelectTexture[2] = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.HighLightMask.png");
        highLightTexture[0] = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
        stream = assembly.GetManifestResourceStream("OblaLio.Resources.HighLightMask2.png");
        highLightTexture[1] = highLightTexture[2] = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
        
        stream = assembly.GetManifestResourceStream("OblaLio.Resources.CustomMask.png");
        CustomTexture = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
				
				stream = assembly.GetManifestResourceStream("OblaLio.Resources.thread.png");
				// Only the thread and spring textures pass true as the second argument to
				// CreateTexture.
				threadTexture = DxWrapper.Gx.Device.CreateTexture(stream, true);
				stream.Close();
				
				stream = assembly.GetManifestResourceStream("OblaLio.Resources.spring.png");
				springTexture = DxWrapper.Gx.Device.CreateTexture(stream, true);
				stream.Close();
				
				stream = assembly.GetManifestResourceStream("OblaLio.Resources.CheckerBoard.png");
				checkerBoardTexture = DxWrapper.Gx.Device.CreateTexture(stream);
				stream.Close();
				
				stream = assembly.GetManifestResourceStream("OblaLio.Resources.AnisoStrand.png");
				anisoStrand = DxWrapper.Gx.Device.CreateTexture(stream);
				stream.Close();
				
				stream = assembly.GetManifestResourceStream("OblaLio.Resources.zebra.png");
				zebra = DxWrapper.Gx.Device.CreateTexture(stream);
				stream.Close();
				
        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Grain.png");
        grain = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
        
        stream = assembly.GetManifestResourceStream("OblaLio.Resources.spot.png");
        spot256 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Spot64.png");
        spot64 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Sketch0.png");
        sketch0 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Sketch1.png");
        sketch1 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Sketch2.png");
        sketch2 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Sketch3.png");
        sketch3 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();

        stream = assembly.GetManifestResourceStream("OblaLio.Resources.Sketch4.png");
        sketch4 = DxWrapper.Gx.Device.CreateTexture(stream);
        stream.Close();
      }
    }

    private static int highlightColorScheme;
    private static int meshHighlightColorScheme;
    
    /// <summary>
    /// The enum value is stored as an integer index and is read by every non-mesh highlight getter.
    /// </summary>
    public static void UpdateHighLightShader(HighlightColorScheme scheme)
    {
      highlightColorScheme = (int)scheme;
    }

    public void UpdateMeshHighLightShader(HighlightColorScheme scheme)
    {
      meshHighlightColorScheme = (int)scheme;
    }

    /// <summary>
    /// Replaces the zebra texture with eight horizontal bands in alternating colors. It paints over
    /// the embedded image, then turns the result into a new device texture through an in-memory
    /// PNG.
    /// </summary>
    public void UpdateZebra(System.Drawing.Color light, System.Drawing.Color dark)
    {
      zebra.Dispose();
      using (System.IO.Stream stream = GetType().Module.Assembly.GetManifestResourceStream("OblaLio.Resources.zebra.png"))
      {
        using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
        {
          int width = image.Width;
          // Integer division means a height that is not a multiple of 8 leaves the bottom rows
          // unpainted. For example, 100 gives bands of 12, covering rows 0-95 and leaving 96-99 as
          // loaded.
          int height = image.Height / 8;
          using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
          {
            using (System.Drawing.SolidBrush bLight = new System.Drawing.SolidBrush(light))
            {
              using (System.Drawing.SolidBrush bDark = new System.Drawing.SolidBrush(dark))
              {
                // t takes the values 0, 2, 4 and 6, so each pass paints a dark band at t and a
                // light band at t+1, starting with dark at the top.
                for (int t = 0; t < 8; t += 2)
                {
                  g.FillRectangle(bDark, 0, t * height, width, height);
                  g.FillRectangle(bLight, 0, (t * height) + height, width, height);
                }
              }
            }
            using (System.IO.MemoryStream stream2 = new System.IO.MemoryStream())
            {
              image.Save(stream2, System.Drawing.Imaging.ImageFormat.Png);
              // The stream is rewound after saving so that CreateTexture reads the PNG from its
              // first byte.
              stream2.Seek(0, System.IO.SeekOrigin.Begin);
              zebra = DxWrapper.Gx.Device.CreateTexture(stream2);
            }
          }
        }
      }
    }
  }
}
