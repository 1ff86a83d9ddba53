/*
 * Defines value types and thin wrapper classes for a Direct3D-style API: colors packed into one
 * 32-bit ARGB word, clip planes, viewports, materials, draw-run records and device capability
 * bits. ColorValueDx keeps the packed word, which Material and ColorOperator.Lerp read directly
 * through its internal field. Most disposable wrappers own a native pointer and share one pattern:
 * Dispose() calls Dispose(true), which reaches DisposeUnmanaged, where the pointer is freed and
 * then nulled so later calls do nothing. The two state-manager collections instead create
 * per-stage managers on first index and drop their array on dispose.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace DxWrapper
{
    /// <summary>
    /// Neither constructor normalizes or checks the plane; Op is stored as passed.
    /// </summary>
    public struct ClipPlane
    {
        // Fields
        public Plane Plane; //instance
        public float Op; //instance

        // Methods
        public ClipPlane(Plane plane, float op)
        {
            this.Plane = plane;
            this.Op = op;
        }

        /// <summary>
        /// The plane given as its coefficients (x, y, z, w: a, b, c, d).
        /// </summary>
        public ClipPlane(Vector4 plane, float op)
            : this(new Plane { A = plane.X, B = plane.Y, C = plane.Z, D = plane.W }, op)
        {
        }
    }

    /// <summary>
    /// Base of the three sealed exceptions below, so catching DirectXException also catches
    /// InvalidCallException, DeviceLostException and DriverInternalErrorException; none carries a
    /// message or extra data.
    /// </summary>
    public class DirectXException : ApplicationException
    {
        public DirectXException() { }
    }
    public sealed class InvalidCallException : DirectXException
    {

        // Methods
        public InvalidCallException() { }
    }

    public sealed class DeviceLostException : DirectXException
    {

        // Methods
        public DeviceLostException() { }
    }


    public sealed class DriverInternalErrorException : DirectXException
    {

        // Methods
        public DriverInternalErrorException() { }
    }
    /// <summary>
    /// Holds a color as one 32-bit word with alpha in bits 24 to 31, red in 16 to 23, green in 8 to
    /// 15 and blue in 0 to 7; equality compares the whole word.
    /// </summary>
    public struct ColorValueDx
    {
        // Fields
        internal uint m_color; //instance
        /// <summary>
        /// Set to the zero word by the static constructor and returned by Empty.
        /// </summary>
        internal static ColorValueDx empty; //static

        public ColorValueDx(int r, int g, int b, int a)
        {
            // Each channel is masked to its low byte and shifted into place, so (r=1, g=2, b=3,
            // a=4) gives 0x04010203 and values above 255 keep only their low eight bits.
            this.m_color = (uint)(((r & 0xff) << 8 | g & 0xff) << 8 | a << 0x18 & -16777216 | b & 0xff);
        }
        public ColorValueDx(float r, float g, float b, float a)
        {
            uint alpha;
            uint green; 
            uint blue;
            uint red; 
            // Each float channel is clamped: 1 or more gives 255, 0 or less gives 0, and values
            // between are scaled by 255 and rounded by adding 0.5 before truncation, so 0.5 gives
            // 128 and 0.2 gives 51.
            if (r >= 1f)
            {
                red = 0xffu;
            }
            else
            {
                int scaled; 
                if (r <= 0f)
                    scaled = 0x0;
                else
                    scaled = (int)(uint)(r * 255d + 0.5);
                red = (uint) scaled;
            }

            if (g >= 1)
                green = 0xFFu;
            else
            {
                int scaled; 
                if (g <= 0)
                    scaled = 0x0;
                else
                    scaled = (int)(uint)(g * 255d + 0.5);
                green = (uint) scaled;
            }


            if (b >= 1)
                blue = 0xFF;
            else
            {
                int scaled; 
                if (b <= 0)
                    scaled = 0x0;
                else
                    scaled = (int)(uint)(b * 255d + 0.5);
                blue = (uint) scaled;
            }


            if (a >= 1)
                alpha = 255u;
            else
            {
                int scaled; 
                if (a <= 0)
                    scaled = 0x0;
                else
                    scaled = (int)(uint)(a * 255d + 0.5);
                alpha = (uint) scaled;
            }

            // Starts with alpha and shifts each later channel in below it, giving the same ARGB
            // layout as the integer constructor.
            this.m_color = ((((alpha << 8) | red) << 8) | green) << 8 | blue;
        }

        public ColorValueDx(int r, int g, int b)
        {
            // Alpha is forced to 255; red is shifted without a mask, but any bits it pushes above
            // bit 23 land in the alpha byte, which is all ones anyway, so (r=1, g=2, b=3) gives
            // 0xFF010203.
            this.m_color = (uint)((g & 0xff) << 8 | r << 0x10 & -65536 | b & 0xff | -16777216);
        }

        public ColorValueDx(float r, float g, float b)
        {
            // The 0xFFFFFF00 mask on red fills the alpha byte with ones. Unlike the four-float
            // constructor, channels are truncated instead of rounded and not clamped, so 0.5 gives
            // 127 and only the low byte of each scaled value survives.
            this.m_color = (((((uint)(r * 255d) | 0xFFFFFF00u) << 8) | ((uint)(g * 255d) & 0xff)) << 8 | ((uint)(b * 255d) & 0xff));
        }
        /// <summary>
        /// The int is taken bit for bit as an already packed ARGB word; a negative int simply has
        /// an alpha of 128 or more.
        /// </summary>
        public ColorValueDx(int color)
        {
            this.m_color = (uint)color;
        }

        /// <summary>
        /// Gives the same result as the int constructor.
        /// </summary>
        public static ColorValueDx FromArgb(int color)
        {
            var re = new ColorValueDx();
            re.m_color = (uint)color;
            return re;
        }

        public static ColorValueDx FromColor(int alpha, Color color)
        {
            var re = new ColorValueDx();
            // The two XORs with alpha shifted left 24 replace only the top byte: the first XOR
            // plus the 0xFFFFFF mask keeps the color's red, green and blue, and the second XOR
            // puts alpha's low byte on top. Alpha 128 with opaque red 0xFFFF0000 gives 0x80FF0000.
            re.m_color = (uint)((color.ToArgb() ^ alpha << 0x18) & 16777215 ^ alpha << 0x18);
            return re;
        }

        public static ColorValueDx FromColor(Color color)
        {
            var re = new ColorValueDx();
            // Color.ToArgb uses the same ARGB layout, so the bits are stored unchanged.
            re.m_color = (uint) color.ToArgb();
            return re;
        }

        public static ColorValueDx FromColorValue(int alpha, ColorValueDx value)
        {
            var re = new ColorValueDx();
            // Same top-byte swap as FromColor(int, Color), applied to an existing packed word.
            re.m_color = ((value.m_color ^ (uint)(alpha << 0x18)) & 0xffffff ^ (uint)(alpha << 0x18));
            return re;
        }

        // Properties
        public static ColorValueDx Empty
        {
            get
            {
                return ColorValueDx.empty;
            }
        }

        public bool IsEmpty
        {
            // Only the zero word counts as empty, so a color built from (0, 0, 0, 0) is empty
            // while (0, 0, 0) is not, because its alpha is 255.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_color == 0; }
        }

        public float Blue
        {
            // Scales the low byte onto 0 to 1, so 0xFF gives 1.0 and 0x80 about 0.502.
            get { return (float)(double)(this.m_color & 255) / (float)255; }
        }

        public int B
        {
            get { return (int)this.m_color & 255; }
        }

        public int Argb
        {
            get { return (int)m_color; }
        }

        public System.Drawing.Color Color
        {
            // The packed word already has the layout Color.FromArgb expects, so no channel
            // reordering is needed.
            get { return Color.FromArgb((int)this.m_color); }
        }

        // Operators
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ColorValueDx one, ColorValueDx other)
        {
            return one.m_color == other.m_color;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ColorValueDx one, ColorValueDx other)
        {
            return one.m_color != other.m_color;
        }

        // Methods
        static ColorValueDx()
        {
            ColorValueDx dx = new ColorValueDx(0);
            ColorValueDx.empty = dx;
        }
    }

    public struct ColorOperator
    {
        /// <summary>
        /// Unpacks both colors into four 0-to-1 channels, blends each as c1 + (c2 - c1) * s, then
        /// clamps and rounds as the four-float constructor does. s is not limited: values outside 0
        /// to 1 extrapolate, and the clamp holds the results at 0 or 255. Opaque black and opaque
        /// white at s = 0.5 give 0.5 for red, green and blue, which rounds to 128, so the result is
        /// 0xFF808080.
        /// </summary>
        public static ColorValueDx Lerp(ColorValueDx c1, ColorValueDx c2, float s)
        {
            uint color = c1.m_color;
            float alpha1;
            float red1;float green1;float blue1;

            // The factor is 1/255 at float precision, mapping each byte 0 to 255 onto 0 to 1.
            red1 = (float)((byte)(color >> 16) * 0.003921568859368563);
            green1 = (float)((byte)(color >> 8) * 0.003921568859368563);
            blue1 = (float)((byte)color * 0.003921568859368563);
            alpha1 = (float)((byte)(color >> 24) * 0.003921568859368563);
            color = c2.m_color;

            float alpha2, red2, green2, blue2;
            red2 = (float)((byte)(color >> 16) * 0.003921568859368563);
            green2 = (float)((byte)(color >> 8) * 0.003921568859368563);
            blue2 = (float)((byte)color * 0.003921568859368563);
            alpha2 = (float)((byte)(color >> 24) * 0.003921568859368563);

            // Computed in double and narrowed to float; s = 0 yields c1's channel and s = 1 yields
            // c2's.
            float f3 = (float)(((double)red2 - red1) * s + red1);
            float f4 = (float)(((double)green2 - green1) * s + green1);
            float f5 = (float)(((double)blue2 - blue1) * s + blue1);
            float f6 = (float)(((double)alpha2 - alpha1) * s + alpha1);

            uint alpha; uint red; uint green; uint blue;

            if (f3 >= 1f)
            {
                red = 255u;
            }
            else
            {
                int then;
                if (f3 <= 0f)
                    then = 0x0;
                else
                    then = (int)(uint)(f3 * 255d + 0.5);
                red = (uint)then;
            }

            if (f4 >= 1f)
            {
                green = 255u;
            }
            else
            {
                int then;
                if (f4 <= 0f)
                    then = 0x0;
                else
                    then = (int)(uint)(f4 * 255d + 0.5);
                green = (uint)then;
            }


            if (f5 >= 1f)
            {
                blue = 255u;
            }
            else
            {
                int then;
                if (f5 <= 0f)
                    then = 0x0;
                else
                    then = (int)(uint)(f5 * 255d + 0.5);
                blue = (uint)then;
            }


            if (f6 >= 1f)
            {
                alpha = 255u;
            }
            else
            {
                int then;
                if (f6 <= 0f)
                    then = 0x0;
                else
                    then = (int)(uint)(f6 * 255d + 0.5);
                alpha = (uint)then;
            }
            // Packs alpha, red, green and blue in ARGB order through the int constructor, which
            // keeps the bits as given.
            return new ColorValueDx((((((((int)alpha << 8) | (int)red) << 8) | (int)green) << 8) | (int)blue));        
        }
    }
}

namespace DxWrapper.Direct3D
{
    /// <summary>
    /// Describes one draw run as three 16-bit values. The constructor casts its int arguments
    /// without checks, so 70000 wraps to 4464 and a negative value wraps to a large one.
    /// </summary>
    public struct MeshRenderingRun
    {
        // Fields
        public ushort bufferIndex; //instance
        public ushort startIndex; //instance
        public ushort primitiveCount; //instance

        // Methods
        public MeshRenderingRun(int bufferindex, int startindex, int primitivecount)
        {
            this.bufferIndex = (ushort)bufferindex;
            this.startIndex = (ushort)startindex;
            this.primitiveCount = (ushort)primitivecount;
        }
    }
}


namespace DxWrapper.Direct3D
{
    /// <summary>
    /// Like MeshRenderingRun, but entryCount keeps the full int range; block and start still wrap
    /// above 65535.
    /// </summary>
    public struct RenderingRun
    {
        // Fields
        public ushort blockIndex; //instance
        public ushort startIndex; //instance
        public int entryCount; //instance

        // Methods
        public RenderingRun(int block, int start, int count)
        {
            this.blockIndex = (ushort)block;
            this.startIndex = (ushort)start;
            this.entryCount = count;
        }
    }
}

namespace DxWrapper.Direct3D
{
    public sealed class Manager
	{
		public Manager() { }
	}
}

namespace DxWrapper.Direct3D
{
    /// <summary>
    /// Owns a native capabilities block received by pointer and frees it through Module1.delete on
    /// dispose.
    /// </summary>
    public class Capabilities : IDisposable
	{
		// Fields
		internal unsafe _D3DCAPS9* m_ptCaps9; //instance

		internal unsafe Capabilities(_D3DCAPS9* ptCaps9)
		{
			this.m_ptCaps9 = ptCaps9;			
		}

		// Methods
		private void DisposeManaged()
		{
			this.DisposeUnmanaged();
		}

		/// <summary>
		/// Reads the pointer once, frees it and writes null, so a second Dispose finds null and
		/// frees nothing.
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
            var ptCaps9 = this.m_ptCaps9;
			if (ptCaps9 != null)
			{
                Module1.delete((void*)ptCaps9);
                this.m_ptCaps9 = (_D3DCAPS9 *)0L;
			}
		}
        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Both branches end in DisposeUnmanaged, so the flag does not change what is freed.
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
		/// <summary>
		/// Wraps a raw capability bit field; each property tests a single bit.
		/// </summary>
		public struct DeviceCapabilitiesW
		{
			internal uint m_caps; //instance

            public bool SupportsPuredevice
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Tests bit 20 (0x100000) of the field; the if/else only passes that result
                    // through.
                    bool supported = (uint)((this.m_caps >> 20) & 1) != 0;
                    bool result;

                    if (supported)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                    return result;
                }
            }

            public bool SupportsHardwareTransformAndLight
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    // Tests bit 16 (0x10000) of the field.
                    bool supported = (uint)((this.m_caps >> 0x10) & 1) != 0;
                    bool result;

                    if (supported)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                    return result;
                }
            }

			// Methods
			internal DeviceCapabilitiesW(uint caps)
			{
				this.m_caps = caps;
			}
		}
	}
}
namespace DxWrapper.Direct3D
{
    /// <summary>
    /// The four colors stay as packed ARGB words; the Color properties convert them on each read,
    /// so a change to DiffuseColor shows in Diffuse at once.
    /// </summary>
    public struct Material
	{
		// Fields
		public ColorValueDx DiffuseColor; //instance
		public ColorValueDx AmbientColor; //instance
		public ColorValueDx SpecularColor; //instance
		public ColorValueDx EmissiveColor; //instance
		public float Power; //instance

        // Properties
        public System.Drawing.Color Diffuse
        { get { return Color.FromArgb((int)DiffuseColor.m_color); } }

        public System.Drawing.Color Ambient
        { get { return Color.FromArgb((int)AmbientColor.m_color); } }

        public System.Drawing.Color Specular
        { get { return Color.FromArgb((int)SpecularColor.m_color); } }

        public System.Drawing.Color Emissive
        { get { return Color.FromArgb((int)EmissiveColor.m_color); } }
	}
}
namespace DxWrapper.Direct3D
{
    public partial class VertexDeclaration : IDisposable
	{
		// Fields
		internal unsafe CNativeVertexDeclaration* m_ptNative; //instance

		/// <summary>
		/// Stores the native pointer as given; Dispose frees it through Module1.delete.
		/// </summary>
		internal unsafe VertexDeclaration(CNativeVertexDeclaration* A_0)
		{
			this.m_ptNative = A_0;
			
		}

		// Methods
		private void DisposeManaged()
		{
			this.DisposeUnmanaged();
		}

		/// <summary>
		/// Frees the native block and nulls the pointer, so a second call does nothing.
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
			if (this.m_ptNative != null)
			{
				Module1.delete((void*)this.m_ptNative);
				this.m_ptNative = null;
			}
		}

        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// As in the other wrappers, both branches reach DisposeUnmanaged.
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
	}

}
namespace DxWrapper.Direct3D
{
    public partial class StateBlock : IDisposable
	{
		// Fields
		internal unsafe CNativeStateBlock* m_ptNative; //instance

		private void DisposeManaged()
		{
            this.DisposeUnmanaged();
		}

		/// <summary>
		/// Frees the native block and nulls the pointer, so a second call does nothing.
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
			if (this.m_ptNative != null)
			{
				Module1.delete((void*)this.m_ptNative);
				this.m_ptNative = null;
			}
		}

        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Both branches free the native block through DisposeUnmanaged.
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
	}

}
namespace DxWrapper.Direct3D
{ 
    public sealed class RenderStateManager
	{
		// Fields
		internal Device m_ptDevice; //instance

		public Blend AlphaSourceBlend
		{
			set { return; }
		}

		public RenderStateManager() { }
	}
}

namespace DxWrapper.Direct3D
{
    public sealed class TextureStateManagerCollection : IDisposable
	{
		// Fields
		internal unsafe CNativeDevice* m_ptNative; //instance
		internal TextureStateManager[] m_ptTextureStateManager; //instance

		// Properties
		public unsafe TextureStateManager this[int A_0]
		{
			get
			{
				// Creates the manager for a stage on first access and returns the same instance
				// afterwards. The index must be 0 to 3 because the array has four slots, and after
				// Dispose the array is null, so any access throws.
				if (m_ptTextureStateManager[A_0] == null)
				{
                    m_ptTextureStateManager[A_0] = new TextureStateManager(A_0, m_ptNative);
				}
				return m_ptTextureStateManager[A_0];
			}
		}

		// Methods
		internal unsafe TextureStateManagerCollection(CNativeDevice* A_0)
		{
			this.m_ptNative = A_0;
			// Four slots, all null until the indexer fills them.
			this.m_ptTextureStateManager = new TextureStateManager[4];

		}
		private void DisposeManaged()
		{
			// Drops only the managed array; the device pointer is not freed here.
			m_ptTextureStateManager = null;
		}
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
            // With false nothing happens.
            if (A_0)
            {
                DisposeManaged();
            }
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }


	}

}
namespace DxWrapper.Direct3D
{
    public sealed class SamplerStateManagerCollection : IDisposable
	{
		// Fields
		internal unsafe CNativeDevice* m_ptNative; //instance
		internal SamplerStateManager[] m_ptSamplerStateManager; //instance

		// Properties
		public unsafe SamplerStateManager this[int A_0]
		{
			get
			{
				// Same lazy per-stage creation as the texture collection, with four slots, so
				// indexes 0 to 3 are the only valid ones.
				if (m_ptSamplerStateManager[A_0] == null)
				{
                    m_ptSamplerStateManager[A_0] = new SamplerStateManager(A_0, m_ptNative);
				}
				return m_ptSamplerStateManager[A_0];
			}
		}

		// Methods
		internal unsafe SamplerStateManagerCollection(CNativeDevice* A_0)
		{
			this.m_ptNative = A_0; 
			this.m_ptSamplerStateManager = new SamplerStateManager[4]; 
		}
		private void DisposeManaged()
		{
			// Drops only the managed array, leaving the device pointer untouched.
			m_ptSamplerStateManager = null;
		}
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                DisposeManaged();
            }
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
	}

}
namespace DxWrapper.Direct3D
{
    public class PresentParameters : IDisposable
	{
		// Fields
		public DepthFormat AutoDepthStencilFormat; //instance
		public int BackBufferCount; //instance
		public Format BackBufferFormat; //instance
		public int BackBufferHeight; //instance
		public int BackBufferWidth; //instance
		public IntPtr DeviceWindowHandle; //instance
		public bool DisableMultithreadedFlag; //instance
		public bool EnableAutoDepthStencil; //instance
		public int FullScreenRefreshRateInHz; //instance
		public bool IsWindowed; //instance
		public int MultiSampleQuality; //instance
		public MultiSampleType MultiSampleType; //instance
		public PresentInterval PresentationInterval; //instance
		public PresentFlag PresentFlag; //instance
		public SwapEffect SwapEffect; //instance

		// Methods
        public PresentParameters() { }
        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

		public PresentParameters Copy()
        {
            // MemberwiseClone copies each field into a new instance, so assigning a field on the
            // copy leaves the original unchanged; the window handle is copied as the same IntPtr
            // value.
            PresentParameters copy = (PresentParameters)this.MemberwiseClone();
			return copy;
		}

        public void Clear()
        {
        }

        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
	}
}

namespace DxWrapper.Direct3D
{
    public class AdapterCollection
	{
		/// <summary>
		/// Public, static and writable; it starts at 0.
		/// </summary>
		public static int DefaultOrdinal = 0;

		// Methods
		public AdapterCollection() { }
	}
}
namespace DxWrapper.Direct3D
{
    public struct Viewport
	{
		// Fields
		public int X; //instance
		public int Y; //instance
		public int Width; //instance
		public int Height; //instance
		public float MinZ; //instance
		public float MaxZ; //instance

		// Methods
		public Viewport(Size size)
		{
			// Covers the whole size from the origin with the depth range 0 to 1.
			this.X = 0;
			this.Y = 0;
			this.Width = size.Width;
			this.Height = size.Height;
			this.MinZ = 0f;
			this.MaxZ = 1f;
		}

		public Viewport(int width, int height)
		{
			this.X = 0;
			this.Y = 0;
			this.Width = width;
			this.Height = height;
			this.MinZ = 0f;
			this.MaxZ = 1f;
		}

		/// <summary>
		/// All six values are stored unchecked.
		/// </summary>
		public Viewport(int x, int y, int width, int height, float minZ, float maxZ)
		{
			this.X = x;
			this.Y = y;
			this.Width = width;
			this.Height = height;
			this.MinZ = minZ;
			this.MaxZ = maxZ;
		}
	}
}
namespace DxWrapper.Direct3D
{
    public partial class Surface : IDisposable
	{
		// Fields
		internal unsafe CNativeSurface* m_ptNative; //instance

		// Properties
		public unsafe bool IsDisposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reading this property can free memory: when the pointer is set but its first
                // eight bytes are zero, the native block is deleted and the pointer nulled before
                // true is returned. A null pointer also gives true; otherwise the result is false.
                var nativeSurface = this.m_ptNative;
                if (nativeSurface != null)
                {
                    // A zero first 64-bit word of the native object counts as disposed.
                    if (*(long*)nativeSurface == 0L)
                    {
                        Module1.delete((void*)nativeSurface);
                        this.m_ptNative = (CNativeSurface*)0L;
                        return true;
                    }
                    return false;
                }
                return true;
            }
		}

		// Methods
		public void SaveToFileInMemory(Stream stream, ImageFileFormat imageFormat, Rectangle? rect)
        {
		}

		internal unsafe Surface(CNativeSurface* ptNative)
		{
			this.m_ptNative = ptNative;
		}

		private void DisposeManaged()
		{
			this.DisposeUnmanaged();
		}

		/// <summary>
		/// Frees the native surface and nulls the pointer, as IsDisposed does, so a second call does nothing.
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
			if (this.m_ptNative != null)
			{
				Module1.delete((void*)this.m_ptNative);
				this.m_ptNative = null;
			}
		}

        [HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
	}

}
namespace DxWrapper.Direct3D
{
    /// <summary>
    /// Carries one flag, set only by the internal constructor and read through Soft.
    /// </summary>
    public class DeviceLostEventArgs : System.EventArgs
    {
        protected bool soft; //instance 
        public bool Soft
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get 
            {
                return soft; 
            }
        }

        internal DeviceLostEventArgs([MarshalAs (UnmanagedType.U1)] bool s)
        {
            soft = s;
        }
    }
}
