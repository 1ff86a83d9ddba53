using DxWrapper;

namespace Ogl
{
   /// <summary>
   /// The OpenGL device: a DxWrapper.Device over the window's native device, with the renderer type asked for.
   /// </summary>
   public class Device : DxWrapper.Device
   {
      private unsafe Device(OblaLio.Renderer type, Vendor vendor, void* ptNative)
         : base(type, vendor, ptNative)
      {
      }

      /// <summary>
      /// Made as DxWrapper.Device.Create makes its device; the adapter's maker is not known.
      /// </summary>
      public static unsafe new Device Create(nint handle, OblaLio.Renderer type, int width, int height, int quality)
      {
         Device device = new Device(type, Vendor.Unknown, CNativeDevice.Create(width, height));
         device.m_width = width;
         device.m_height = height;
         device.m_quality = quality;
         device.m_viewport = new Viewport { Width = width, Height = height, MaxZ = 1f };
         device.m_alphaScale = 1f;
         device.m_fillMode = FillMode.Solid;
         return device;
      }
   }
}
