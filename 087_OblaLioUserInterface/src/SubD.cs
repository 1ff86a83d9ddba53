/*
 * Provides three separate display helpers. A table of vertex-value pairs keyed by body is wrapped
 * together with ten fixed colors and two point radii. A watermark turns text into a mesh in a
 * 72-point bold font, measures the mesh's extent, builds a transform from it, and computes a scale
 * that fits that extent into a given area. Curvature rendering caches comb lines grouped by curve
 * color, rebuilds them only when the sampling step changes, and draws each line twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Collections;
using static DxWrapper.CustomVertex;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Font = System.Drawing.Font;

namespace OblaLio.UserInterface
{
	using Mesh = DxWrapper.Mesh;

	/// <summary>
	/// Only holds the caller's table; Dispose drops the reference without touching its contents.
	/// </summary>
	public class SubDivProportionalDistancesInfo : IDisposable
	{
		internal SubDivProportionalDistancesInfo(Dictionary<INominalBody, List<Pair<IVertex, double>>> set)
		{
			this.set = set;
		}

		public void Dispose()
		{
			this.set = null;
		}

		public static SubDivProportionalDistancesInfo Create(Dictionary<INominalBody, List<Pair<IVertex, double>>> set)
		{
			return new SubDivProportionalDistancesInfo(set);
		}

		internal Dictionary<INominalBody, List<Pair<IVertex, double>>> set;
		public static ColorValue[] Colors;
		public float NearRadius = 3.5f;
		public float FarRadius = 2.5f;

		static SubDivProportionalDistancesInfo()
		{
			SubDivProportionalDistancesInfo.Colors = new ColorValue[]{
				ColorValue.FromArgb(255, 25, 171, 1), 
				ColorValue.FromArgb(255, 72, 176, 1), 
				ColorValue.FromArgb(255, 118, 182, 0), 
				ColorValue.FromArgb(255, 165, 187, 0), 
				ColorValue.FromArgb(255, 211, 192, 0), 
				ColorValue.FromArgb(255, 232, 178, 3), 
				ColorValue.FromArgb(255, 227, 143, 7), 
				ColorValue.FromArgb(255, 222, 109, 12), 
				ColorValue.FromArgb(255, 218, 75, 17), 
				ColorValue.FromArgb(255, 213, 41, 22)
			};
		}
	}

	public class WaterMark : Disposable
	{
		internal Mesh mesh;
		internal double waterMarkWidth;
		internal double waterMarkHeight;
		internal Transform4 transform;

		/// <summary>
		/// A watermark of the given text in the default watermark font (Arial); its mesh is built
		/// when it is first drawn.
		/// </summary>
		public WaterMark(string text)
		{
			this.text = text;
			this.fontName = "Arial";
		}

		public string Text
		{
			get
			{
				return this.text;
			}
		}

		public string FontName
		{
			get
			{
				return this.fontName;
			}
		}

		public void DisposeMesh()
		{
			if (this.mesh != null)
			{
				this.mesh.Dispose();
				this.mesh = null;
			}
		}

		/// <summary>
		/// Width and height are the extent of the mesh vertices in x and y. The scale makes the
		/// larger side 1.1, so a 5 by 1 mesh gets 1.1 / 5 = 0.22. With cos 1 and sin 0 the rotation
		/// is the identity.
		/// </summary>
		internal void CreateMesh()
		{
			double waterMarkScale;
			double cos = 1;
			double sin = 0;
			using (Font font = new Font(this.fontName, 72, FontStyle.Bold))
			{
				// These start values let the first vertex set each bound; a mesh with no vertices
				// leaves width and height at -2E+10.
				double minX = 1E+10;
				double maxX = -1E+10;
				double minY = 1E+10;
				double maxY = -1E+10;
				this.mesh = Gx.Device.CreateTextFromFont(font, this.text, 0.001f, 0f);
				using (MeshVertices wmVertices = this.mesh.GetVertices())
				{
					int index = 0;
					while (index < wmVertices.Count)
					{
						Vector3 vec3 = wmVertices[index].Position;
						if (minX > (double)vec3.X)
						{
							minX = (double)vec3.X;
						}
						if (minY > (double)vec3.Y)
						{
							minY = (double)vec3.Y;
						}
						if (maxX < (double)vec3.X)
						{
							maxX = (double)vec3.X;
						}
						if (maxY < (double)vec3.Y)
						{
							maxY = (double)vec3.Y;
						}
						index++;
					}
				}
				this.waterMarkWidth = maxX - minX;
				this.waterMarkHeight = maxY - minY;
			}
			if (this.waterMarkWidth > this.waterMarkHeight)
			{
				waterMarkScale = 1.1 / this.waterMarkWidth;
			}
			else
			{
				waterMarkScale = 1.1 / this.waterMarkHeight;
			}
			Point3D center = new Point3D(this.waterMarkWidth / 2, this.waterMarkHeight / 2, 0);
			Matrix transMatrix = Matrix.CreateRotation(cos, sin, 0, -sin, cos, 0) * Matrix.CreateTranslation(Point3D.Origin - center);
			transMatrix = transMatrix * Matrix.CreateScaleAboutPoint(waterMarkScale, center);
			this.transform = new Transform4(transMatrix);
		}

		internal Point3D Center
		{
			get
			{
				return new Point3D(this.waterMarkWidth / 2, this.waterMarkHeight / 2, 0);
			}
		}

		/// <summary>
		/// Returns the factor that fits the measured watermark inside nW by nH, which is the
		/// smaller of nW / width and nH / height. For example, a 4 by 1 mark in a 10 by 5 area has
		/// 1/4 below 5/10, so the width limits it and the result is 10 / 4 = 2.5.
		/// </summary>
		internal double GetScale(double nW, double nH)
		{
			double currentWidth = this.waterMarkWidth;
			double currentHeight = this.waterMarkHeight;
			double retWidth;
			double retHeight;
			if (currentWidth > currentHeight)
			{
				if (nH > nW)
				{
					retWidth = nW;
					retHeight = currentWidth;
				}
				else
				{
					double aspectRatio = nH / nW;
					if (currentHeight / currentWidth < aspectRatio)
					{
						retWidth = nW;
						retHeight = currentWidth;
					}
					else
					{
						retWidth = nH;
						retHeight = currentHeight;
					}
				}
			}
			else
			{
				if (nW > nH)
				{
					retWidth = nH;
					retHeight = currentHeight;
				}
				else
				{
					double aspectRatio = nW / nH;
					if (currentWidth / currentHeight < aspectRatio)
					{
						retWidth = nH;
						retHeight = currentHeight;
					}
					else
					{
						retWidth = nW;
						retHeight = currentWidth;
					}
				}
			}
			return retWidth / retHeight;
		}

		/// <summary>
		/// The finally block lets base disposal run even if releasing the mesh throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (this.mesh != null)
				{
					this.mesh.Dispose();
					this.mesh = null;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private string text;
		private string fontName;
	}

	public class CurvatureRendering
	{
		private double curvaturePixelSize;
		private double curvatureStep;
		private double curvatureMax;
		private Dictionary<Color, List<Pair<Point3D, Vector>>> curvatureRendering;

		public double CurvaturePixelSize
		{
			get
			{
				return this.curvaturePixelSize;
			}
		}

		/// <summary>
		/// Rebuilds only when step differs from the cached step; a new pixelSize on its own keeps
		/// the old combs. Each curve is sampled at step * pixelSize. Curves whose largest value is
		/// not above zero within Accuracy are skipped. The other curves' points join the list for
		/// their line color and raise the running maximum, and the method returns whether that
		/// maximum is positive.
		/// </summary>
		public bool UpdateCurvature(IDictionary<ISketchCurve, ObjectLineStyleData> curveLineStyleData, double step, double pixelSize, out double max)
		{
			// Since the fields start at zero, a call with step 0 before any rebuild computes
			// nothing and returns false.
			if (this.curvatureStep != step)
			{
				this.curvatureRendering = new Dictionary<Color, List<Pair<Point3D, Vector>>>();
				this.curvatureMax = -1.0;
				double pixelScale = step * pixelSize;
				foreach (KeyValuePair<ISketchCurve, ObjectLineStyleData> pair in curveLineStyleData)
				{
					Color color = pair.Value.Color;
					ISketchCurve sketchCurve = pair.Key;
					double curveMax;
					double offsetOrigin;
					IList<Pair<Point3D, Vector>> curvatures;
					if (EdgeHelper.TryGetCurvatures(sketchCurve.TrimmedCurve, pixelScale, out curvatures, out offsetOrigin, out curveMax) && Accuracy.CompareLength(curveMax, 0.0) > 0)
					{
						if (this.curvatureMax < curveMax)
						{
							this.curvatureMax = curveMax;
						}
						List<Pair<Point3D, Vector>> list;
						if (!this.curvatureRendering.TryGetValue(color, out list))
						{
							list = new List<Pair<Point3D, Vector>>();
							this.curvatureRendering.Add(color, list);
						}
						list.AddRange(curvatures);
					}
				}
				// If nothing was collected, the cache is dropped and the step is set to -1 so the
				// next call tries again; max stays -1 and the call returns false.
				if (this.curvatureRendering.Count > 0)
				{
					this.curvatureStep = step;
					this.curvaturePixelSize = pixelSize;
				}
				else
				{
					this.curvatureRendering = null;
					this.curvatureStep = -1.0;
				}
			}
			max = this.curvatureMax;
			return max > 0.0;
		}

		/// <summary>
		/// Each comb vector is multiplied by height / max, so height 40 and max 0.5 give 80. For
		/// each color the lines are drawn first in white at alpha 100 and then in that color, so
		/// the colored pass is drawn over the white one.
		/// </summary>
		public void DrawCurvature(GraphicsScene scene, double max, double height)
		{
			if (this.curvatureRendering != null)
			{
				Color white = Color.FromArgb(100, Color.White);
				Gx.Device.BeginThickLine(false, false, false);
				double scaleFactor = height / max;
				foreach (KeyValuePair<Color, List<Pair<Point3D, Vector>>> pair in this.curvatureRendering)
				{
					Color color = pair.Key;
					foreach (Pair<Point3D, Vector> pair2 in pair.Value)
					{
						Point3D point = pair2.First;
						Point3D point2 = point + pair2.Second * scaleFactor;
						Gx.Device.DrawThickLine(point, point2, -4, white);
					}
					foreach (Pair<Point3D, Vector> pair3 in pair.Value)
					{
						Point3D point3 = pair3.First;
						Point3D point4 = point3 + pair3.Second * scaleFactor;
						Gx.Device.DrawThickLine(point3, point4, -1, color);
					}
				}
				Gx.Device.EndThickLine();
			}
		}
	}
}
