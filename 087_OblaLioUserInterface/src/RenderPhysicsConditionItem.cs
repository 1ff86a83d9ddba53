/*
 * Supplies render records for physics conditions and contacts, and a hit test that finds a
 * condition's anchor sphere or arrow under the cursor. GetSelectionHit fetches the condition's
 * PcGraphics from the scene and sizes its pick tolerances from pixel size, DPI and zoom. It tests
 * the anchor spheres first and returns the hit nearest along the ray, then tries the arrows.
 * Arrows are tested either as one segment between two anchors or as meshes placed by each
 * PcArrow's frame, which the PcArrow constructor precomputes along with the mesh id and colors.
 */
using System;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
internal partial class PhysicsConditionRenderItem
{
	internal bool Visible;
	internal PcGraphics graphics;
	internal IPhysicsConditionDisplay Display;
	/// <summary>
	/// Records the runtime type of the first display passed to the constructor; later constructions
	/// leave it unchanged.
	/// </summary>
	internal static Type type = typeof(StubType);

	internal PhysicsConditionRenderItem(IPhysicsConditionDisplay display)
	{
		if (type == typeof(StubType))
		{
			type = display.GetType();
		}
		this.Display = display;
		this.Visible = true;
	}

	internal static SelectionHit GetSelectionHit(IPhysicsConditionDisplay pc, int index, GraphicsScene scene, ICursorRay cursorRay, bool checkAnchor, bool checkArrow)
	{
		PcGraphics graphics;
		GraphicsScene.GetGraphics(scene.HostWindow, pc, out graphics);
		// Tolerances shrink once zoom passes clampMax. At zoom 4, clamp is 2/4 = 0.5, which halves
		// pixel; at zoom 2 or less, clamp stays 1.
		double clamp = 1.0;
		double clampMax = scene.IsPerspectiveView ? 2 : 2;
		if (scene.Zoom > clampMax)
			clamp = clampMax / scene.Zoom;
		double pixel = clamp * scene.PixelSize * scene.DpiScale;
		double arrowWidth = pixel * 4 * 2;
		int closestIdx = -1;
		double param;
		double closestParam = double.MaxValue;
		if (checkAnchor && graphics.spheres != null)
		{
			// With an index, only that sphere is tested and its Visible flag is not read.
			// Otherwise the visible sphere nearest along the ray wins.
			if (index >= 0)
			{
				var sphere = graphics.spheres[index];
				if (scene.GetSphereIntersection(sphere.Anchor, arrowWidth, cursorRay.Ray, out param))
				{
					closestIdx = index;
					closestParam = param;
				}
			}
			else
			{
				int sphereIdx = 0;
				foreach (var sphere in graphics.spheres)
				{
					if (sphere.Visible && scene.GetSphereIntersection(sphere.Anchor, arrowWidth, cursorRay.Ray, out param))
					{
						if (closestParam > param)
						{
							closestIdx = sphereIdx;
							closestParam = param;
						}
					}
					sphereIdx++;
				}
			}
			if (closestIdx >= 0)
				return new SelectionHit(pc, graphics.spheres[closestIdx].Anchor, closestParam);
		}
		// Reaching here means no anchor was hit, so closestIdx and closestParam still hold their
		// starting values.
		if (checkArrow)
		{
			// An EmBc condition with exactly two anchors is picked as the straight segment between
			// them, within half of hsDiam scaled by the ray's pixel size.
			if (pc.PhysicsConditionType == PhysicsConditionType.EmBc && graphics.spheres.Length == 2)
			{
				var line = cursorRay.Ray;
				double pickRadius = cursorRay.PixelSize * GraphicsScene.hsDiam / 2;
				Point3D pickPoint;
				if (CurveHelper.SelectSegment(line.Origin, line.Direction, pickRadius, graphics.spheres[0].Anchor, graphics.spheres[1].Anchor, out pickPoint))
				{
					var evaluation = line.ProjectPoint(pickPoint);
					return new SelectionHit(pc, pickPoint, evaluation.Param);
				}
			}
			else if (graphics.arrows != null)
			{
				var cursorRay2 = (CursorRay)cursorRay;
				int arrowsCount = graphics.arrows.Length;
				int start = 0;
				// Arrows are stored in equal blocks, one block per sphere. For example, 6 arrows,
				// 3 spheres and index 1 give indices 2 to 3.
				if (index >= 0)
				{
					arrowsCount /= graphics.spheres.Length;
					start = index * arrowsCount;
					arrowsCount = start + arrowsCount;
				}
				for (int i = start; i < arrowsCount; i++)
				{
					var arrow = graphics.arrows[i];
					double arrowRadius = arrowWidth * 10;
					var dirZ = Direction.Cross(arrow.DirX, arrow.DirY);
					// For a flipped arrow, the negated cross product and the Flip of -1 cancel, so
					// the center always lies half an arrow radius along the original dirZ.
					var center = arrow.Anchor + dirZ * arrowRadius * (double)arrow.Flip / 2;
					// The cursor ray is moved into the mesh's unit space by inverting its
					// placement (translate, rotate, scale), so the hit distance is in mesh units
					// and is multiplied back by arrowRadius.
					var ray = (Matrix.CreateTranslation(center.X, center.Y, center.Z) * Matrix.CreateRotation(arrow.DirX, arrow.DirY) * Matrix.CreateScale(arrowRadius)).Inverse * cursorRay2;
					var meshShape = GraphicsSceneContext.GetBcShape(arrow.ShapeId, false);
					var ro = new Vector3(ray.Ray.Origin);
					var rd = new Vector3(ray.Ray.Direction);
					var info = meshShape.GetClosestIntersection(ro, rd);
					if (info.FaceIndex >= 0)
					{
						param = arrowRadius * info.Distance;
						if (closestParam > param)
						{
							closestParam = param;
							closestIdx = i;
						}
					}
				}
				if (closestIdx >= 0)
					return new SelectionHit(pc, graphics.arrows[closestIdx].Anchor, closestParam);
			}
		}
		return SelectionHit.Empty;
	}
}

internal partial class PhysicsContactRenderItem
{
	internal bool Visible;
	internal Point3D anchor;
	internal IPhysicsConditionDisplay Display;
	internal static Type type = typeof(StubType);

	internal PhysicsContactRenderItem(IPhysicsConditionDisplay display)
	{
		if (type == typeof(StubType))
		{
			type = display.GetType();
		}
		this.Display = display;
		// LocationPairs must hold at least one entry; the contact is placed at the first pair's
		// anchor.
		anchor = display.LocationPairs[0].Anchor;
		this.Visible = true;
	}
}

internal struct PcSphere
{
	internal bool Visible;
	internal readonly Point3D Anchor;
	internal PcSphere(Point3D anchor)
	{
		this.Anchor = anchor;
		this.Visible = true;
	}
}

internal class PcGraphicsBase
{
	internal PcSphere[] spheres;
}

internal struct PcArrow
{
	internal readonly Point3D Anchor;
	internal readonly Direction DirX;
	internal readonly Direction DirY;
	internal readonly BcShapeId ShapeId;
	internal readonly ColorValue ActiveColor;
	internal readonly ColorValue SuppressedColor;
	internal readonly bool IsSuppressed;
	internal readonly float Flip;
	internal PcArrow(Point3D anchor, Direction dirZ, AnnotationDisplayType type, Color color, bool isSuppressed, bool flip)
	{
		this.ShapeId = GraphicsSceneContext.GetBcShapeId(type);
		this.Anchor = anchor;
		// Any perpendicular pair around dirZ serves as the frame. Flipping negates only DirX,
		// which reverses the frame's handedness, and Flip keeps the sign for the hit test.
		this.DirX = dirZ.ArbitraryPerpendicular;
		this.DirY = Direction.Cross(dirZ, this.DirX);
		if (flip)
		{
			this.DirX = -this.DirX;
			this.Flip = -1;
		}
		else
		{
			this.Flip = 1;
		}
		this.ActiveColor = color;
		this.IsSuppressed = isSuppressed;
		// The suppressed look is a fixed blend of the active color with light gray.
		this.SuppressedColor = ColorValue.Mix(color, Color.LightGray, 0.7f);
	}
}
}
