/*
 * Shows a mesh body on the graphics device and keeps two optional textures alongside it: an image
 * texture mapped through per-vertex UVs, and a small facet-colour texture that holds one colour
 * per facet. Facet colours are written through a grow-only pixel buffer that is static, so every
 * instance shares it. The colour updates dispose the facet texture whenever the device call hands
 * back no colour list. Changing the image texture or widening the vertex stride throws away the
 * built body mesh so that it is rebuilt.
 */
using System;
using System.Collections.Generic;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class MeshDisplay : BodyDisplay
	{
		/// <summary>
		/// Static and only ever grown, so a large mesh leaves a large buffer that every later
		/// instance reuses.
		/// </summary>
		private static int[] colorMap;
		internal Texture facetColorTexture;
		internal Pair<int, ColorValue>[] facetColor;
		internal Texture meshTexture;
		internal MeshTexture meshTextureData;
		internal Vector4[] latticeEdges;

		internal MeshDisplay()
		{
			partDisplay = new PartDisplay(null);
			partDisplay.strideSize = CustomVertex.PositionNormalTextured3.StrideSize;
		}

		internal MeshDisplay(IMesh mesh, bool buildEdgeRendering)
		{
			if (mesh != null)
				pendingTransform = mesh.MasterTransform;
			this.buildEdgeRendering = buildEdgeRendering;
			partDisplay = new PartDisplay(null);
			partDisplay.strideSize = CustomVertex.PositionNormalTextured3.StrideSize;
		}

		/// <summary>
		/// A display with no body is always reported as current.
		/// </summary>
		public override bool IsUpToDate()
		{
			if (body == null)
				return true;
			return (this.updateState == body.Definition.UpdateState);
		}

		public override void EnsureGraphics()
		{
			if (!(partDisplay.meshReady))
			{
				base.EnsureGraphics();
				runtimeUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
			}
		}

		/// <summary>
		/// When the texture data changes, the built mesh is disposed so that it is rebuilt with the
		/// new UVs. Passing null resets the UVs and leaves no image texture.
		/// </summary>
		internal void CheckUpdateMeshTexTure(MeshTexture mt)
		{
			int strideSize = CustomVertex.PositionNormalTextured3.StrideSize;
			if (meshTextureData != mt)
			{
				DisposeBodyMesh();
				if (meshTexture != null)
				{
					meshTexture.Dispose();
					meshTexture = null;
				}
				if (mt != null)
				{
					ConnectedMesh.UpdateUV(mt.VertexParams, mt.DefaultParam);
					System.Drawing.Bitmap b = mt.Image;
					meshTexture = Gx.Device.CreateTexture(b);
				}
				else
					ConnectedMesh.UpdateUV((IList<KeyValuePair<int, ParamUV>>)null, default(ParamUV));
				meshTextureData = mt;
			}
			ValidateBodyMesh(strideSize);
		}

		/// <summary>
		/// Only widens the stride, never narrows it, and returns true when the mesh was discarded
		/// for a rebuild.
		/// </summary>
		public override bool ValidateBodyMesh(int strideSize)
		{
			if (partDisplay.strideSize < strideSize)
			{
				DisposeBodyMesh();
				partDisplay.strideSize = strideSize;
				return true;
			}
			return false;
		}

		internal int[] ColorMap
		{
			get
			{
				// Needs facetColorTexture to be set already. The array is reallocated only when
				// the texture has more pixels than the array holds.
				if (colorMap == null || colorMap.Length < facetColorTexture.Width * facetColorTexture.Height)
					colorMap = new int[facetColorTexture.Width * facetColorTexture.Height];
				return colorMap;
			}
		}

		/// <summary>
		/// Chooses a power-of-two size that is at least 4 wide and holds one pixel per facet. For
		/// 100 facets: ceil(sqrt 100) = 10 gives a width of 16, and ceil(100/16) = 7 gives a height
		/// of 8, so 128 pixels.
		/// </summary>
		void CreateTexture()
		{
			while (true)
			{
				double squareSize = this.FacetCount;
				double length = Math.Ceiling(Math.Sqrt(squareSize));
				int side = 1 << (int)(Math.Ceiling(Math.Log(length, 2))); // round up to next power of 2
				if (side < 4)
					side = 4;
				length = Math.Ceiling(squareSize / side);
				int other = 1 << (int)(Math.Ceiling(Math.Log(length, 2))); // round up to next power of 2
				facetColorTexture = Gx.Device.CreateTexture(side, other, 1, DxWrapper.Usage.None, DxWrapper.Format.A8R8G8B8);
				break;
			}
		}

		internal void UpdateFacetColor(Pair<int, ColorValue>[] facetColor)
		{
			this.facetColor = facetColor;
			if (facetColor == null)
			{
				if (facetColorTexture != null)
				{
					facetColorTexture.Dispose();
					facetColorTexture = null;
				}
			}
			else
			{
				if (facetColorTexture == null)
					CreateTexture();
				Gx.Device.UpdateFacetColorMap(facetColorTexture, ColorMap, facetColor);
			}
		}

		/// <summary>
		/// With a null colour and no texture, nothing changes. Otherwise a null colour becomes
		/// ColorValue.Empty for the given facets. Always returns true.
		/// </summary>
		internal bool UpdateFacetColor(System.Drawing.Color? color, ICollection<int> facets, out Pair<int, ColorValue>[] outColors)
		{
			if (color == null && facetColorTexture == null)
				outColors = null;
			else
			{
				ColorValue colorValue;
				if (color == null)
					colorValue = ColorValue.Empty;
				else
					colorValue = ColorValue.FromColor(color.Value);
				bool newFacetColor = false;
				if (facetColorTexture == null)
				{
					CreateTexture();
					newFacetColor = true;
				}
				Gx.Device.UpdateFacetColorMap(facetColorTexture, ColorMap, facetColor, colorValue, facets, newFacetColor, out outColors);
				// A null result means no facet keeps a colour, so the texture is freed.
				if (outColors == null)
				{
					facetColorTexture.Dispose();
					facetColorTexture = null;
				}
				else
					facetColor = outColors;
			}
			return true;
		}

		internal void OnDeleteMeshFacet(ConnectedMesh mesh)
		{
			this.meshBox = mesh.BoundingBox;
			this.meshFacetCount = mesh.Faces.Count;
			// Each face gets three vertices of its own, with none shared.
			this.meshVertexCount = meshFacetCount * 3;
			EnsureGraphics();
		}

		internal bool UpdateFacetColor(Pair<int, ColorValue>[] inColors, bool reset, out Pair<int, ColorValue>[] outColors)
		{
			if (facetColorTexture == null)
			{
				CreateTexture();
				// A fresh texture holds no earlier colours, so the whole map has to be written.
				reset = true;
			}
			Gx.Device.UpdateFacetColorMap(facetColorTexture, ColorMap, facetColor, inColors, reset, out outColors);
			if (outColors == null)
			{
				facetColorTexture.Dispose();
				facetColorTexture = null;
			}
			else
				facetColor = outColors;
			return true;
		}

		/// <summary>
		/// Frees only the facet texture; the image texture and facetColor are kept until Dispose.
		/// </summary>
		public override void DisposeGraphics()
		{
			base.DisposeGraphics();
			if (facetColorTexture != null)
			{
				facetColorTexture.Dispose();
				facetColorTexture = null;
			}
		}

		override protected void Dispose(bool disposing)
		{
			if (facetColorTexture != null)
			{
				facetColorTexture.Dispose();
				facetColorTexture = null;
			}
			if (meshTexture != null)
			{
				meshTexture.Dispose();
				meshTexture = null;
			}
			facetColor = null;
			base.Dispose(disposing);
		}
	}
}
