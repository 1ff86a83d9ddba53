/*
 * Builds, caches, draws and hit-tests the on-screen markers for boundary conditions in a 3D scene.
 * GetGraphics turns a condition's RenderInfoCache into a BcGraphics holding textured sprites, or
 * arrow glyphs and spheres, and stores it in a dictionary on GraphicsSceneContext keyed by
 * condition, which this code never clears. Draw, GetSelectionHit and TryGetOrientedBoxInfo all go
 * through GetGraphics, and the first two share one zoom-based sizing rule so that picking matches
 * drawing. GetBoundaryConditionRenderItems calls BuildRenderInfoCache before GetGraphics, because
 * GetGraphics reads that cache and keeps its first result.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using System.Drawing;

namespace OblaLio.UserInterface
{
	using Mesh = DxWrapper.Mesh;

	/// <summary>
	/// One sprite marker: a world anchor and the texture that Draw shows there and that
	/// GetSelectionHit tests against the cursor.
	/// </summary>
	internal struct BcTextured
	{
		public readonly Point3D Anchor;
		public readonly Texture Texture;
		
		public BcTextured(Point3D anchor, Texture texture)
		{
			Anchor = anchor;
			Texture = texture;
		}
	}
	
	/// <summary>
	/// Orientation frame of one instanced arrow glyph; Cross(DirX, DirY) is the glyph's front axis,
	/// and Flip is passed per instance to the shader and used in picking.
	/// </summary>
	internal struct BcArrow
	{
		public readonly Point3D Anchor;
		public readonly Direction DirX; // this can be flipped
		public readonly Direction DirY;
		/// <summary>
		/// Only ever -1 or 1, so it can be multiplied into offsets as a sign.
		/// </summary>
		public readonly float Flip;
		
		/// <summary>
		/// With flip set, only DirX is negated, which reverses the front axis. Example: dirX
		/// (1,0,0), dirY (0,1,0) gives front (0,0,1); flipped, DirX is (-1,0,0) and front becomes
		/// (0,0,-1).
		/// </summary>
		public BcArrow(Point3D anchor, Direction dirX, Direction dirY, bool flip)
		{
			Anchor = anchor;
			if (flip)
			{
				this.Flip = -1;
				DirX = -dirX;
			}
			else
			{
				this.Flip = 1;
				DirX = dirX;
			}
			DirY = dirY;
		}
		
		public BcArrow(Point3D anchor, Direction dirZ, bool flip)
		{
			Anchor = anchor;
			// With DirY = dirZ x DirX and DirX perpendicular to dirZ, Cross(DirX, DirY) equals
			// dirZ, so the unflipped glyph faces along dirZ.
			DirX = dirZ.ArbitraryPerpendicular;
			DirY = Direction.Cross(dirZ, DirX);
			if (flip)
			{
				Flip = -1;
				// DirY was already built from the unflipped X, so negating X here only reverses
				// the front to -dirZ.
				DirX = -DirX;
			}
			else
			{
				Flip = 1;
			}
		}
	}
	
	/// <summary>
	/// Fallback marker, used wherever no usable direction can be derived for an anchor.
	/// </summary>
	internal struct BcSphere
	{
		public readonly Point3D Anchor;
		
		public BcSphere(Point3D anchor)
		{
			Anchor = anchor;
		}
	}

	/// <summary>
	/// One drawable condition with a display color that is fixed when the item list is built.
	/// </summary>
	public class BoundaryConditionRenderItem
	{
		/// <summary>
		/// Maximum number of arrow instances written per lock of the dynamic buffer; longer arrow
		/// lists are drawn in batches of this size.
		/// </summary>
		private const int UnlockCount = 500;
		
		internal ColorValue color;
		internal BcGraphics graphics;
		public INominalBoundaryCondition BoundaryCondition;

		/// <summary>
		/// Returns null when the SpecialResults license flag is off or the part has no conditions,
		/// but returns an empty array when conditions exist and none is both implemented and in the
		/// active solution.
		/// </summary>
		internal static BoundaryConditionRenderItem[] GetBoundaryConditionRenderItems(IPart part, IComponent[] path)
		{
			if (!License.Instance.SpecialResults)
			{
				return null;
			}
			
			IList<INominalBoundaryCondition> bclist = part.GetChildren<INominalBoundaryCondition>();
			if (bclist == null || bclist.Count < 1)
			{
				return null;
			}
			
			List<BoundaryConditionRenderItem> items = new List<BoundaryConditionRenderItem>();
			foreach (INominalBoundaryCondition bc in bclist)
			{
				if (bc.IsImplementorSet && bc.IsInActiveSolution)
				{
					// BuildRenderInfoCache receives this delegate to look up each mesh's displayed
					// bounding box. It fills the RenderInfoCache that GetGraphics reads, so it has
					// to run before the first GetGraphics call for this condition.
					Func<IMesh, Box> boundingBoxGetter = delegate(IMesh m)
					{
						var disp = GraphicsSceneContext.GetMeshDisplay(m);
						return disp.BoundingBox;
					};
					bc.BuildRenderInfoCache(boundingBoxGetter);
					
					BoundaryConditionRenderItem item = new BoundaryConditionRenderItem();
					item.BoundaryCondition = bc;

					BcGraphics gx;
					// If the condition was already built, the cached graphics are reused
					// unchanged.
					GetGraphics(bc, out gx);
					item.graphics = gx;
					
					// set color
					int alpha = 160;
					
					// Types not matched below keep Color.Empty, i.e. fully transparent.
					Color setColor = Color.Empty;
					if (bc.Type == BoundaryConditionType.StructuralDisplacement
					    || bc.Type == BoundaryConditionType.StructuralRemoteDisplacement
					    || bc.Type == BoundaryConditionType.StructuralSupport
					    || bc.Type == BoundaryConditionType.StructuralElasticSupport)
					{
						setColor = Color.FromArgb(alpha, Color.Green);
					}
					else if (bc.Type == BoundaryConditionType.StructuralForce)
					{
						setColor = Color.FromArgb(alpha, 0, 150, 245);
					}
					else if (bc.Type == BoundaryConditionType.StructuralMoment || bc.Type == BoundaryConditionType.StructuralMomentV192)
					{
						setColor = Color.FromArgb(alpha, 0, 180, 125);
					}
					else if (bc.Type == BoundaryConditionType.StructuralAcceleration || bc.Type == BoundaryConditionType.StructuralGravityV192 || bc.Type == BoundaryConditionType.StructuralStandardEarthGravityV192)
					{
						setColor = Color.FromArgb(alpha, 245, 120, 0);
					}
					else if (bc.Type == BoundaryConditionType.StructuralRotationalVelocity)
					{
						setColor = Color.FromArgb(alpha, 160, 28, 73);
					}
					else if (bc.Type == BoundaryConditionType.StructuralBodyInteraction)
					{
						setColor = Color.FromArgb(alpha, 160, 160, 175);
					}
					else if (bc.Type == BoundaryConditionType.ThermalSymmetry)
					{
						// This type is opaque black, unlike the other types, which use alpha 160.
						setColor = Color.Black;
					}
					item.color = ColorValue.FromColor(setColor);
					
					items.Add(item);
				}
			}
			return items.ToArray();
		}
		
		/// <summary>
		/// Sprite conditions are drawn white with alpha 125, or 245 when selected, at size 12 or 15
		/// when highlighted. All other conditions are drawn as instanced arrows and spheres in a
		/// type color, with a brighter opaque variant when selected.
		/// </summary>
		internal static void Draw(INominalBoundaryCondition bc, SelectionStyle selectionStyle, GraphicsScene scene)
		{
			BcGraphics gx;
			GetGraphics(bc, out gx);
			
			bool isSelected = selectionStyle != SelectionStyle.None;
			bool isHighlight = selectionStyle.IsHighlightOrCustomHighlight;
			
			// GetGraphics fills either the sprite list or the arrow and sphere lists, never both,
			// so this split covers every case.
			if (gx.textured != null)
			{
				Color c1 = Color.FromArgb(125, Color.White);
				Color c2 = Color.FromArgb(245, Color.White);
				Color c = isSelected ? c2 : c1;
				
				float sx = isHighlight ? 15 : 12;
				float sy = isHighlight ? 15 : 12;
				foreach (BcTextured txtd in gx.textured)
				{
					scene.DrawSpecialResultsSprite(txtd.Anchor, c, txtd.Texture, sx, sy);
				}
			}
			else
			{
				// Past the reference zoom (2 in perspective, 5 otherwise) sizes scale by
				// reference/zoom. Example: orthographic zoom 10 gives factor 0.5, so pixelSize is
				// half of scene.PixelSize. GetSelectionHit uses the same rule.
				double resizeFactor = 1;
				double resizeReferenceZoom = scene.IsPerspectiveView ? 2 : 5;
				if (scene.Zoom > resizeReferenceZoom)
				{
					resizeFactor = resizeReferenceZoom / scene.Zoom;
				}
				
				double pixelSize = resizeFactor * scene.PixelSize;
				// Sphere size is 10 pixel units when highlighted and 8 otherwise; arrows use 80.
				double sphereSize = isHighlight ? pixelSize * 5 * 2 : pixelSize * 4 * 2;
				float arrowSize = (float)(pixelSize * 40 * 2);
				
				// A type with no branch below leaves the color empty and is drawn transparent.
				Color c = Color.Empty;
				int alpha = 160;
				int hiAlpha = 255;
				if (bc.Type == BoundaryConditionType.StructuralDisplacement
				    || bc.Type == BoundaryConditionType.StructuralRemoteDisplacement
				    || bc.Type == BoundaryConditionType.StructuralSupport
				    || bc.Type == BoundaryConditionType.StructuralElasticSupport)
				{
					c = isSelected
						? Color.FromArgb(hiAlpha, 65, 190, 65)
						: Color.FromArgb(alpha, Color.Green);
				}
				else if (bc.Type == BoundaryConditionType.StructuralForce)
				{
					Color c0 = Color.FromArgb(alpha, 0, 150, 245);
					Color c1 = Color.FromArgb(hiAlpha, 0, 200, 245);
					c = isSelected ? c1 : c0;
				}
				else if (bc.Type == BoundaryConditionType.StructuralMoment || bc.Type == BoundaryConditionType.StructuralMomentV192)
				{
					Color c0 = Color.FromArgb(alpha, 0, 180, 125);
					Color c1 = Color.FromArgb(hiAlpha, 50, 220, 160);
					c = isSelected ? c1 : c0;
				}
				else if (bc.Type == BoundaryConditionType.StructuralAcceleration || bc.Type == BoundaryConditionType.StructuralGravityV192 || bc.Type == BoundaryConditionType.StructuralStandardEarthGravityV192)
				{
					Color c0 = Color.FromArgb(alpha, 245, 120, 0);
					Color c1 = Color.FromArgb(hiAlpha, 255, 160, 80);
					c = isSelected ? c1 : c0;
				}
				else if (bc.Type == BoundaryConditionType.StructuralRotationalVelocity)
				{
					Color c0 = Color.FromArgb(alpha, 160, 28, 73);
					Color c1 = Color.FromArgb(hiAlpha, 210, 68, 133);
					c = isSelected ? c1 : c0;
				}
				else if (bc.Type == BoundaryConditionType.StructuralBodyInteraction)
				{
					Color c0 = Color.FromArgb(alpha, 160, 160, 175);
					Color c1 = Color.FromArgb(hiAlpha, 210, 190, 235);
					c = isSelected ? c1 : c0;
				}
				else if (bc.Type == BoundaryConditionType.ThermalSymmetry)
				{
					Color c0 = Color.FromArgb(alpha, 245, 120, 0);
					Color c1 = Color.FromArgb(hiAlpha, 255, 160, 80);
					c = isSelected ? c1 : c0;
				}
				
				if (gx.arrows != null)
				{
					// If the mesh is missing, this return also skips the spheres below.
					Mesh shape = GraphicsSceneContext.GetBcShape(gx.ShapeId, isHighlight);
					if (shape == null)
					{
						return;
					}

					// Each setter returns the previous state, and the end of this block restores
					// them in reverse order; without that, blending, depth and culling would carry
					// over into later scene drawing.
					int blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depth = Gx.Device.SetDepthState(Device.DepthState3);
					int render = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
					EffectHandle effect = Gx.Device.SetProgram(Device.ShaderPhongColoredInstanced);
					
					scene.SetBodyMaterial(Color.White, FinishStyle.Shiny, 100);
					Gx.Device.SetMaterial(scene.material);
					Gx.Device.BeginProgram();
					
					// arrows are rather complex; use instancing logic
					GraphicsBufferPosDixDiyClrFlipSize buffer = Gx.Device.DynamicPositionNormalColorColorFlipSize;
					// arrowLeft counts instances not yet drawn; lockCount is min(arrowLeft,
					// UnlockCount).
					int arrowLeft = gx.arrows.Count; // this part is to unlock when reaching the limit
					int lockCount = arrowLeft;
					if (lockCount > UnlockCount)
					{
						lockCount = UnlockCount;
					}
					Gx.Device.Dynamic.Lock(lockCount, buffer);
					int lockLeft = 0;
					
					// One vertex template is reused for every instance: color and size are the
					// same for all arrows, and only position, axes and flip change per arrow.
					CustomVertex.PosDixDiyClrFlipSize v = new CustomVertex.PosDixDiyClrFlipSize();
					v.Argb = c.ToArgb();
					v.Size = arrowSize;
					
					foreach (BcArrow arrow in gx.arrows)
					{
						// The batch is full. Example with 1200 arrows: 500 are drawn here, then
						// 500 more, and the last 200 go through the final draw after the loop.
						if (lockLeft >= lockCount)
						{
							// too many; unlock, draw; repeat with the other part that couldn't fit
							Gx.Device.Dynamic.Unlock();
							Gx.Device.SetVertexBuffer(0, shape.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
							Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
							Gx.Device.SetIndexBuffer(shape.IndexBuffer);
							// Stream 0 supplies the glyph mesh and stream 1 supplies per-instance
							// data, one record for each of lockLeft instances.
							Gx.Device.DrawIndexedTriangleListInstanced(shape.VertexCount, 0, shape.FaceCount, lockLeft);
							
							arrowLeft -= lockLeft;
							lockLeft = 0;
							if (arrowLeft == 0)
							{
								break;
							}
							
							lockCount = arrowLeft;
							if (lockCount > UnlockCount)
							{
								lockCount = UnlockCount;
							}
							Gx.Device.Dynamic.Lock(lockCount, buffer);
						}
						
						v.Pos = new Vector3(arrow.Anchor);
						v.DiX = new Vector3(arrow.DirX);
						v.DiY = new Vector3(arrow.DirY);
						v.Flip = arrow.Flip;
						buffer[lockLeft++] = v;
					}
					
					// Draws whatever the last lock still holds.
					if (lockLeft > 0)
					{
						// final drawing
						Gx.Device.Dynamic.Unlock();
						Gx.Device.SetVertexBuffer(0, shape.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
						Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
						Gx.Device.SetIndexBuffer(shape.IndexBuffer);
						Gx.Device.DrawIndexedTriangleListInstanced(shape.VertexCount, 0, shape.FaceCount, lockLeft);
					}
					
					Gx.Device.EndProgram();
					Gx.Device.SetProgram(effect);
					Gx.Device.SetRenderState(render);
					Gx.Device.SetDepthState(depth);
					Gx.Device.SetBlendState(blend);
				}
				if (gx.spheres != null)
				{
					foreach (BcSphere sp in gx.spheres)
					{
						// Spheres use the same color as the arrows and are drawn after them.
						scene.DrawSphere(sp.Anchor, sphereSize, c, DepthBuffer.Depth3, false, false, true);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the first hit in list order (sprites, then arrows, then spheres), not the
		/// nearest one; the distance is measured along the cursor ray.
		/// </summary>
		internal static SelectionHit GetSelectionHit(INominalBoundaryCondition bc, GraphicsScene scene, ICursorRay cursorRay)
		{
			BcGraphics gx;
			GetGraphics(bc, out gx);
			
			if (gx.textured != null)
			{
				foreach (BcTextured txtd in gx.textured)
				{
					bool found = scene.HitTestSpecialResultsSprite(txtd.Anchor, cursorRay.CursorPoint, txtd.Texture);
					if (found)
					{
						// The anchor's projection parameter on the ray serves as the hit depth.
						return new SelectionHit(bc, txtd.Anchor, cursorRay.Ray.ProjectPoint(txtd.Anchor).Param);
					}
				}
			}
			else
			{
				double resizeFactor = 1;
				double resizeReferenceZoom = scene.IsPerspectiveView ? 2 : 5;
				if (scene.Zoom > resizeReferenceZoom)
				{
					resizeFactor = resizeReferenceZoom / scene.Zoom;
				}
				
				double pixelSize = resizeFactor * scene.PixelSize;
				
				if (gx.arrows != null)
				{
					// The concrete CursorRay type is needed so the ray can be multiplied by a
					// matrix.
					CursorRay ray = (CursorRay)cursorRay;
					
					foreach (BcArrow arrow in gx.arrows)
					{
						// Same size as arrowSize in Draw. Unlike Draw, the sphere test below
						// always uses the non-highlight size.
						double size = pixelSize * 40 * 2;
						Direction front = Direction.Cross(arrow.DirX, arrow.DirY);
						// The glyph center sits half a size along the front axis, on the side
						// given by Flip. The inverse of translate x rotate x scale moves the ray
						// into the mesh's unit local space.
						Point3D offset = arrow.Anchor + front * size * arrow.Flip / 2;
						Matrix mat = Matrix.CreateTranslation(offset.X, offset.Y, offset.Z) * Matrix.CreateRotation(arrow.DirX, arrow.DirY) * Matrix.CreateScale(size);
						CursorRay cr2 = mat.Inverse * ray;
						Mesh m = GraphicsSceneContext.GetBcShape(gx.ShapeId, false);
						if (m == null) continue;
						
						Vector3 orig = new Vector3(cr2.Ray.Origin);
						Vector3 dir = new Vector3(cr2.Ray.Direction);
						IntersectInformation info = m.GetClosestIntersection(orig, dir);
						
						if (info.FaceIndex >= 0)
						{
							// The scale is uniform, so multiplying the local distance by size
							// gives the world distance.
							return new SelectionHit(bc, arrow.Anchor, size * info.Distance);
						}
					}
				}
				if (gx.spheres != null)
				{
					double sphereSize = pixelSize * 4 * 2;
					foreach (BcSphere sp in gx.spheres)
					{
						double dist;
						bool found = scene.GetSphereIntersection(sp.Anchor, sphereSize, cursorRay.Ray, out dist);
						if (found)
						{
							return new SelectionHit(bc, sp.Anchor, dist);
						}
					}
				}
			}
			return SelectionHit.Empty;
		}
		
		/// <summary>
		/// Rebuilds dirY inside the plane of the two axes so it is perpendicular to dirX, keeping
		/// dirX fixed. Example: dirX (1,0,0), dirY (1,1,0) gives cross (0,0,1) and new dirY
		/// (0,1,0). Callers check that the cross product is nonzero first.
		/// </summary>
		private static void TryAdjustDirections(ref Direction dirX, ref Direction dirY)
		{
			if (!dirX.IsPerpendicularTo(dirY))
			{
				// X is the master; get cross
				Direction cross = Direction.Cross(dirX, dirY);
				dirY = Direction.Cross(cross, dirX);
			}
		}
		
		/// <summary>
		/// Creates the shared dictionary lazily. Lists that end up empty are stored as null, and
		/// Draw and GetSelectionHit rely on those null checks.
		/// </summary>
		public static void GetGraphics(INominalBoundaryCondition bc, out BcGraphics gx)
		{
			if (GraphicsSceneContext.boundaryConditionGraphics == null)
			{
				GraphicsSceneContext.boundaryConditionGraphics = new Dictionary<INominalBoundaryCondition, BcGraphics>();
			}
			
			if (GraphicsSceneContext.boundaryConditionGraphics.TryGetValue(bc, out gx))
			{
				return;
			}
			gx = new BcGraphics();
			
			BcShapeId? shape = null;
			List<BcTextured> textured = new List<BcTextured>();
			List<BcArrow> arrows = new List<BcArrow>();
			List<BcSphere> spheres = new List<BcSphere>();
			
			// With more than 4 cache entries, most branches stop after the first alive entry.
			// Example: 5 entries give one glyph, while 4 can give four.
			bool wantFew = bc.RenderInfoCache.Count > 4;
			
			// Textured types produce only sprites and never set a shape.
			Texture texture = GetTexture(bc.Type);
			if (texture != null)
			{
				textured = new List<BcTextured>();
				foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
				{
					if (NominalHelper.IsAlive(ele.Key))
					{
						textured.Add(new BcTextured(ele.Value.Anchor, texture));
						if (wantFew)
						{
							break;
						}
					}
				}
			}
			else
			{
				arrows = new List<BcArrow>();
				spheres = new List<BcSphere>();
				
				// A rotational-velocity condition gets one glyph at its origin, unless its
				// velocity is automatic, in which case this block adds nothing.
				IRotationalVelocityCondition vect = bc as IRotationalVelocityCondition;
				if (vect != null)
				{
					shape = BcShapeId.BcRotationArrow;
					
					if (!vect.IsRotationalVelocityAutomatic)
					{
						Vector value = bc.VectorValue;
						Direction dir = value.Direction;
						if (!dir.IsZero)
						{
							arrows.Add(new BcArrow(vect.Origin, vect.VectorValue.Direction, false));
						}
						else
						{
							spheres.Add(new BcSphere(vect.Origin));
						}
					}
				}
				
				// A rotational-velocity condition passes both this block and the one above, so its
				// lists can hold entries from each.
				if (bc.Type == BoundaryConditionType.StructuralStandardEarthGravityV192 || bc.Type == BoundaryConditionType.StructuralRotationalVelocity || bc.Type == BoundaryConditionType.StructuralRemoteDisplacement)
				{
					shape = BcShapeId.BcRotationArrow;
					
					// When a remote origin is set, all glyphs share it and the loop stops after
					// the first alive entry.
					Point3D? commonOrigin = null;
					IRemoteCondition loc = bc as IRemoteCondition;
					if (loc != null)
					{
						if (loc.Origin.IsSet)
						{
							commonOrigin = loc.Origin;
						}
					}
					
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						if (NominalHelper.IsAlive(ele.Key))
						{
							Direction dir = bc.VectorValue.Direction;
							if (!dir.IsZero)
							{
								arrows.Add(new BcArrow(commonOrigin ?? ele.Value.Anchor, dir, false));
							}
							else
							{
								spheres.Add(new BcSphere(commonOrigin ?? ele.Value.Anchor));
							}
							
							if (wantFew || commonOrigin != null)
							{
								break;
							}
						}
					}
				}
				
				// When the vector is more than 90 degrees from the entry's DirZ, dir is reversed
				// and flip is passed. The constructor then negates DirX again, so the front points
				// along the original vector with Flip -1. Example: 120 degrees triggers this; 60
				// does not.
				if (bc.Type == BoundaryConditionType.StructuralDisplacement)
				{
					shape = BcShapeId.BcArrow;
					
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						if (NominalHelper.IsAlive(ele.Key))
						{
							Direction dir = bc.VectorValue.Direction;
							if (!dir.IsZero)
							{
								bool flip = false;
								Direction opp = ele.Value.DirZ;
								double angle;
								// If the angle cannot be computed, the arrow stays unflipped.
								if (Vector.TryGetAngleBetween(dir, opp, out angle))
								{
									if (angle > Math.PI / 2)
									{
										flip = true;
										dir = -dir;
									}
								}
								arrows.Add(new BcArrow(ele.Value.Anchor, dir, flip));
							}
							else
							{
								spheres.Add(new BcSphere(ele.Value.Anchor));
							}
							if (wantFew)
							{
								break;
							}
						}
					}
				}
				
				// The frame comes from each entry's own axes; parallel or zero axes give a sphere
				// instead.
				if (bc.Type == BoundaryConditionType.StructuralForce)
				{
					shape = BcShapeId.BcArrow;
					
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						if (NominalHelper.IsAlive(ele.Key))
						{
							BcRenderInfo info = ele.Value;
							Direction x = info.DirX;
							Direction y = info.DirY;
							Direction cross = Direction.Cross(x, y);
							if (cross.IsZero)
							{
								spheres.Add(new BcSphere(info.Anchor));
							}
							else
							{
								TryAdjustDirections(ref x, ref y);
								arrows.Add(new BcArrow(info.Anchor, x, y, false));
							}
							if (wantFew)
							{
								break;
							}
						}
					}
				}
				
				if (bc.Type == BoundaryConditionType.StructuralMoment)
				{
					shape = BcShapeId.BcArrow;
					
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						if (NominalHelper.IsAlive(ele.Key))
						{
							Direction dir = bc.VectorValue.Direction;
							if (!dir.IsZero)
							{
								bool flip = false;
								Direction opp = ele.Value.DirZ;
								double angle;
								if (Vector.TryGetAngleBetween(dir, opp, out angle))
								{
									if (angle > Math.PI / 2)
									{
										dir = -dir;
										flip = true;
									}
								}
								arrows.Add(new BcArrow(ele.Value.Anchor, dir, flip));
							}
							else
							{
								spheres.Add(new BcSphere(ele.Value.Anchor));
							}
							if (wantFew)
							{
								break;
							}
						}
					}
				}
				
				// Every cache entry is used here, without the IsAlive check or the wantFew stop of
				// the other branches.
				if (bc.Type == BoundaryConditionType.StructuralMomentV192)
				{
					shape = BcShapeId.BcArrow;
					
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						Point3D anchor = ele.Value.Anchor;
						Direction dir = bc.VectorValue.Direction;
						if (!dir.IsZero)
						{
							arrows.Add(new BcArrow(anchor, dir, false));
						}
						else
						{
							spheres.Add(new BcSphere(anchor));
						}
					}
				}
				
				// A zero Value gives spheres. A positive Value flips the arrow, except
				// Acceleration in a Fatigue solution. Example: Value 5 under static Acceleration
				// flips; the same in Fatigue does not; Value -3 never flips.
				if (bc.Type == BoundaryConditionType.StructuralAcceleration ||
				    bc.Type == BoundaryConditionType.StructuralGravityV192 ||
				    bc.Type == BoundaryConditionType.StructuralSupport)
				{
					shape = BcShapeId.BcArrow;
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						if (NominalHelper.IsAlive(ele.Key))
						{
							if (bc.Value == 0)
							{
								spheres.Add(new BcSphere(ele.Value.Anchor));
							}
							else
							{
								BcRenderInfo info = ele.Value;
								Direction x = info.DirX;
								Direction y = info.DirY;
								Direction cross = Direction.Cross(x, y);
								if (cross.IsZero)
								{
									spheres.Add(new BcSphere(info.Anchor));
								}
								else
								{
									TryAdjustDirections(ref x, ref y);
									arrows.Add(new BcArrow(info.Anchor, x, y, (bc.Type != BoundaryConditionType.StructuralAcceleration || bc.ParentSolution.SolutionType != SrSolutionType.Fatigue) && bc.Value > 0));
								}
							}
							if (wantFew)
							{
								break;
							}
						}
					}
				}
				
				// The shape follows the support type; any other type leaves shape null. Glyphs are
				// all placed at the support origin, one per alive entry, with no wantFew stop.
				if (bc.Type == BoundaryConditionType.StructuralBodyInteraction)
				{
					ISupportCondition supp = bc as ISupportCondition;
					if (supp.SupportType == SupportType.Ball)
					{
						shape = BcShapeId.BcSupportBall;
					}
					if (supp.SupportType == SupportType.Cylindrical)
					{
						shape = BcShapeId.BcSupportCylindrical;
					}
					if (supp.SupportType == SupportType.Hinged)
					{
						shape = BcShapeId.BcSupportHinged;
					}
					if (supp.SupportType == SupportType.Planar)
					{
						shape = BcShapeId.BcSupportPlanar;
					}
					
					foreach (KeyValuePair<IEvaluation, BcRenderInfo> ele in bc.RenderInfoCache)
					{
						if (NominalHelper.IsAlive(ele.Key))
						{
							BcRenderInfo info = ele.Value;
							Direction x = info.DirX;
							Direction y = info.DirY;
							Direction cross = Direction.Cross(x, y);
							if (cross.IsZero)
							{
								spheres.Add(new BcSphere(supp.Origin));
							}
							else
							{
								TryAdjustDirections(ref x, ref y);
								arrows.Add(new BcArrow(supp.Origin, x, y, false));
							}
						}
					}
				}
			}
			
			// With no shape chosen, ShapeId keeps its default value.
			if (shape != null)
			{
				gx.ShapeId = (BcShapeId)shape; // get calculated later
			}
			if (textured.Count > 0)
			{
				gx.textured = textured;
			}
			if (arrows.Count > 0)
			{
				gx.arrows = arrows;
			}
			if (spheres.Count > 0)
			{
				gx.spheres = spheres;
			}
			
			// The TryGetValue check above showed the key is absent, so Add inserts a new entry.
			GraphicsSceneContext.boundaryConditionGraphics.Add(bc, gx);
		}
		
		/// <summary>
		/// Succeeds only when there is exactly one arrow. The frame is built from that arrow's
		/// anchor and axes, and the box from the single point obtained by mapping the anchor
		/// through the inverse to-frame transform.
		/// </summary>
		public static bool TryGetOrientedBoxInfo(INominalBoundaryCondition bc, out Box box, out IFrame frame)
		{
			BcGraphics gx;
			GetGraphics(bc, out gx);
			
			if (gx.arrows != null && gx.arrows.Count == 1)
			{
				BcArrow arrow = gx.arrows[0];

				frame = new Frame(arrow.Anchor, arrow.DirX, arrow.DirY);
				Point3D table = Matrix.CreateTransformToFrame(frame).Inverse * arrow.Anchor;
				box = new Box(table);
				
				return true;
			}
			
			box = Box.Empty;
			frame = null;
			return false;
		}
		
		/// <summary>
		/// A null result sends GetGraphics down the arrow and sphere path.
		/// </summary>
		internal static Texture GetTexture(BoundaryConditionType bcType)
		{
			switch (bcType)
			{
				case BoundaryConditionType.StructuralFixedSupport:
					return GraphicsSceneContext.SrFixedSupport;
				case BoundaryConditionType.StructuralFixedDisplacement:
					return GraphicsSceneContext.SrDisplacement;
				case BoundaryConditionType.ThermalHeatFlow:
					return GraphicsSceneContext.SrHeatFlow;
				case BoundaryConditionType.ThermalHeatFlux:
					return GraphicsSceneContext.SrHeatFlux;
				case BoundaryConditionType.ThermalConvection:
					return GraphicsSceneContext.SrConvectionRadiation;
				case BoundaryConditionType.ThermalRadiation:
				case BoundaryConditionType.ThermalRadiationSurface:
					return GraphicsSceneContext.SrConvection;
				case BoundaryConditionType.ThermalTemperature:
					return GraphicsSceneContext.SrTemperature;
				case BoundaryConditionType.ThermalInsulated:
					return GraphicsSceneContext.SrInsulatedFace;
				case BoundaryConditionType.StructuralFrictionlessSupport:
					return GraphicsSceneContext.SrFrictionlessSupport;
				case BoundaryConditionType.ThermalSymmetry:
					return GraphicsSceneContext.SrSymmetry;
				case BoundaryConditionType.StructuralMass:
					return GraphicsSceneContext.SrMass;
				case BoundaryConditionType.ElectricalVoltage:
					return GraphicsSceneContext.SrVoltage;
				case BoundaryConditionType.ElectricalCurrent:
				case BoundaryConditionType.ElectricalCurrentDensity:
					return GraphicsSceneContext.SrCurrent;
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Types not listed return 0. This mapping is independent of GetTexture; for example
		/// StructuralMoment has index 2 but no texture.
		/// </summary>
		public static int GetTextureIndex(BoundaryConditionType bcType)
		{
			switch (bcType)
			{
				case BoundaryConditionType.StructuralFixedSupport:
					return 1;
				case BoundaryConditionType.StructuralMoment:
					return 2;
				case BoundaryConditionType.ThermalHeatFlow:
					return 3;
				case BoundaryConditionType.ThermalSymmetry:
					return 4;
				case BoundaryConditionType.StructuralFixedDisplacement:
					return 5;
				case BoundaryConditionType.StructuralDisplacement:
					return 6;
				case BoundaryConditionType.StructuralAcceleration:
					return 7;
			}
			return 0;
		}
	}
	
	/// <summary>
	/// Only non-empty lists are set. Sprites never coexist with arrows or spheres.
	/// </summary>
	public class BcGraphics
	{
		internal BcShapeId ShapeId;
		internal List<BcTextured> textured;
		internal List<BcArrow> arrows;
		internal List<BcSphere> spheres;
	}
}
