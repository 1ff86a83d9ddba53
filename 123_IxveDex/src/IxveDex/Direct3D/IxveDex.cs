/*
 * Wraps native Direct3D objects in managed classes, most of which keep a raw pointer to a native
 * counterpart. The disposable classes share one shape: Dispose() calls Dispose(true) and then
 * suppresses finalization, and Dispose(bool) sends both branches to a release routine. Device is
 * the hub. Its constructor hands its arguments to Create, it exposes the light collection and the
 * render, texture and sampler state managers, and it holds seventeen shared vertex declarations
 * built by CreateVertexDeclarations and released by DisposeVertexDeclarations. Texture can be
 * built, or reloaded into an existing instance, through Module1 helpers that receive the target
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using Microsoft.VisualC;
using System.Drawing;
using System.Resources;
using System.IO;

namespace DxWrapper.Direct3D
{
    public partial class Device : IDisposable
	{
		public event EventHandler DeviceLost;
		public event EventHandler DeviceReset;

		/// <summary>
		/// Shared vertex declarations. They stay null until CreateVertexDeclarations assigns them,
		/// and DisposeVertexDeclarations disposes whichever ones are set.
		/// </summary>
		public VertexDeclaration Position;
		public VertexDeclaration PositionColored;
		public VertexDeclaration PositionTextured;
		public VertexDeclaration PositionTextured4;
		public VertexDeclaration PositionNormal;
		public VertexDeclaration PositionNormalTextured;
		public VertexDeclaration PositionNormalTextured2;
		public VertexDeclaration PositionNormalColoredTextured;
		public VertexDeclaration PositionNormalColoredTextured2;
		public VertexDeclaration PositionNormalIndexed;
		public VertexDeclaration PositionIndexed;
		public VertexDeclaration PositionColoredIndexed;
		public VertexDeclaration BodyFlatIndexed;
		public VertexDeclaration BodyPhongIndexed;
		public VertexDeclaration TransformedColored;
		public VertexDeclaration TransformedTextured;
		public VertexDeclaration TransformedColoredTextured;

		/// <summary>
		/// Pointer to the native device. TextureStateManager, SamplerStateManager and
		/// LightCollection keep a pointer of the same type but do not release it in their own
		/// dispose paths.
		/// </summary>
		internal unsafe CNativeDevice* m_ptNative;
		internal Viewport m_viewport;
		internal LightCollection m_LightCollection;
		internal TextureStateManagerCollection m_TextureState;
		internal SamplerStateManagerCollection m_SamplerState;
		/// <summary>
		/// Primitive type of the current draw batch; EndDrawPrimitives sets it to 0 after flushing.
		/// </summary>
		internal uint primitiveType;
		internal unsafe IDirect3DVertexDeclaration9* facetsVD;
		internal int facetsStride;
		internal MeshRenderingSet facetsSet;
		/// <summary>
		/// Current declaration as cached here; SetVertexDeclaration reads it to decide whether a
		/// change is needed and what to return.
		/// </summary>
		internal VertexDeclaration m_vertexDeclaration;
		/// <summary>
		/// Created together with the Device and readonly, so RenderState always returns this same
		/// non-null instance.
		/// </summary>
		internal readonly RenderStateManager m_RenderStateManager = new RenderStateManager();

		/// <summary>
		/// Passes every argument unchanged to Create; if Create throws, the exception reaches the
		/// caller and no Device is returned.
		/// </summary>
		public Device(int adapter, DeviceType deviceType, IntPtr renderWindowHandle, CreateFlags createFlags, PresentParameters presentParameters)
		{
			this.Create(adapter, deviceType, renderWindowHandle, createFlags, presentParameters);
		}

		/// <summary>
		/// Both dispose branches end in Destroy, so explicit disposal and the disposing == false
		/// path perform identical teardown.
		/// </summary>
		private void DisposeManaged()
		{
			this.Destroy();
		}

		private void DisposeUnmanaged()
		{
			this.Destroy();
		}

		public LightCollection Lights
		{
			get
			{
				return this.m_LightCollection;
			}
		}

		public Viewport Viewport
		{
			get
			{
				return this.m_viewport;
			}
		}

		public RenderStateManager RenderState
		{
			get
			{
				return this.m_RenderStateManager;
			}
		}

		public TextureStateManagerCollection TextureState
		{
			get
			{
				return this.m_TextureState;
			}
		}

		public SamplerStateManagerCollection SamplerState
		{
			get
			{
				return this.m_SamplerState;
			}
		}

		/// <summary>
		/// Copies the delegate to a local first, so a handler removed on another thread between the
		/// null check and the call cannot trigger a NullReferenceException.
		/// </summary>
		protected void raise_DeviceLost(object value0, EventArgs value1)
		{
			EventHandler handler = this.DeviceLost;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// Same local-copy pattern as raise_DeviceLost, used for the reset notification.
		/// </summary>
		protected void raise_DeviceReset(object value0, EventArgs value1)
		{
			EventHandler handler = this.DeviceReset;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// Flushes before clearing primitiveType so that pending primitives are drawn with the type
		/// they were queued under.
		/// </summary>
		public void EndDrawPrimitives()
		{
			this.FlushDrawPrimitives();
			this.primitiveType = 0u;
		}

		internal unsafe void CreateVertexDeclarations()
		{
			// Each VertexElement gives stream, byte offset, data type, method, usage and usage
			// index, and each array ends with VertexElement.VertexDeclarationEnd as Direct3D 9
			// requires. Offsets are the running sum of the earlier element sizes in the same
			// stream: Float1 takes 4 bytes, Float2 8, Float3 12, Float4 16 and Color 4. Position
			// alone is a single Float3, a 12-byte vertex.
			VertexElement[] positionElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.Position = new VertexDeclaration(this, positionElements);
			// Color follows the 12-byte position at offset 12, giving a 16-byte vertex.
			VertexElement[] positionColoredElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionColored = new VertexDeclaration(this, positionColoredElements);
			// Texture coordinates at 12 make a 20-byte vertex.
			VertexElement[] positionTexturedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionTextured = new VertexDeclaration(this, positionTexturedElements);
			// Four Float2 texture sets with usage indices 0 to 3 sit at 12, 20, 28 and 36, since
			// each adds 8 bytes, for a 44-byte vertex. Resizing one set means shifting every later
			// offset.
			VertexElement[] positionTextured4Elements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				new VertexElement(0, 20, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
				new VertexElement(0, 28, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 2),
				new VertexElement(0, 36, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 3),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionTextured4 = new VertexDeclaration(this, positionTextured4Elements);
			// Normal at 12 after the position; 24 bytes per vertex.
			VertexElement[] positionNormalElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionNormal = new VertexDeclaration(this, positionNormalElements);
			// Position at 0, normal at 12 and texture at 24, ending at 32 bytes.
			VertexElement[] positionNormalTexturedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				new VertexElement(0, 24, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionNormalTextured = new VertexDeclaration(this, positionNormalTexturedElements);
			// Each element is in its own stream at offset 0. Position, normal and a single-float
			// texture coordinate therefore come from three vertex buffers bound to streams 0, 1
			// and 2.
			VertexElement[] positionNormalTextured2Elements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(1, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				new VertexElement(2, 0, DeclarationType.Float1, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionNormalTextured2 = new VertexDeclaration(this, positionNormalTextured2Elements);
			// Color takes 4 bytes at 24, which pushes the texture coordinates to 28 and the vertex
			// to 36 bytes.
			VertexElement[] positionNormalColoredTexturedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				new VertexElement(0, 24, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
				new VertexElement(0, 28, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionNormalColoredTextured = new VertexDeclaration(this, positionNormalColoredTexturedElements);
			// Position is alone in stream 0. Stream 1 holds normal at 0, color at 12 and texture
			// at 16, a 24-byte record per vertex.
			VertexElement[] positionNormalColoredTextured2Elements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(1, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				new VertexElement(1, 12, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
				new VertexElement(1, 16, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionNormalColoredTextured2 = new VertexDeclaration(this, positionNormalColoredTextured2Elements);
			// PositionNormal plus one Float1 texture coordinate at 24, for 28 bytes.
			VertexElement[] positionNormalIndexedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				new VertexElement(0, 24, DeclarationType.Float1, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionNormalIndexed = new VertexDeclaration(this, positionNormalIndexedElements);
			// A Float1 texture coordinate directly after the position at 12; 16 bytes.
			VertexElement[] positionIndexedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float1, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionIndexed = new VertexDeclaration(this, positionIndexedElements);
			// Color at 12, then a Float1 texture coordinate at 16; 20 bytes.
			VertexElement[] positionColoredIndexedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
				new VertexElement(0, 16, DeclarationType.Float1, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.PositionColoredIndexed = new VertexDeclaration(this, positionColoredIndexedElements);
			// Position in stream 0 and four Float3 texture coordinates in stream 1 at 0, 12, 24
			// and 36, so each stream-1 record is 48 bytes.
			VertexElement[] bodyFlatIndexedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(1, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				new VertexElement(1, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
				new VertexElement(1, 24, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 2),
				new VertexElement(1, 36, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 3),
				VertexElement.VertexDeclarationEnd
			};
			this.BodyFlatIndexed = new VertexDeclaration(this, bodyFlatIndexedElements);
			// Like BodyFlatIndexed, but stream 0 also carries a normal at 12. That makes its
			// records 24 bytes, while stream 1 stays at 48.
			VertexElement[] bodyPhongIndexedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0),
				new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0),
				new VertexElement(1, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				new VertexElement(1, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 1),
				new VertexElement(1, 24, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 2),
				new VertexElement(1, 36, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 3),
				VertexElement.VertexDeclarationEnd
			};
			this.BodyPhongIndexed = new VertexDeclaration(this, bodyPhongIndexedElements);
			// PositionTransformed uses a Float4 of 16 bytes, so color starts at 16 and the vertex
			// is 20 bytes. Such vertices are already in screen space and bypass the vertex
			// transform.
			VertexElement[] transformedColoredElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.PositionTransformed, 0),
				new VertexElement(0, 16, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.TransformedColored = new VertexDeclaration(this, transformedColoredElements);
			// Texture coordinates at 16 after the 16-byte transformed position; 24 bytes.
			VertexElement[] transformedTexturedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.PositionTransformed, 0),
				new VertexElement(0, 16, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.TransformedTextured = new VertexDeclaration(this, transformedTexturedElements);
			// Color occupies 16 to 20 and texture 20 to 28; 28 bytes per vertex.
			VertexElement[] transformedColoredTexturedElements = new VertexElement[]
			{
				new VertexElement(0, 0, DeclarationType.Float4, DeclarationMethod.Default, DeclarationUsage.PositionTransformed, 0),
				new VertexElement(0, 16, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0),
				new VertexElement(0, 20, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0),
				VertexElement.VertexDeclarationEnd
			};
			this.TransformedColoredTextured = new VertexDeclaration(this, transformedColoredTexturedElements);
		}
		/// <summary>
		/// Checks each field before disposing it, because any of them can still be null if
		/// CreateVertexDeclarations never ran or threw partway through.
		/// </summary>
		internal void DisposeVertexDeclarations()
		{
			// A single IDisposable local is reused for all seventeen fields.
			IDisposable declaration = this.Position;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionColored;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionTextured;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionTextured4;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionNormal;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionNormalTextured;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionNormalTextured2;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionNormalColoredTextured;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionNormalColoredTextured2;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionNormalIndexed;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionIndexed;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.PositionColoredIndexed;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.BodyFlatIndexed;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.BodyPhongIndexed;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.TransformedColored;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.TransformedTextured;
			if (declaration != null)
			{
				declaration.Dispose();
			}
			declaration = this.TransformedColoredTextured;
			if (declaration != null)
			{
				declaration.Dispose();
			}
		}

		public VertexShader VertexShader
		{
			set
			{
			}
		}

		public PixelShader PixelShader
		{
			set
			{
			}
		}

		/// <summary>
		/// Returns the declaration that was current and changes it only when the new one differs.
		/// Passing the returned value back in later restores the earlier state. For example, with A
		/// current, SetVertexDeclaration(B) sets B and returns A, and SetVertexDeclaration(A) then
		/// switches back.
		/// </summary>
		public VertexDeclaration SetVertexDeclaration(VertexDeclaration value)
		{
			VertexDeclaration vertexDeclaration = this.m_vertexDeclaration;
			VertexDeclaration result = vertexDeclaration;
			if (vertexDeclaration != value)
			{
				this.VertexDeclaration = value;
			}
			return result;
		}

		/// <summary>
		/// Both branches reach Destroy, so the value of disposing does not change what is released.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		/// <summary>
		/// After full disposal, suppressing finalization keeps the runtime from running the
		/// disposing == false path a second time.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class OcclusionQuery : IDisposable
	{
		/// <summary>
		/// Native query pointer; both dispose branches below hand off to ass.
		/// </summary>
		internal unsafe CNativeOcclusionQuery* m_ptNative;

		private void DisposeManaged()
		{
			this.ass();
		}

		/// <summary>
		/// Both branches call ass, directly or through DisposeManaged, so either path releases the
		/// same way.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ass();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class Mesh : IDisposable
	{
		internal Device m_device;

		internal unsafe CNativeMesh* m_ptNative;

		/// <summary>
		/// Stores the native mesh and the owning device as given; neither is checked for null here.
		/// </summary>
		internal unsafe Mesh(Device device, CNativeMesh* nativeMesh)
		{
			this.m_ptNative = nativeMesh;
			this.m_device = device;
		}

		private void DisposeManaged()
		{
			this.asu();
		}

		/// <summary>
		/// Both branches reach asu, so disposal works the same whether or not it comes from
		/// Dispose().
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.asu();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class Sprite : IDisposable
	{
		internal unsafe CNativeSprite* m_ptNative;

		private void DisposeManaged()
		{
			this.asw();
		}

		/// <summary>
		/// Both branches reach asw.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.asw();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class Font : IDisposable
	{
		internal unsafe CNativeFont* m_ptNative;

		private void DisposeManaged()
		{
			this.asy();
		}

		/// <summary>
		/// Both branches reach asy.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.asy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// The dispose methods have no work to do, so Dispose only suppresses finalization.
	/// </summary>
	public class Include : IDisposable
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public Include()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public class EffectHandle : IDisposable
	{
		/// <summary>
		/// Raw effect handle; Dispose does not release it.
		/// </summary>
		internal unsafe sbyte* m_Handle;

		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		/// <summary>
		/// Wraps the raw handle, so an EffectHandle built with the parameterless constructor
		/// reports IntPtr.Zero.
		/// </summary>
		public unsafe IntPtr NativePointer
		{
			get
			{
				return new IntPtr(this.m_Handle);
			}
		}

		internal unsafe EffectHandle(sbyte* handle)
		{
			this.m_Handle = handle;
		}

		/// <summary>
		/// Leaves the handle null, which NativePointer reports as IntPtr.Zero.
		/// </summary>
		internal unsafe EffectHandle()
		{
			this.m_Handle = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Holds no native state, so Dispose only suppresses finalization.
	/// </summary>
	public class EffectPool : IDisposable
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public EffectPool()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class Effect : IDisposable
	{
		internal Device device;

		/// <summary>
		/// Not set by the constructor, so Technique returns null until something assigns this
		/// field.
		/// </summary>
		internal EffectHandle m_technique;

		internal unsafe CNativeEffect* m_ptNative;

		private void DisposeManaged()
		{
			this.atg();
		}

		public EffectHandle Technique
		{
			get
			{
				return this.m_technique;
			}
		}

		/// <summary>
		/// Keeps the device and native effect pointer as given, without validation.
		/// </summary>
		internal unsafe Effect(Device device, CNativeEffect* ptNative)
		{
			this.device = device;
			this.m_ptNative = ptNative;
		}

		/// <summary>
		/// Both branches reach atg.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.atg();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Records which stage it addresses and the device pointer, and is not disposable, so it does
	/// not release the pointer.
	/// </summary>
	public sealed class TextureStateManager
	{
		internal int m_inStage;

		internal unsafe CNativeDevice* m_ptNative;

		internal unsafe TextureStateManager(int stage, CNativeDevice* nativeDevice)
		{
			this.m_inStage = stage;
			this.m_ptNative = nativeDevice;
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Same arrangement as TextureStateManager, keyed by sampler index instead of stage.
	/// </summary>
	public sealed class SamplerStateManager
	{
		internal int m_inIndex;

		internal unsafe CNativeDevice* m_ptNative;

		internal unsafe SamplerStateManager(int index, CNativeDevice* nativeDevice)
		{
			this.m_inIndex = index;
			this.m_ptNative = nativeDevice;
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class Texture : IDisposable
	{
		/// <summary>
		/// Receives the native texture pointer in the pointer-taking constructor, so image queries
		/// address the same native texture.
		/// </summary>
		public ImageInformation ImageInformation = default(ImageInformation);

		internal unsafe CNativeTexture* m_ptNative;

		/// <summary>
		/// Sets both this object's pointer and the ImageInformation pointer so that the two never
		/// refer to different textures.
		/// </summary>
		internal unsafe Texture(CNativeTexture* nativeTexture)
		{
			this.m_ptNative = nativeTexture;
			this.ImageInformation.m_ptNative = nativeTexture;
		}

		/// <summary>
		/// Creates an empty shell that CreateOrRestore fills through Module1.aio.
		/// </summary>
		internal Texture()
		{
		}

		/// <summary>
		/// Hands this instance and all the arguments to Module1.ain, which receives the object to
		/// fill.
		/// </summary>
		public Texture(Device device, byte[] image, int width, int height, int mipLevels, Usage usage, Format format, Pool memoryPool, Filter filter, Filter mipFilter, int colorKey, [MarshalAs(UnmanagedType.U1)] bool getImageInformation)
		{
			Module1.ain(this, device, image, width, height, mipLevels, usage, format, memoryPool, filter, mipFilter, colorKey, getImageInformation);
		}

		public Texture(Device device, Stream stream)
		{
			Module1.aio(this, device, stream);
		}

		/// <summary>
		/// Calls the same Module1.ain as the constructor, but on an existing instance, so
		/// references to that Texture held elsewhere stay the same object.
		/// </summary>
		public static void Restore(Texture texture, Device device, byte[] image, int width, int height, int mipLevels, Usage usage, Format format, Pool memoryPool, Filter filter, Filter mipFilter, int colorKey, [MarshalAs(UnmanagedType.U1)] bool getImageInformation)
		{
			Module1.ain(texture, device, image, width, height, mipLevels, usage, format, memoryPool, filter, mipFilter, colorKey, getImageInformation);
		}

		/// <summary>
		/// With texture null, a new empty Texture is created, stored through the ref and then
		/// filled. With a non-null texture, the same object is refilled and the caller's reference
		/// is unchanged.
		/// </summary>
		public static void CreateOrRestore(ref Texture texture, Device device, Stream stream)
		{
			if (texture == null)
			{
				texture = new Texture();
			}
			Module1.aio(texture, device, stream);
		}

		private void DisposeManaged()
		{
			this.ati();
		}

		/// <summary>
		/// Both branches reach ati.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ati();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class CubeTexture : IDisposable
	{
		internal unsafe CNativeCubeTexture* m_ptNative;

		/// <summary>
		/// Stores the native cube texture pointer as given.
		/// </summary>
		internal unsafe CubeTexture(CNativeCubeTexture* nativeCubeTexture)
		{
			this.m_ptNative = nativeCubeTexture;
		}

		private void DisposeManaged()
		{
			this.atk();
		}

		/// <summary>
		/// Both branches reach atk.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.atk();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	public partial class Line : IDisposable
	{
		internal unsafe CNativeLine* m_ptNative;

		private void DisposeManaged()
		{
			this.atm();
		}

		/// <summary>
		/// Both branches reach atm.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.atm();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Owns its native light; both dispose paths go through ReleaseNative.
	/// </summary>
	public class Light : IDisposable
	{
		internal unsafe CNativeLight* m_ptNative;

		private void DisposeManaged()
		{
			this.ReleaseNative();
		}

		/// <summary>
		/// Passes the pointer to Module1.delete and then nulls the field, so a second call finds
		/// null and does nothing.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			CNativeLight* ptNative = this.m_ptNative;
			if (ptNative != null)
			{
				Module1.delete((void*)ptNative);
				this.m_ptNative = null;
			}
		}

		internal unsafe Light(CNativeLight* nativeLight)
		{
			this.m_ptNative = nativeLight;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.ReleaseNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Holds sixteen light slots and the device pointer; disposal only drops the array.
	/// </summary>
	public sealed class LightCollection : IDisposable
	{
		internal Light[] m_Lights;

		internal unsafe CNativeDevice* m_ptNative;

		/// <summary>
		/// Releases the array reference without disposing any Light it holds.
		/// </summary>
		private void DisposeManaged()
		{
			this.m_Lights = null;
		}

		private void DisposeUnmanaged()
		{
		}

		internal unsafe LightCollection(CNativeDevice* nativeDevice)
		{
			this.m_ptNative = nativeDevice;
			// A fixed array of 16 entries, all null until lights are stored in it.
			this.m_Lights = new Light[16];
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Holds no native state, so Dispose only suppresses finalization.
	/// </summary>
	public class VertexShader : IDisposable
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public VertexShader()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace DxWrapper.Direct3D
{
	/// <summary>
	/// Holds no native state, so Dispose only suppresses finalization.
	/// </summary>
	public class PixelShader : IDisposable
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public PixelShader()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
