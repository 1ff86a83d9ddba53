using System;
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
namespace OblaLio.UserInterface
{
	#region Public APIs
	#region SpinController

	public partial class GraphicsScene
	{
		#region Hit Testing

		/// <summary>
		/// Hit-tests the filled sector between the circle's centre and the arc between the two
		/// parameters, using a fan of triangles. hitPoint is the nearest hit along the ray.
		/// </summary>
		public bool HitTestRoundelPart(ICircle circle, double startInterval, double endInterval, ICursorRay cursorRay,
			out Point3D hitPoint)
		{
			hitPoint = Point3D.Origin;
			Point3D point = Point3D.Origin;
			var distance = double.MaxValue;
			var ray = cursorRay.Ray;
			var origin = circle.Origin;
			var points = circle.GetPolyline(new Interval(startInterval, endInterval),
				new PolylineAccuracy(0.039269908169872414, 10d, 10d));
			var point1 = points[0];
			// With fewer than two polyline points no triangle is built and the result is false.
			for (var i = 1; i < points.Length; i++)
			{
				var point2 = points[i];
				var triangle = new Triangle3D(origin, point1, point2);

				// Determine if we hit this triangle?
				if (triangle.Intersect(ray, ref point))
				{

					// Determine world space distance of this point from the ray origin
					var localDistance = cursorRay.Ray.ProjectPoint(point).Param;

					// If this is the closest hit so far, remember it
					if (distance > localDistance)
					{
						distance = localDistance;
						hitPoint = point;
					}
				}

				point1 = point2;
			}

			// Any real hit parameter is below MaxValue, so this returns true exactly when some
			// triangle was hit.
			return distance < double.MaxValue;
		}


		/// <summary>
		/// Returns the list of camera elements hit by this cursor ray. It does not test
		/// the hit list, so no hit list needs to be passed in to this function.
		/// </summary>
		public bool GetCameraHitList(ICursorRay cursorRay, out SelectionHitList hits)
		{
			hits = null;

			IPart partMaster = null;
			double testCameraPosition = double.MaxValue;
			double testCameraTarget = double.MaxValue;
			// Camera position first....
			Point3D cameraPosLocal = cameraScene.WorldProjection.Inverse * cameraScene.CameraPosition;
			// The squared radius is multiplied by 4, so the point markers are picked within twice
			// the linear hit radius of the segment.
			if (PointHelper.SelectPoint(cameraPosLocal, cursorRay.Ray, cursorRay.HitRadiusSquared * 4f))
			{
				// Save this to get a faster search later for additional geometry
				partMaster = CurrentPartHelper.GetRootPartMaster(HostWindow);

				// Prepare the proxy object
				if (cameraPositionProxyInstance == null)
				{
					cameraPositionProxyInstance = new CameraPositionProxy(partMaster, this);
				}
				else
				{
					cameraPositionProxyInstance.Update(partMaster, this);
				}

				testCameraPosition = cursorRay.Ray.ProjectPoint(cameraPosLocal).Param;
				SelectionHit hit = new SelectionHit(cameraPositionProxyInstance, cameraPosLocal, testCameraPosition);
				hits = new SelectionHitList();
				hits.Add(hit);
			}
			else if (cameraPositionProxyInstance != null &&
				HostWindow.RootContext.SingleSelection != cameraPositionProxyInstance)
			{
				cameraPositionProxyInstance.Reset();
			}


			// Next the target ....
			Point3D cameraTargetLocal = cameraScene.WorldProjection.Inverse * cameraScene.CameraTarget;
			if (PointHelper.SelectPoint(cameraTargetLocal, cursorRay.Ray, cursorRay.HitRadiusSquared * 4f))
			{
				// The root part master is looked up at most once per call, and only after
				// something has been hit.
				partMaster = partMaster ?? CurrentPartHelper.GetRootPartMaster(HostWindow);

				if (cameraTargetProxyInstance == null)
				{
					cameraTargetProxyInstance = new CameraTargetProxy(partMaster, this);
				}
				else
				{
					cameraTargetProxyInstance.Update(partMaster, this);
				}

				testCameraTarget = cursorRay.Ray.ProjectPoint(cameraTargetLocal).Param;
				SelectionHit hit = new SelectionHit(cameraTargetProxyInstance, cameraTargetLocal, testCameraTarget);
				if (hits == null) hits = new SelectionHitList();
				hits.Add(hit);
			}
			else if (cameraTargetProxyInstance != null &&
				HostWindow.RootContext.SingleSelection != cameraTargetProxyInstance)
			{
				cameraTargetProxyInstance.Reset();
			}

			// Line-line hit testing, get nearest point to camera ray along line segment
			// connecting camera position and camera target.
			Point3D nearestPoint;
			if (CurveHelper.SelectSegment(cursorRay.Ray.Origin, cursorRay.Ray.Direction, cursorRay.HitRadius,
				cameraPosLocal, cameraTargetLocal, out nearestPoint))
			{
				partMaster = partMaster ?? CurrentPartHelper.GetRootPartMaster(HostWindow);

				if (cameraProxyInstance == null)
				{
					cameraProxyInstance = new CameraProxy(partMaster, this);
				}
				else
				{
					cameraProxyInstance.Update(partMaster, this);
				}

				// Or at the proejct points already?
				double testCamera;
				// When both camera markers were also hit, the segment hit takes the nearer
				// marker's distance so all three sort together. It falls back to its own
				// projection only when the two are equal, including when neither marker was hit.
				if (testCameraPosition < testCameraTarget)
				{
					testCamera = testCameraPosition;
				}
				else if (testCameraTarget < testCameraPosition)
				{
					testCamera = testCameraTarget;
				}
				else
				{
					testCamera = cursorRay.Ray.ProjectPoint(nearestPoint).Param;
				}

				SelectionHit hit = new SelectionHit(cameraProxyInstance, nearestPoint, testCamera);
				if (hits == null) hits = new SelectionHitList();
				hits.Add(hit);
			}
			else if (cameraProxyInstance != null &&
				HostWindow.RootContext.SingleSelection != cameraProxyInstance)
			{
				cameraProxyInstance.Reset();
			}

			return hits != null;
		}


		/// <summary>
		/// Returns the single nearest camera element along the ray, out of the position, the target
		/// and the segment between them. distanceAlong stays at MaxValue when nothing is hit.
		/// </summary>
		internal bool GetCameraHitPoint(ICursorRay cursorRay, out Point3D point, out double distanceAlong)
		{
			point = Point3D.Origin;
			distanceAlong = Double.MaxValue;
			// Camera position first....
			Point3D pointLocal = cameraScene.WorldProjection.Inverse * cameraScene.CameraPosition;
			if (PointHelper.SelectPoint(pointLocal, cursorRay.Ray, cursorRay.HitRadiusSquared * 4f))
			{
				point = pointLocal;
				distanceAlong = cursorRay.Ray.ProjectPoint(pointLocal).Param;
			}

			// Next the target ....
			Point3D targetLocal = cameraScene.WorldProjection.Inverse * cameraScene.CameraTarget;
			if (PointHelper.SelectPoint(targetLocal, cursorRay.Ray, cursorRay.HitRadiusSquared * 4f))
			{
				double test = cursorRay.Ray.ProjectPoint(targetLocal).Param;
				if (distanceAlong > test)
				{
					distanceAlong = test;
					point = targetLocal;
				}
			}

			Point3D p;
			if (CurveHelper.SelectSegment(cursorRay.Ray.Origin, cursorRay.Ray.Direction, cursorRay.HitRadius, pointLocal,
				targetLocal, out p))
			{
				double test = cursorRay.Ray.ProjectPoint(p).Param;
				if (distanceAlong > test)
				{
					distanceAlong = test;
					point = p;
				}
			}

			return distanceAlong < Double.MaxValue;
		}

		#endregion

		#region Camera configuration APIs

		public bool IsPerspectiveView => perspectiveView;

		/// <summary>
		/// Returns the position of the camera in the coordinate system of the scene content.
		/// </summary>
		public Point3D CameraPosition => cameraPosition;

		/// <summary>
		/// Returns the position of the camera target in the coordinate system of the scene content.
		/// </summary>
		public Point3D CameraTarget => cameraTarget;

		/// <summary>
		/// <para>
		/// Updates CameraTarget internally.
		/// </para>
		/// <para>
		/// The camera transformation is not updated until <see cref="SetupCamera" /> is called.
		/// </para>
		/// </summary>
		public void SetCameraTargetInternal(Point3D target)
		{
			cameraTarget = target;
		}

		/// <summary>
		/// <para>
		/// Updates CameraPosition internally.
		/// </para>
		/// <para>
		/// The camera transformation is not updated until <see cref="SetupCamera" /> is called.
		/// </para>
		/// </summary>
		public void SetCameraPositionInternal(Point3D position)
		{
			cameraPosition = position;
		}

		/// <summary>
		/// <para>
		/// Resets the camera to the default internal state.
		/// </para>
		/// Perspective view: position is 2 in the Z direction; target is the Origin.
		/// Orthographic view: position is 10 in the Z direction; target is the Origin.
		/// <para>
		/// The camera transformation is not updated until <see cref="SetupCamera" /> is called.
		/// </para>
		/// </summary>
		public void ResetCameraInternal()
		{
			cameraTarget = Point3D.Origin;
			// The perspective and orthographic views use different camera distances and far
			// planes, but the same near plane.
			if (IsPerspectiveView)
			{
				cameraPosition = new Point3D(0, 0, 2);
				farPlane = pFarPlane;
			}
			else
			{
				cameraPosition = new Point3D(0, 0, 10);
				farPlane = oFarPlane;
			}

			nearPlane = 1f;
		}

		public Direction CameraDirection => cameraDirection;

		public Vector CameraUp => cameraUp;

		public double Zoom => zoom * nearPlane;

		public double WorldScale => worldScale;

		public double NormalizedWidth => normalizedWidth;

		public double NormalizedHeight => normalizedHeight;

		/// <summary>
		/// Gives the transform that maps geometry to world space. The TransformWorld is reset by
		/// SetupCamera. Call SetWorldTransform to change this mapping.
		/// </summary>
		public DxWrapper.Transform4 TransformWorld => transWorld;

		public DxWrapper.Transform4 TransformView => transView;

		public DxWrapper.Transform4 TransformProj => transProj;

		public DxWrapper.Matrix4 TransformWorld4 => transWorld.Matrix4();

		public DxWrapper.Matrix4 TransformWorldInverse4 => transWorldInv.Matrix4();

		public DxWrapper.Transform4 TransformViewProj
		{
			get => transViewProj;
			internal set
			{
				// The inverse and the screen transform are derived here, so every write of the
				// view-projection updates all three together. Because this reads canvasWidth and
				// canvasHeight, NormalizeViewSize must run before the view-projection is set.
				transViewProjInv = transViewProj = value;
				transViewProjInv.Invert();
				// Viewport matrix: X in [-1,1] maps to [0,canvasWidth] and Y is flipped. For
				// example, on an 800x600 canvas, NDC (0,0) maps to pixel (400,300) and NDC (1,1)
				// maps to pixel (800,0).
				transViewProjScreen = transViewProj * new DxWrapper.Transform4(canvasWidth / 2, 0, 0, 0, 0, -canvasHeight / 2, 0, 0, 0, 0, 1, 0, canvasWidth / 2, canvasHeight / 2, 0, 1);
			}
		}

		public DxWrapper.Transform4 TransformWorldInverse => transWorldInv;

		public DxWrapper.Transform4 TransformViewProjScreen => transViewProjScreen;

		/// <summary>
		/// Pushes the current transform onto a stack.  Pair with PopTransform.
		/// Limited depth stack.  Do not push more than 10 items before popping.
		/// </summary>
		public void PushTransform()
		{
			// The fixed arrays are indexed with no bounds check, so pushing past their length
			// throws. The DirectX matrices are cached here so that a pop can restore the device
			// without converting again.
			savedTransformWorld[projectionSavedStack] = transWorld;
			savedTransformWorldInverse[projectionSavedStack] = transWorldInv;
			savedTransformWorldDx[projectionSavedStack] = transWorld.Matrix4();
			savedTransformWorldInverseDx[projectionSavedStack] = transWorldInv.Matrix4();
			projectionSavedStack++;
		}

		internal void PopTransform(bool update)
		{
			// Decrements without checking for an empty stack, so an unbalanced pop reads index -1
			// and throws.
			projectionSavedStack--;
			if (update)
			{
				transWorld = savedTransformWorld[projectionSavedStack];
				transWorldInv = savedTransformWorldInverse[projectionSavedStack];
				DxWrapper.Gx.Device.SetWorldTransform(savedTransformWorldDx[projectionSavedStack], savedTransformWorldInverseDx[projectionSavedStack]);
			}
		}

		/// <summary>
		/// Restores the previous transform on the stack.
		/// </summary>
		public void PopTransform()
		{
			projectionSavedStack--;
			transWorld = savedTransformWorld[projectionSavedStack];
			transWorldInv = savedTransformWorldInverse[projectionSavedStack];
			DxWrapper.Gx.Device.SetWorldTransform(savedTransformWorldDx[projectionSavedStack], savedTransformWorldInverseDx[projectionSavedStack]);
		}

		/// <summary>
		/// Puts a transform on the matrix stack. Right multiplied after the existing transform.
		/// This normally would be a scale transform to make geometry display at a different size.
		/// MUST BE BALANCED BY POP TRANSFORM.
		/// limited depth stack. Do not push more than 10 items before popping.
		/// </summary>
		public void AddTransform(Matrix matrix)
		{
			// The new matrix is applied before the existing world transform. The inverse is
			// recomputed every time, because Project and Unproject rely on it.
			transWorld = matrix * transWorld;
			transWorldInv = transWorld;
			transWorldInv.Invert();
			DxWrapper.Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		public void AddTransform(DxWrapper.Transform4 matrix)
		{
			transWorld = matrix * transWorld;
			transWorldInv = transWorld;
			transWorldInv.Invert();
			DxWrapper.Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		/// <summary>
		/// Sets the transform on the matrix stack. Right multiplied after the existing transform.
		/// This normally would be a scale transform to make geometry display at a different size.
		/// MUST BE BALANCED BY POP TRANSFORM.
		/// limited depth stack. Do not push more than 10 items before popping.
		/// </summary>
		public void SetTransform(Matrix matrix)
		{
			// Replaces the world transform outright instead of composing with it. Existing stack
			// entries are left unchanged.
			transWorldInv = transWorld = new DxWrapper.Transform4(matrix);
			transWorldInv.Invert();
			DxWrapper.Gx.Device.SetWorldTransform(transWorld.Matrix4(), transWorldInv.Matrix4());
		}

		/// <summary>
		/// Restores the transform saved by the last PushTransform, after items drawn with their own.
		/// </summary>
		internal void SetTransform()
		{
			SetTransform(1);
		}

		internal void SetTransform(int index)
		{
			// The index counts back from the top of the push stack: 1 means the most recent push,
			// and 0 reads the slot just above the top.
			index = projectionSavedStack - index;
			transWorld = savedTransformWorld[index];
			transWorldInv = savedTransformWorldInverse[index];
			DxWrapper.Gx.Device.SetWorldTransform(savedTransformWorldDx[index], savedTransformWorldInverseDx[index]);
		}

		public bool IsViewSizeNormalized => normalizeViewSizeDone;

		public void NormalizeViewSize(int width, int height)
		{
			double w = width;
			double h = height;
			// The shorter side is normalized to 1 and the longer side takes the aspect ratio. For
			// example, 800x600 gives width 1.333 and height 1. A square view gives 1 and 1, and a
			// zero height makes w / h infinite.
			normalizedWidth = width < height ? 1 : w / h;
			normalizedHeight = height < width ? 1 : h / w;

			canvasWidth = width;
			canvasHeight = height;
			canvasOffsetX = 0;
			canvasOffsetY = 0;
			viewRect = new Rectangle(0, 0, width, height);

			normalizeViewSizeDone = true;
		}


		/// <summary>
		/// Pushes the entire camera projection, but does *not* clear all the matrices back to identity.
		/// </summary>
		public void PushCamera()
		{
			// There is one slot rather than a real stack, so a second PushCamera overwrites the
			// first save.
			perspectiveViewStack = perspectiveView;
			projectionStack = projection;
			cameraPositionStack = cameraPosition;
			cameraTargetStack = cameraTarget;
			cameraDirectionStack = cameraDirection;
			nearPlaneStack = nearPlane;
			farPlaneStack = farPlane;
			popCamera = true;
		}


		/// <summary>
		/// Pops the entire camera projection, but does *not* clear all the matrices back to identity.
		/// </summary>
		public void PopCamera()
		{
			perspectiveView = perspectiveViewStack;
			cameraPosition = cameraPositionStack;
			cameraTarget = cameraTargetStack;
			cameraDirection = cameraDirectionStack;
			nearPlane = nearPlaneStack;
			farPlane = farPlaneStack;
			// The projection is set before the matrices are rebuilt, so that SetupCameraInternal
			// uses the restored projection.
			SetProjection(projectionStack);
			SetupCameraInternal(Vector.Zero);

			popCamera = false;
		}

		public void SetCamera(bool perspective, bool adjustProj, bool setupMatrices)
		{
			// Using Split implementation only to support previous behavior.
			if (LegacyBehavior.IsLegacy(1.165))
			{
				SetPerspectiveViewObsolete(perspective);
				return;
			}

			// In fly-through mode only the projection flag changes, and the camera placement is
			// kept.
			if (FlyThrough)
			{
				perspectiveView = perspective;
				if (setupMatrices) // by default, always false
				{
					SetupCameraInternal(Vector.Zero);
				}
			}
			else
			{
				// Mimics the "Reset camera" view operation setting the default near and far plane values.
				// Desired adjustments (e.g. zoom to extents, contains part yet unknown.
				Point3D midplane = Point3D.Origin;
				Point3D[] boundingLocations = null;
				if (adjustProj)
				{

					// The four screen corners are projected onto a plane through the scene centre
					// that faces the screen. This happens before the camera is reset, so the
					// current view's extents can be fitted afterwards.
					boundingLocations = new Point3D[4];
					Box box = GetSceneBox(Matrix.Identity);
					if (box.IsEmpty == false)
					{
						midplane = box.Center;
					}

					Plane plane = new Plane(midplane, Projection.Inverse.DirZ);
					Point3D pointInPlane;
					CursorRay ray = new CursorRay(this, 0, 0, true);
					// If a corner ray misses the plane, whatever pointInPlane holds is stored
					// unchecked.
					plane.TryGetPointInPlane(ray.Ray, out pointInPlane);
					boundingLocations[0] = pointInPlane;
					ray = new CursorRay(this, Width, 0, true);
					plane.TryGetPointInPlane(ray.Ray, out pointInPlane);
					boundingLocations[1] = pointInPlane;
					ray = new CursorRay(this, Width, Height, true);
					plane.TryGetPointInPlane(ray.Ray, out pointInPlane);
					boundingLocations[2] = pointInPlane;
					ray = new CursorRay(this, 0, Height, true);
					plane.TryGetPointInPlane(ray.Ray, out pointInPlane);
					boundingLocations[3] = pointInPlane;
				}

				// Prepare the view
				perspectiveView = perspective;
				if (perspectiveView)
				{
					cameraPosition = new Point3D(0, 0, 2);
					cameraTarget = Point3D.Origin;
					cameraDirection = new Direction(cameraPosition, cameraTarget);
					nearPlane = pNearPlane;
					farPlane = pFarPlane;
					showExtraGrid = false;
				}
				else
				{
					cameraPosition = new Point3D(0, 0, 10);
					cameraTarget = Point3D.Origin;
					cameraDirection = new Direction(cameraPosition, cameraTarget);
					nearPlane = oNearPlane;
					farPlane = oFarPlane;
					showExtraGrid = true;
				}
				if (setupMatrices) // by default, always false
				{
					SetupCameraInternal(Vector.Zero);
				}

				if (adjustProj)
				{
					double horizontalFoV;
					double verticalFoV;
					Matrix proj = GetZoomExtentsProjection(boundingLocations, midplane, Projection, 1, out horizontalFoV,
					out verticalFoV);
					SetProjection(proj);
					// The matrices are rebuilt after SetProjection so the fitted projection takes
					// effect, whatever setupMatrices says.
					SetupCameraInternal(Vector.Zero);
				}
			}
		}

		private void SetPerspectiveViewObsolete(bool perspective)
		{
			perspectiveView = perspective;
			if (perspectiveView)
			{
				cameraPosition = new Point3D(0, 0, 3);
				cameraTarget = Point3D.Origin;
				cameraDirection = new Direction(cameraPosition, cameraTarget);
				nearPlane = 1f;
				farPlane = 5f;
				showExtraGrid = false;
			}
			else
			{
				cameraPosition = new Point3D(0, 0, 10);
				cameraTarget = Point3D.Origin;
				cameraDirection = new Direction(cameraPosition, cameraTarget);
				nearPlane = 1f;
				farPlane = 20f;
				showExtraGrid = true;
			}
			SetupCameraInternal(Vector.Zero);
		}

		internal void SetupCameraInternal(Vector offsetView)
		{
			if (IsViewSizeNormalized == false)
			{
				NormalizeViewSize(Width, Height);
			}

			transWorldInit = new DxWrapper.Transform4(worldProjection);
			{

				var v = Matrix.CreateTranslation(offsetView); // v as in viewport
				var volumeOffset = new DxWrapper.Transform4(v);

				// Setting up the camera clears any world transforms that have been added. The
				// world projection is folded into transView instead.
				transWorld = DxWrapper.Transform4.Identity;
				transWorldInv = DxWrapper.Transform4.Identity;
				transCam = DxWrapper.Transform4.LookAtRH(cameraPosition, cameraTarget, cameraUp);
				transCamInv = transCam;
				transCamInv.Invert();
				transView = transWorldInit * transCam;
				if (perspectiveView)
				{
					// In perspective the view volume width is scaled by nearPlane, so the visible
					// angle stays the same when the near plane moves. The Zoom property returns
					// the same product.
					transProj = DxWrapper.Gx.Device.PerspectiveRH(normalizedWidth * zoom * nearPlane,
						normalizedHeight * zoom * nearPlane, nearPlane, farPlane) * volumeOffset;
				}
				else
				{
					transProj = DxWrapper.Gx.Device.OrthoRH(normalizedWidth * zoom, normalizedHeight * zoom, nearPlane,
						farPlane) * volumeOffset;

				}

				transProjInv = transProj;
				transProjInv.Invert();
				TransformViewProj = transView * transProj;

				// The pixel size is computed after TransformViewProj is assigned, so it uses the
				// new matrices.
				pixelSize = GetPixelSizeAtOrigin();

				if (GraphicsSceneContext.SpecialResultsActive && SceneIndex == 1)
				{
					GraphicsSceneContext.SpecialResultsProxy.OnCameraChanged(this);
				}



				setupMatricesDone = true;
			}
		}

		/// <summary>
		/// Compute the transformation matrix to take any point in the world to a point on the screen. This can be used to draw a dragged
		/// plane in screen space defined by three points in world space.
		/// </summary>
		private DxWrapper.Transform4 WorldToScreen(Matrix worldTrans)
		{
			DxWrapper.Transform4 result;

			if (this.perspectiveView)
			{
				var view = DxWrapper.Transform4.LookAtRH(this.cameraPosition, this.cameraTarget, this.cameraUp);
				var perspective = DxWrapper.Gx.Device.PerspectiveRH(this.normalizedWidth, this.normalizedHeight, this.nearPlane, this.farPlane);
				var proj = view * perspective;
				result = worldTrans * proj;
			}
			else
			{
				var view = DxWrapper.Transform4.LookAtRH(this.cameraPosition, this.cameraTarget, this.cameraUp);
				var ortho = DxWrapper.Gx.Device.OrthoRH(normalizedWidth, normalizedHeight, nearPlane, farPlane);
				var proj = view * ortho;
				result = worldTrans * proj;
			}

			return result;
		}

		public DxWrapper.Transform4 GetWorldViewProjScreenTransform()
		{
			return transWorld * transViewProjScreen;
		}

		public DxWrapper.Transform4 GetWorldViewProjScreenTransform(Matrix trans)
		{
			return trans * transViewProjScreen;
		}

		/// <summary>
		/// Projects a box into the screen space of the graphics scene.
		/// </summary>
		public Box Project(Box box)
		{
			Point3D[] corners = box.Corners;
			for (int i = 0; i < corners.Length; i++)
			{
				this.Project(ref corners[i]);
			}
			return new Box(corners);
		}

		/// <summary>
		/// Project a point from model space to a screen space coordinate. This approach inputs
		/// a fairly small coordinate system 'model space' and outputs screen coordinates
		/// relative to the window size.
		/// </summary>
		/// <param name="point">The point in model space.</param>
		public void Project(ref Point3D point)
		{
			point = transWorld * transViewProjScreen * point;
		}

		/// <summary>
		/// Project a point from model space to a screen space coordinate. This approach inputs
		/// a fairly small coordinate system 'model space' and outputs screen coordinates
		/// relative to the window size.  Returns false if the result is behind the camera or
		/// beyond the far plane.
		/// </summary>
		/// <param name="point">The point in model space.</param>
		public bool TryProject(ref Point3D point)
		{
			DxWrapper.Transform4 full = transWorld * transViewProjScreen;
			// Note... inlined to avoid unnecessary vector copy and compute. We don't need all
			// dimensions to do a test, and can limit all this rather than use Project(ref Point3D Point).
			// * ortho case, non essential dimensions not needed, and don't need to test any bounds
			// * persp case, Projection will not be identity, no need to test for boundaries on W and Z
			// outside the [0,1] range, so can avoid multiplying all three dimensions

			double w = full.A03 * point.X + full.A13 * point.Y + full.A23 * point.Z + full.A33;
			// Reject points whose clip W is below the near plane's W, scaled by the world
			// transform's homogeneous term. The 1e-08 margin keeps points lying exactly on the
			// near plane.
			if (w < nearPlaneW * transWorld.A33 - 1e-08)
				return false;
			// Z is only divided out after the W check has passed, so a W at or near zero behind
			// the camera never reaches the divide.
			double z = (full.A02 * point.X + full.A12 * point.Y + full.A22 * point.Z + full.A32) / w;
			// ray sometimes clips just below screenMinZ erroneously, set a tolerance.
			if (z < screenMinZ - 1e-08)
				return false;
			double x = (full.A00 * point.X + full.A10 * point.Y + full.A20 * point.Z + full.A30) / w;
			double y = (full.A01 * point.X + full.A11 * point.Y + full.A21 * point.Z + full.A31) / w;
			point = new Point3D(x, y, z);
			return true;
		}

		/// <summary>
		/// Projects the specified length from model space to screen pixel locations.
		/// </summary>
		public double Project(double length)
		{
			// transProj.A00 (not transView or transWorld)
			return length * transProj.A00 / transViewProj.A33 / transWorld.A33 * this.canvasWidth / 2d;
		}

		/// <summary>
		/// A ray from model space to world space. Works properly for both the
		/// orthogonal and perspective cases.
		/// </summary>
		public void Unproject(ref Point3D point)
		{
			// Converts pixels to NDC with Y flipped, the inverse of the viewport map. For example,
			// on an 800x600 canvas, pixel (400,300) maps to NDC (0,0).
			point.X = 2 * point.X / this.canvasWidth - 1;
			point.Y = 1 - 2 * point.Y / this.canvasHeight;
			point = transViewProjInv * transWorldInv * point;
		}

		/// <summary>
		/// Project a point from model space to a screen space coordinate. This approach inputs
		/// a fairly small coordinate system 'model space' and outputs screen coordinates
		/// relative to the window size.
		/// </summary>
		/// <param name="point">The point in model  space.</param>
		/// <param name="trans">A transformation that goes from model space to world space</param>
		private void Project(ref Point3D point, DxWrapper.Transform4 trans)
		{
			point = trans * point;
			point.X = (1 + point.X) * this.canvasWidth / 2d;
			point.Y = (1 - point.Y) * this.canvasHeight / 2d;
		}

		/// <summary>
		/// A ray from model space to world space. Works properly for both the
		/// orthogonal and perspective cases.
		/// </summary>
		private void UnProject(ref Point3D point, DxWrapper.Transform4 trans)
		{
			point.X = 2 * point.X / this.canvasWidth - 1;
			point.Y = 1 - 2 * point.Y / this.canvasHeight;
			point = trans * point;
		}

		private void UnprojectRay(ref Point3D point, ref Direction dir, DxWrapper.Transform4 trans)
		{
			// The direction is unprojected as a second point one unit along it, so a perspective
			// transform bends it correctly.
			Point3D dirPoint = point + dir.UnitVector;
			this.UnProject(ref point, trans);
			this.UnProject(ref dirPoint, trans);
			dir = (dirPoint - point).Direction;
		}

		public Direction ScreenDirZ => -this.Projection.Inverse.DirZ;

		/// <summary>
		/// Returns the plane located at the center of the screen with the same
		/// orientation as the screen.
		/// </summary>
		public IPlane ScreenPlane
		{
			get
			{
				Matrix Proj = this.Projection.Inverse;
				return new Plane(this.GetModelPoint(this.canvasWidth / 2, this.canvasHeight / 2), Proj.DirX, Proj.DirY);
			}
		}

		/// <summary>
		/// Returns the world projectryion combined with the current render space.
		/// </summary>
		public OblaLio.Rasterizer.TransformInfo TransformInfo()
		{
			OblaLio.Rasterizer.TransformInfo info = new OblaLio.Rasterizer.TransformInfo();
			DxWrapper.Transform4 interTrans = transWorld * transViewProj;
			info.a00 = interTrans.A00;
			info.a01 = interTrans.A01;
			info.a02 = interTrans.A02;
			info.a03 = interTrans.A03;
			info.a10 = interTrans.A10;
			info.a11 = interTrans.A11;
			info.a12 = interTrans.A12;
			info.a13 = interTrans.A13;
			info.a20 = interTrans.A20;
			info.a21 = interTrans.A21;
			info.a22 = interTrans.A22;
			info.a23 = interTrans.A23;
			info.a30 = interTrans.A30;
			info.a31 = interTrans.A31;
			info.a32 = interTrans.A32;
			info.a33 = interTrans.A33;
			info.viewWidth = canvasWidth;
			info.viewHeight = canvasHeight;
			info.canvasOffsetX = canvasOffsetX;
			info.canvasOffsetY = canvasOffsetY;
			return info;
		}

		/// <summary>
		/// Returns the world projectryion combined with the current render space.
		/// </summary>
		public OblaLio.Rasterizer.TransformInfo TransformInfo(Matrix annotationToWorld)
		{
			OblaLio.Rasterizer.TransformInfo info = new OblaLio.Rasterizer.TransformInfo();
			DxWrapper.Transform4 interTrans = annotationToWorld * transWorld * transViewProj;
			info.a00 = interTrans.A00;
			info.a01 = interTrans.A01;
			info.a02 = interTrans.A02;
			info.a03 = interTrans.A03;
			info.a10 = interTrans.A10;
			info.a11 = interTrans.A11;
			info.a12 = interTrans.A12;
			info.a13 = interTrans.A13;
			info.a20 = interTrans.A20;
			info.a21 = interTrans.A21;
			info.a22 = interTrans.A22;
			info.a23 = interTrans.A23;
			info.a30 = interTrans.A30;
			info.a31 = interTrans.A31;
			info.a32 = interTrans.A32;
			info.a33 = interTrans.A33;
			info.viewWidth = canvasWidth;
			info.viewHeight = canvasHeight;
			info.canvasOffsetX = canvasOffsetX;
			info.canvasOffsetY = canvasOffsetY;
			return info;
		}

		/// <summary>
		/// Returns the world projection combined with the current render space.
		/// </summary>
		public static OblaLio.Rasterizer.TransformInfo TransformInfo3D(Matrix annotationToWorld)
		{
			OblaLio.Rasterizer.TransformInfo info = new OblaLio.Rasterizer.TransformInfo();
			DxWrapper.Transform4 interTrans = new DxWrapper.Transform4(annotationToWorld);
			info.a00 = interTrans.A00;
			info.a01 = interTrans.A01;
			info.a02 = interTrans.A02;
			info.a03 = interTrans.A03;
			info.a10 = interTrans.A10;
			info.a11 = interTrans.A11;
			info.a12 = interTrans.A12;
			info.a13 = interTrans.A13;
			info.a20 = interTrans.A20;
			info.a21 = interTrans.A21;
			info.a22 = interTrans.A22;
			info.a23 = interTrans.A23;
			info.a30 = interTrans.A30;
			info.a31 = interTrans.A31;
			info.a32 = interTrans.A32;
			info.a33 = interTrans.A33;
			info.viewWidth = 1;
			info.viewHeight = 1;
			return info;
		}

		/// <summary>
		/// Transposes the row-major DirectX layout into a Matrix.
		/// </summary>
		public Matrix Transform => new Matrix(transWorld.A00, transWorld.A10, transWorld.A20, transWorld.A30,
			transWorld.A01, transWorld.A11, transWorld.A21, transWorld.A31,
			transWorld.A02, transWorld.A12, transWorld.A22, transWorld.A32,
			transWorld.A03, transWorld.A13, transWorld.A23, transWorld.A33);

		public bool TryAdjustFlyThroughFoV(double fov, out Matrix proj)
		{
			double vert = this.VerticalFieldOfView;
			double horz = this.HorizontalFieldOfView;
			double scale = 0;

			// The wider of the two angles is compared with fov. The projection is only rescaled
			// when that angle is smaller than fov.
			if (vert > horz)
			{
				if (vert < fov)
					scale = GetScaleFromVerticalFieldOfView(fov) / this.Projection.Scale;
			}
			else
			{
				if (horz < fov)
					scale = GetScaleFromHorizontalFieldOfView(fov) / this.Projection.Scale;
			}

			if (scale != 0)
			{
				// FlyThrough should geometry nearest the middle of the screen stay
				// the same distance from the camera and expand, or stay the same
				// distance from the edge of the screen and move away from the camera?
				proj = Matrix.CreateScale(scale) * this.Projection;
				Point3D snapPoint;
				// if the center of the screen does not hit a point, then the default scaling
				// is fine.
				if (this.TryFindClosePoint(null, false, out snapPoint))
				{
					// Point of interest screen location to world location to determine where the zoom center is
					Point3D camPos = this.WorldProjection.Inverse * this.CameraPosition;
					Project(ref snapPoint);
					double z = snapPoint.Z;
					snapPoint = new Point3D(this.canvasWidth / 2, this.canvasHeight / 2, z);
					this.Unproject(ref snapPoint);

					// Get the half screen distance, relative to the z of the point of interest
					Point3D halfScreenPoint = new Point3D(this.canvasWidth / 2, 0, z);
					this.Unproject(ref halfScreenPoint);
					// With the current uniform scale for the transform, we can scale the distance
					// from the unscaled camera to intersection position. We get "half width" of the
					// camera image at the point of interest
					double distance = (halfScreenPoint - snapPoint).Magnitude / (snapPoint - camPos).Magnitude / scale;
					// We want a camera that "contains" half width at this new "zoom" level
					// from the original matrix at this original distances - so the scale changes, and the distance stretches.
					// These then relate to half height also.
					// We need to scale the original vector now.
					Point3D center = snapPoint;
					Direction dir = (halfScreenPoint - snapPoint).Direction;
					double scaleDist = (center + dir * ((halfScreenPoint - snapPoint).Magnitude / scale) - halfScreenPoint).Magnitude;
					// Desired half screen resizing from the intersection point
					// Ratio of original to initial position
					double newOrignalScale = scaleDist / distance;

					// Need to translate the camera cotarget towards the camera poisiton
					Vector camDesiredTranslation = (camPos - snapPoint).Direction * newOrignalScale;
					// The camera is moved toward the point of interest, so geometry at screen
					// centre stays at the same apparent size after the change in field of view.
					proj *= Matrix.CreateTranslation(camDesiredTranslation);
				}

				return true;
			}

			// With no change needed, proj is the identity and the caller should not apply it.
			proj = Matrix.Identity;
			return false;
		}
		#endregion
	}

	#endregion
	#endregion

	#region Internal APIs

	public partial class GraphicsScene
	{
		private void ReflectInputEvenets(EventArgs e, ReflectInputEventHandler handler)
		{
			// Each loop walks over a copy, so a handler can add or remove watches while the events
			// are being dispatched.
			foreach (var watch in InputEventWatch.Copy())
			{
				handler(watch, e);
			}
		}

		private bool FilterInputEvenets(EventArgs e, FilterInputEventHandler handler)
		{
			foreach (var watch in InputEventWatch.Copy())
			{
				// Stops at the first watch that claims the event.
				if (handler(watch, e)) return true;
			}

			return false;
		}

		/**
			the render list gets built on the main thread, but the graphics scene gets disposed on the UI thread
			returns true if we must not access resources that may be disposed.
		**/
		private static bool BusyOrShut()
		{
			if (Session.Current.GraphicsSuspended ||
				GraphicsSceneContext.BuildingRenderList ||
				graphicsDevice.IsShut)
			{
				// writes to Trace are cheap until the test harness subscribes to a TraceListener event
				try
				{
					// Frame 3 of the stack trace is taken as the caller's name for the log line.
					// Any parsing failure is caught and only traced, so the busy check still
					// returns.
					var stackTraceLines = Environment.StackTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
					var callingMethodName = stackTraceLines.Length > 3 ? stackTraceLines[3].Trim() : "?";
					var words = callingMethodName.Split(new[] { " in " }, StringSplitOptions.None)[0].Split('.');
					callingMethodName = words[words.Length - 1].Split('(')[0];
					System.Diagnostics.Trace.WriteLine(
						string.Format(
							"ash: skip {0} -> suspended: {1}, building rl: {2}, is shut: {3}",
							callingMethodName,
							Session.Current.GraphicsSuspended,
							GraphicsSceneContext.BuildingRenderList,
							graphicsDevice.IsShut));
				}
				catch (Exception e) { System.Diagnostics.Trace.WriteLine(e.Message); }

				return true;
			}

			return false;
		}

		#region Win32 event handlers

		public System.Windows.Forms.MouseButtons DownMouseButtons
		{
			get { return downMouseButtons; }
		}

		public event System.Windows.Forms.MouseEventHandler JournalMouseMove;

		#endregion
	}

	#endregion
}
