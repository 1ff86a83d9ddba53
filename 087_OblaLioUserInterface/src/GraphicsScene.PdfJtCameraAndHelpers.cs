/*
 * Helpers of the graphics scene: finding the scene behind an IGraphics, bounding box and fit-zoom
 * queries, camera export for PDF and JT, and screen point conversion. The same members hold small
 * types for building physics line graphics, saving and restoring device state, click tracking and
 * a facet overlap test. Each camera export method saves the camera (and, when asked, the
 * projection), reads matrices while that state is active, then restores it in reverse order before
 * returning a flat array of doubles. Physics line building works in two passes:
 * AddSketchCurveLines and AddBoltLines collect chains and count vertices in bo.lineCnt, then
 * PolyLinesToLines writes them into bp.tmp with the same per-segment count. FacetOverlapTest.Test
 * fills its result fields, and Draw renders whatever those fields hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draws a 3D scene of graphics into a 2D (screen) environment
    /// It's not a visual component.
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region IGraphics Members - Not always implemented.
        /// <summary>
        /// For environments that support levels of nested scenes,
        /// this property returns true when it is the level of scene or 
        /// level of nested scene used for drawing a loupe.
        /// </summary>
        public virtual bool IsLoupe { get { return false; } }

        /// <summary>
        /// For environments that support levels of nested scenes,
        /// this property returns the host scene.
        /// </summary>
        public virtual GraphicsScene HostScene { get { return null; } }
        #endregion

        /// <summary>
        /// Extracts a graphics scene from the graphics object, whetever it may be 
        /// hidden, or null if there is no accessible scene.
        /// </summary>
        /// <param name="graphics">graphics to search</param>
        /// <returns>GraphicsScene if found otherwise null.</returns>
        public static GraphicsScene GetScene(IGraphics graphics)
        {
            // A direct scene is returned as is. Otherwise a TransformedGraphics wrapper yields its
            // OriginalScene. Anything else, including a null argument (both casts give null),
            // yields null.
            GraphicsScene scene = graphics as GraphicsScene;
            if (scene != null)
                return scene;
            TransformedGraphics t = graphics as TransformedGraphics;
            if (t == null)
                return null;
            return t.OriginalScene as GraphicsScene;
        }

        /// <summary>
        /// Computes a box that bounds all of the objects that have graphics rendered
        /// on them - which may include rendered objects that are not currently visible and ignores objects
        /// that are selected (if UsePreSelectGx).
        /// </summary>
        public virtual Box GraphicsBox
        {
            get
            {
                // The base box is the visual-debug box when visual debugging is on, otherwise
                // Box.Empty. It is passed through UpdateBoxWithCamera only when a camera scene
                // exists and is visible.
                if (cameraScene != null && cameraScene.Visible)
                    return UpdateBoxWithCamera(GraphicsSceneContext.InVisualDebug ? GraphicsSceneContext.VisualDebugSceneBox : Box.Empty, cameraScene);
                return GraphicsSceneContext.InVisualDebug ? GraphicsSceneContext.VisualDebugSceneBox : Box.Empty;
            }
        }

        /// <summary>
        /// Stores the zoom that fits the extents as the extents projection's A33 divided by
        /// worldScale. GetPdfCamera and GetJtCamera use the same A33 / worldScale ratio to derive
        /// zoom from an auto-scaled matrix. The emptiness flag returned through the out parameter
        /// is not used.
        /// </summary>
        private void UpdateFitZoom()
        {
            bool? empty = null;
            Matrix proj = this.GetZoomExtentsProjection(null, false, true, out empty);
            zoomFit = proj.A33 / worldScale;
        }

        #region Export to PDF / JT
        /// <summary>
		/// Get current camera
		/// </summary>
		/// <returns>The array of 3x3 camera matrix, 3x1 origin translation vector
		/// and camera to origin distance</returns>
		public double[] GetPdfCurrentCamera()
        {
            // Push camera
            bool pushCamera = false;
            // For a non-perspective view the camera is pushed and SetCamera(true, true, true)
            // applied, so the matrices below are read under that camera. The flag makes sure
            // PopCamera runs only when a push happened.
            if (!IsPerspectiveView)
            {
                PushCamera();
                SetCamera(true, true, true);
                pushCamera = true;
            }
            // Convert
            Matrix currProj = GraphicsScene.pdfTrans * worldProjection;
            Matrix invProj = worldProjection.Inverse;
            // The camera position is the inverse projection of a point on the screen Z axis, and
            // endPos is the inverse projection of the origin. Their distance is the last of the 13
            // returned values: nine matrix entries, three position coordinates, one distance.
            Point3D camPos = invProj * new Point3D(0.0, 0.0, this.cameraPosition.Z *
                this.Zoom * 2.2);
            Point3D endPos = invProj * Point3D.Origin;
            double distBetween = (new Vector(camPos, endPos)).Magnitude;
            // Pop camera
            if (pushCamera)
                PopCamera();
            return new double[] { currProj.A00, currProj.A01, currProj.A02,
                currProj.A10, currProj.A11, currProj.A12, currProj.A20, currProj.A21,
                currProj.A22, camPos.X, camPos.Y, camPos.Z, distBetween
            };
        }

        /// <summary>
        /// Get PDF camera parameter based on specified projection matrix
		/// </summary>
		/// <param name="proj">
		/// The projection matrix used to compute camera parameter
		/// </param>
        /// <param name="autoScale">
        /// Whether computed camera paramter has an automatic calculated scale factor
        /// </param>
		/// <returns>The array of 3x3 camera matrix, 3x1 origin translation vector
		/// and camera to origin distance</returns>
        public double[] GetPdfCamera(Matrix proj, bool autoScale)
        {
            // Push projection
            bool pushCamera = false;
            // Without auto-scaling, the given projection is installed temporarily and the old one
            // is kept in projOld. It is restored after the camera pop at the end, so state unwinds
            // in reverse order of setup. With auto-scaling, the scene projection is never changed.
            Matrix projOld = null;
            if (!autoScale)
            {
                projOld = this.projection;
                this.SetProjectionInternal(proj, false, false, true, true);
            }
            // Push camera
            if (!IsPerspectiveView)
            {
                PushCamera();
                SetCamera(true, true, true);
                pushCamera = true;
            }
            Matrix transProj;
            double zoom;
            // Set projection with a calculated zoom factor to let scene fit exactly screen size
            if (autoScale)
            {
                // The auto-scale matrix carries its scale in A33. Zoom is taken as A33 /
                // worldScale, and the matrix is rebuilt with A33 replaced by worldScale. For
                // example, A33 = 3 × worldScale gives zoom 3 and a matrix whose A33 equals
                // worldScale. This zoom then replaces this.Zoom in the camera position below.
                transProj = GetAutoScaleMatrix(proj, true);
                zoom = transProj.A33 / worldScale;
                transProj = new Matrix(transProj.A00, transProj.A01, transProj.A02, transProj.A03,
                    transProj.A10, transProj.A11, transProj.A12, transProj.A13, transProj.A20,
                    transProj.A21, transProj.A22, transProj.A23, transProj.A30, transProj.A31,
                    transProj.A32, worldScale);
            }
            else
            {
                // Without auto-scaling, the temporarily installed projection is read back through
                // worldProjection, and the scene's current Zoom is used.
                transProj = worldProjection;
                zoom = this.Zoom;
            }
			// Convert
            Matrix currProj = GraphicsScene.pdfTrans * transProj;
            Matrix invProj = transProj.Inverse;
            Point3D camPos = invProj * new Point3D(0.0, 0.0, this.cameraPosition.Z *
				zoom * 2.2);
            Point3D endPos = invProj * Point3D.Origin;
            double distBetween = (new Vector(camPos, endPos)).Magnitude;
			// Pop camera
            if (pushCamera)
                PopCamera();
            // Pop projection
            if (!autoScale)
            {
                this.SetProjectionInternal(projOld, false, false, true, true);
            }
            return new double[] { currProj.A00, currProj.A01, currProj.A02,
                currProj.A10, currProj.A11, currProj.A12, currProj.A20, currProj.A21,
                currProj.A22, camPos.X, camPos.Y, camPos.Z, distBetween
            };
        }

        /// <summary>
        /// Get current camera
        /// </summary>
        /// <returns>
        /// The array of rotation direction and angle; camera start point and end position
        /// </returns>
        public double[] GetJtCurrentCamera()
        {
            // Push camera
            bool pushCamera = false;
            // Camera handling matches GetPdfCurrentCamera. Only the rotation part of the world
            // projection is kept, to express the view as an axis and an angle.
            if (!IsPerspectiveView)
            {
                PushCamera();
                SetCamera(true, true, true);
                pushCamera = true;
            }
            // Convert
            Matrix currProj = worldProjection.RotationElement;
            Matrix invProj = worldProjection.Inverse;
            Point3D camPos = invProj * new Point3D(0.0, 0.0, this.cameraPosition.Z *
                this.Zoom * 2.2);
            Point3D endPos = invProj * Point3D.Origin;
            // Pop camera
            if (pushCamera)
                PopCamera();
            // The reference vector and rotation axis are picked from how the camera direction,
            // mapped through the inverse projection, lines up with the Y axis.
            Vector oVector;
            Direction nVectorTemp = invProj * this.CameraDirection;
            Vector nVector;
            double cSig0 = Vector.Dot(nVectorTemp, Direction.DirY);
            // A dot product below -1 + AngleAccuracy means the direction is nearly -Y, and above 1
            // - AngleAccuracy means nearly +Y. In both cases the X axis is the reference vector,
            // and the axis is fixed to +Y or -Y respectively instead of being taken from a cross
            // product. Otherwise the camera up vector is the reference, and the axis is the cross
            // product of it and its rotated image.
            if (cSig0 < Accuracy.AngleAccuracy - 1)
            {
                oVector = invProj * Vector.UnitX;
                nVector = currProj * oVector;
                nVectorTemp = new Direction(0, 1, 0);
            }
            else if (cSig0 > 1.0 - Accuracy.AngleAccuracy)
            {
                oVector = invProj * Vector.UnitX;
                nVector = currProj * oVector;
                nVectorTemp = new Direction(0, -1, 0);
            }
            else
            {
                oVector = invProj * this.CameraUp;
                nVector = currProj * oVector;
                nVectorTemp = Vector.Cross(oVector, nVector).Direction;
            }
            double cAngle;
            // The boolean result of the angle query is ignored. The radian angle is converted to
            // degrees, so π/2 becomes 90.
            Vector.TryGetAngleClockwiseViewedInDir(oVector, nVector, nVectorTemp, out cAngle);
            cAngle = cAngle / Math.PI * 180;

            // Ten values are returned: axis X, Y, Z, angle in degrees, camera position X, Y, Z,
            // end position X, Y, Z.
            return new double[] {
                nVectorTemp.X, nVectorTemp.Y, nVectorTemp.Z, cAngle,
                camPos.X, camPos.Y, camPos.Z, endPos.X, endPos.Y, endPos.Z
            };
        }

        /// <summary>
        /// Get JT camera parameter based on specified projection matrix
        /// </summary>
        /// <param name="proj">
        /// The projection matrix used to compute camera parameter
        /// </param>
        /// <param name="autoScale">
        /// Whether computed camera paramter has an automatic calculated scale factor
        /// </param>
        /// <returns>
        /// The array of rotation direction and angle; camera start point and end position
        /// </returns>
        public double[] GetJtCamera(Matrix proj, bool autoScale)
        {
            // Push projection
            bool pushCamera = false;
            // Setup, auto-scaling and restore follow GetPdfCamera. The axis-angle result is
            // computed as in GetJtCurrentCamera, but from transProj.
            Matrix projOld = null;
            if (!autoScale)
            {
                projOld = this.projection;
                this.SetProjectionInternal(proj, false, false, true, true);
            }
            // Push camera
            if (!IsPerspectiveView)
            {
                PushCamera();
                SetCamera(true, true, true);
                pushCamera = true;
            }
            Matrix transProj;
            double zoom;
            // Set projection with a calculated zoom factor to let scene fit exactly screen size
            if (autoScale)
            {
                transProj = GetAutoScaleMatrix(proj, true);
                zoom = transProj.A33 / worldScale;
                transProj = new Matrix(transProj.A00, transProj.A01, transProj.A02, transProj.A03,
                    transProj.A10, transProj.A11, transProj.A12, transProj.A13, transProj.A20,
                    transProj.A21, transProj.A22, transProj.A23, transProj.A30, transProj.A31,
                    transProj.A32, worldScale);
            }
            else
            {
                transProj = worldProjection;
                zoom = this.Zoom;
            }
            // Convert
            Matrix currProj = transProj.RotationElement;
            Matrix invProj = transProj.Inverse;
            Point3D camPos = invProj * new Point3D(0.0, 0.0, this.cameraPosition.Z *
				zoom * 2.2);
            Point3D endPos = invProj * Point3D.Origin;
            // Pop camera
            if (pushCamera)
                PopCamera();
            // Pop projection
            if (!autoScale)
            {
                // The old projection is put back before the axis and angle are computed. Those
                // computations use only the locally captured invProj and currProj, together with
                // the camera direction and up vectors.
                this.SetProjectionInternal(projOld, false, false, true, true);
            }
            Vector oVector;
            Direction nVectorTemp = invProj * this.CameraDirection;
            Vector nVector;
            double cSig0 = Vector.Dot(nVectorTemp, Direction.DirY);
            if (cSig0 < Accuracy.AngleAccuracy - 1)
            {
                oVector = invProj * Vector.UnitX;
                nVector = currProj * oVector;
                nVectorTemp = new Direction(0, 1, 0);
            }
            else if (cSig0 > 1.0 - Accuracy.AngleAccuracy)
            {
                oVector = invProj * Vector.UnitX;
                nVector = currProj * oVector;
                nVectorTemp = new Direction(0, -1, 0);
            }
            else
            {
                oVector = invProj * this.CameraUp;
                nVector = currProj * oVector;
                nVectorTemp = Vector.Cross(oVector, nVector).Direction;
            }
            double cAngle;
            Vector.TryGetAngleClockwiseViewedInDir(oVector, nVector, nVectorTemp, out cAngle);
            cAngle = cAngle / Math.PI * 180;

            return new double[] {
                nVectorTemp.X, nVectorTemp.Y, nVectorTemp.Z, cAngle,
                camPos.X, camPos.Y, camPos.Z, endPos.X, endPos.Y, endPos.Z
            };
        }

        #endregion

        public bool ShowPeriscope
        {
            // Forwards to the host window's setting.
            get { return hostWindow.ShowPeriscope; }
        }
		
		/// <summary>
		/// convert a Point object (given in pixels, floating point) into a Point3D object
		/// </summary>
		public static Point3D ScreenPlanePoint(Point point)
		{
			// The pixel coordinates become X and Y, and Z is the static screenPlaneZ.
			return new Point3D(point.X, point.Y, screenPlaneZ);
		}
		
		/// <summary>
		/// convert a Point3D object (in pixels, floating point) into a Point object (integer)
		/// </summary>
		public static Point ScreenPoint(Point3D screenPoint)
		{
			// Rounds each coordinate half away from zero before truncating. For example, 2.5
			// becomes 3, -2.5 becomes -3, and -2.4 becomes -2.9, which truncates to -2.
			return new Point((int)(screenPoint.X < 0 ? screenPoint.X - .5 : screenPoint.X + .5), (int)(screenPoint.Y < 0 ? screenPoint.Y - .5 : screenPoint.Y + .5));
		}

		#region DeviceVisualOverrideProvider Members

		/// <summary>
		/// The two colours of a physics condition's line: its body and its head.
		/// </summary>
		private struct bd
		{
			internal Color color;
			internal Color headColor;
		}

		/// <summary>
		/// A physics graphics build: the scene, one item a part (itemList in the order they are made), the
		/// part and item at hand, and the line vertices counted so far.
		/// </summary>
		private struct bo
		{
			internal GraphicsScene scene;
			internal Dictionary<IPart, PhysicsGxItem> parts;
			internal List<PhysicsGxItem> itemList;
			internal IPart part;
			internal PhysicsGxItem item;
			/// <summary>
			/// During counting this is the running vertex total. During PolyLinesToLines it is the
			/// next write index into bp.tmp, so the two uses must agree on the per-segment count.
			/// </summary>
			internal int lineCnt;
		}

		/// <summary>
		/// The line vertices of a physics graphics build, two a segment.
		/// </summary>
		private struct bp
		{
			/// <summary>
			/// Filled by PolyLinesToLines as a line list: each consecutive pair of entries is one
			/// segment.
			/// </summary>
			internal CustomVertex.PositionOnly[] tmp;
		}

		/// <summary>
		/// A value of zero or less picks the body colour, and any positive value picks the head
		/// colour.
		/// </summary>
		private static Color GetLineColor(int c, ref bd style)
		{
			if (c <= 0)
			{
				return style.color;
			}
			return style.headColor;
		}

		/// <summary>
		/// Turns polylines into line-list pairs. A polyline of n points gives n - 1 segments,
		/// written as 2(n - 1) vertices. For example, four points give six vertices, with each
		/// interior point written twice. A single point is written twice as a zero-length segment.
		/// Every polyline must hold at least one point, since polyline[0] is read first. bp.tmp
		/// must have room for the total that AddSketchCurveLines and AddBoltLines counted.
		/// </summary>
		private static void PolyLinesToLines(ICollection<ICollection<Point3D[]>> polyChain, ref bo state, ref bp buffer)
		{
			foreach (ICollection<Point3D[]> chain in polyChain)
			{
				foreach (Point3D[] polyline in chain)
				{
					Point3D point3D = polyline[0];
					CustomVertex.PositionOnly positionOnly = new CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z);
					if (polyline.Length == 1)
					{
						buffer.tmp[state.lineCnt++] = positionOnly;
						buffer.tmp[state.lineCnt++] = positionOnly;
					}
					else
					{
						for (int i = 1; i < polyline.Length; i++)
						{
							buffer.tmp[state.lineCnt++] = positionOnly;
							point3D = polyline[i];
							positionOnly = new CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z);
							buffer.tmp[state.lineCnt++] = positionOnly;
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds or creates the physics item for state.part and leaves it in state.item. A new item
		/// is registered in both the dictionary and itemList, so itemList keeps creation order
		/// without duplicates. The item gets a transform only when the part is an ITransformOcc
		/// whose TransformFromMaster is not the identity.
		/// </summary>
		private static void CreateItem(ref bo state)
		{
            if (!state.parts.TryGetValue(state.part, out state.item))
            {
                state.item = new PhysicsGxItem();
                state.parts.Add(state.part, state.item);
                Matrix matrix = (state.part as ITransformOcc)?.TransformFromMaster;
                if (matrix != null && !matrix.IsIdentity)
                {
                    state.item.trans = matrix;
                }
                state.itemList.Add(state.item);
            }
        }

		/// <summary>
		/// Lines are added only when the curve's parent container has a rendered sketch item and
		/// the curve's master has line-style data there. Otherwise the curve contributes nothing.
		/// The lookup uses the master curve, not the occurrence passed in.
		/// </summary>
		private static void AddSketchCurveLines(ISketchCurve curve, List<ICollection<ICollection<Point3D[]>>> chainList, ref bo state)
		{
			ISketchCurveContainer parent = curve.GetParent<ISketchCurveContainer>();
			RenderSketchItem renderSketchItem;
			if (state.scene.TryGetSketchItem(parent, out renderSketchItem))
			{
				curve = curve.GetMaster<ISketchCurve>();
				ObjectLineStyleData objectLineStyleData;
				if (renderSketchItem.sketchLineStyleRenderingData.CurveLineStyleData.TryGetValue(curve, out objectLineStyleData))
				{
					// The rendering is added to chainList and counted in the same pass, so chain
					// order and the vertex total stay in step for the later fill.
					ICollection<ICollection<Point3D[]>> lineStyleRendering = objectLineStyleData.GetLineStyleRendering(false, null, null);
					chainList.Add(lineStyleRendering);
					foreach (ICollection<Point3D[]> chain in lineStyleRendering)
					{
						foreach (Point3D[] polyline in chain)
						{
							int segmentCount = polyline.Length - 1;
							if (segmentCount == 0)
							{
								state.lineCnt += 2;
							}
							else
							{
								state.lineCnt += segmentCount * 2;
							}
						}
					}
				}
			}
		}

		private static void AddBoltLines(IBolt bolt, List<ICollection<ICollection<Point3D[]>>> chainList, ref bo state)
		{
            // Bolt lines are built from the master bolt and its properties, using the minor line
            // set.
            bolt = bolt.GetMaster<IBolt>();
            var polyMesh = CreateBoltPolyLines(bolt, bolt.GetProperties(), BoltGraphics.MinorLines, false);
			// The single polyline mesh is wrapped in a one-element array so it has the same
			// chain-of-chains shape as sketch curve renderings.
			chainList.Add(new IList<Point3D[]>[] { polyMesh });
			// Counts two vertices per segment, and two for a single point, the same per-segment
			// count used for sketch curves.
			foreach (Point3D[] polyline in polyMesh)
			{
				int segmentCount = polyline.Length - 1;
				state.lineCnt += segmentCount == 0 ? 2 : segmentCount * 2;
			}
		}

		internal struct AnchorLocation
		{
			internal Point3D anchor;
			internal int index;
			internal PcGraphics gx;
			/// <summary>
			/// Left at its default value: a default point, index zero and a null graphics
			/// reference.
			/// </summary>
			internal static GraphicsScene.AnchorLocation Empty;

			internal AnchorLocation(Point3D anchor, int index, PcGraphics gx)
			{
				this.anchor = anchor;
				this.index = index;
				this.gx = gx;
			}
		}

		internal class MeshEdgeSizeControlPreview : IDisposable
		{
			/// <summary>
			/// Dispose does nothing, so using this type in a using block releases nothing.
			/// </summary>
			public void Dispose()
			{
			}
		}

		private struct CosmeticDeviceSetup
		{
			private int blendState;
			private int depthState;
			private int renderState;
            private DepthBuffer useDepthBuffer;
            private Matrix4 transWorld;
            private Matrix4 transWorldInv;

            /// <summary>
            /// Applies render, blend and depth state for drawing in a single colour, keeping the
            /// previous values that each setter returns. Diffuse and ambient both come from the
            /// colour. Specular takes the colour's alpha with fixed grey channels of 40. The depth
            /// buffer returned by SetDepthBuffer and the current world transforms are also kept, so
            /// Reset can restore them. Set must run before Reset on the same value.
            /// </summary>
            public void Set(GraphicsScene scene, Color color, bool enableAlpha, DepthBuffer useDepthBuffer, bool enablezbuffer, bool enablezbufferwrite)
			{
				this.renderState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
				this.blendState = Gx.Device.SetBlendState(Gx.BlendState(enableAlpha, true));
				this.depthState = Gx.Device.SetDepthState(Gx.DepthState(enablezbuffer, enablezbufferwrite));
				int specular = 40;
				Material material = new Material
				{
					Diffuse = OblaLio.ColorValue.FromColor(color), 
					Ambient = OblaLio.ColorValue.FromColor(color), 
					Specular = new OblaLio.ColorValue((int)color.A, specular, specular, specular)
				};
				Gx.Device.SetMaterial(material);
                this.useDepthBuffer = scene.SetDepthBuffer(useDepthBuffer);
                this.transWorld = scene.TransformWorld4;
                this.transWorldInv = scene.TransformWorldInverse4;
			}

			/// <summary>
			/// Restores state in reverse order of Set. It also puts back the world transform, so
			/// drawing between Set and Reset may change that transform freely.
			/// </summary>
			public void Reset(GraphicsScene scene)
			{
				scene.SetDepthBuffer(this.useDepthBuffer);
				Gx.Device.SetDepthState(this.depthState);
				Gx.Device.SetBlendState(this.blendState);
				Gx.Device.SetRenderState(this.renderState);
				Gx.Device.SetWorldTransform(this.transWorld, this.transWorldInv);
			}
		}

		private struct ClickCountInfo
		{
			/// <summary>
			/// Holds a count of zero with both coordinates at int.MinValue.
			/// </summary>
			public static ClickCountInfo Empty = new ClickCountInfo(0, int.MinValue, int.MinValue);
			public int x;
			public int y;
			public int count;

			/// <summary>
			/// Two positions count as close only when both the X and the Y differences are strictly
			/// under 5000.
			/// </summary>
			public bool IsClose(int x, int y)
			{
				return Math.Abs(this.x - x) < 5000 && Math.Abs(this.y - y) < 5000;
			}

			public ClickCountInfo(int count, int x, int y)
			{
				this.count = count;
				this.x = x;
				this.y = y;
			}
		}

        private partial struct TileInfo
        {
            public int I;
            public int J;
            public int Count;
        }

        internal class FacetOverlapTest
        {
            /// <summary>
            /// Test fills the result fields below, and Draw renders whichever of them are non-null.
            /// </summary>
            FacetOverlap overlap = new FacetOverlap();
            ConnectedMeshTransformPair[] meshes;
            Vector3[] meshOverlapTriangles;
            BodyFacetingTransformPair[] bodies;
            Vector3[] bodyOverlapTriangles;
            FacePair[] pairs;


            /// <summary>
            /// Collects every nominal body under the root part. Each body is paired with its
            /// TransformFromMaster when it is a transform occurrence, or the identity otherwise,
            /// and its faceting is ensured before the test. TestFaceOverlap chooses the output:
            /// overlapping face pairs, or overlapping triangles. Meshes are tested only in the
            /// triangle mode, with their master transform combined with any occurrence transform.
            /// </summary>
            internal void Test(GraphicsScene scene)
            {
                var root = OblaLio.CurrentPartHelper.GetRootPart(scene.HostWindow);
                var partBodies = new List<INominalBody>();
                foreach (var body in root.WalkChildren<INominalBody>(null))
                    partBodies.Add(body);
                if (partBodies.Count > 0)
                {
                    int i = 0;
                    bodies = new BodyFacetingTransformPair[partBodies.Count];
                    foreach (var body in partBodies)
                    {
                        Matrix m = Matrix.Identity;
                        var transOcc = body as ITransformOcc;
                        if (transOcc != null)
                            m = transOcc.TransformFromMaster * m; // using TransformFromMaster which accounts for adjustment to world origin
                        var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);
                        bodyDisplay.EnsureBodyFaceting();
                        bodies[i++] = new BodyFacetingTransformPair(body, bodyDisplay, m);
                    }

                    // Face mode fills pairs, and triangle mode fills bodyOverlapTriangles. Both
                    // use the same tolerance.
                    if (TestFaceOverlap)
                        overlap.Test(bodies, TestFacetOverlapTol, out pairs);
                    else
                        overlap.Test(bodies, TestFacetOverlapTol, out bodyOverlapTriangles);
                }
                if (!TestFaceOverlap)
                {
                    var partMeshes = new List<IMesh>();
                    foreach (var body in root.WalkChildren<IMesh>(null))
                        partMeshes.Add(body);
                    if (partMeshes.Count > 0)
                    {
                        int i = 0;
                        meshes = new ConnectedMeshTransformPair[partMeshes.Count];
                        foreach (var mesh in partMeshes)
                        {
                            Matrix m = mesh.MasterTransform;
                            var transOcc = mesh as ITransformOcc;
                            if (transOcc != null)
                                m = transOcc.TransformFromMaster * m; // using TransformFromMaster which accounts for adjustment to world origin
                            var meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                            meshes[i++] = new ConnectedMeshTransformPair(meshDisplay.ConnectedMesh, m);
                        }
                        overlap.Test(meshes, TestFacetOverlapTol, out meshOverlapTriangles);
                    }
                }
            }



            internal void Draw(GraphicsScene scene)
            {
                // Depth and blend state are switched for overlay drawing, and the previous values
                // are restored at the end of Draw.
                int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                if (meshOverlapTriangles != null)
                {
                    var buffer = Gx.Device.DynamicPositionColored;
                    var program = Gx.Device.SetProgram(Device.ShaderPositionColored);
                    Gx.Device.SetAlphaScale(1.0f);
                    Gx.Device.BeginProgram();
                    Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
                    int index = 0;
                    // Rounds the dynamic buffer size down to a multiple of three, so a batch never
                    // splits a triangle. For example, a size of 1000 gives 999. The loop reads
                    // three vertices per step, so each triangle array must hold a multiple of
                    // three points.
                    int maxCount = (Gx.Device.DynamicSize / 3) * 3;

                    Int32 triColor = Color.FromArgb(50, Color.Red).ToArgb();
                    for (int t = 0; t < meshOverlapTriangles.Length;)
                    {
                        buffer[index++] = new CustomVertex.PositionColored(meshOverlapTriangles[t++], triColor);
                        buffer[index++] = new CustomVertex.PositionColored(meshOverlapTriangles[t++], triColor);
                        buffer[index++] = new CustomVertex.PositionColored(meshOverlapTriangles[t++], triColor);
                        // When the batch is full, the buffer is unlocked and drawn, then relocked
                        // from index zero for the next batch.
                        if (index >= maxCount)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                            index = 0;
                            Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
                        }
                    }
                    // Draws whatever remains after the last full batch. The previous shader
                    // program is restored afterwards.
                    Gx.Device.Dynamic.Unlock();
                    if (index > 0)
                    {
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                    }
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(program);
                }
                // Same batched drawing as the mesh triangles, for body overlap triangles, in the
                // same translucent red.
                if (bodyOverlapTriangles != null)
                {
                    var buffer = Gx.Device.DynamicPositionColored;
                    var program = Gx.Device.SetProgram(Device.ShaderPositionColored);
                    Gx.Device.SetAlphaScale(1.0f);
                    Gx.Device.BeginProgram();
                    Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
                    int index = 0;
                    int maxCount = (Gx.Device.DynamicSize / 3) * 3;

                    Int32 triColor = Color.FromArgb(50, Color.Red).ToArgb();
                    for (int t = 0; t < bodyOverlapTriangles.Length;)
                    {
                        buffer[index++] = new CustomVertex.PositionColored(bodyOverlapTriangles[t++], triColor);
                        buffer[index++] = new CustomVertex.PositionColored(bodyOverlapTriangles[t++], triColor);
                        buffer[index++] = new CustomVertex.PositionColored(bodyOverlapTriangles[t++], triColor);
                        if (index >= maxCount)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                            index = 0;
                            Gx.Device.Dynamic.Lock(Gx.Device.DynamicSize, buffer);
                        }
                    }
                    Gx.Device.Dynamic.Unlock();
                    if (index > 0)
                    {
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, index);
                    }
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(program);
                }

                // Face pairs are drawn in two passes: the first passes true to DrawFace and the
                // second passes false. Within each pass the set makes each nominal face draw once,
                // even when it appears in several pairs. Face A is drawn red and face B blue, so a
                // face listed in both roles keeps the colour of its first occurrence.
                if (pairs != null)
                {
                    INominalFace nominalFace;
                    IBodyDisplay faceting;
                    Matrix transform;

                    HashSet<INominalFace> set = new HashSet<INominalFace>();
                    // Opaque
                    foreach (var p in pairs)
                    {
                        nominalFace = NominalHelper.GetNominalFace(bodies[p.BodyA].Body, p.FaceA);
                        if (!set.Contains(nominalFace))
                        {
                            faceting = (IBodyDisplay)bodies[p.BodyA].Faceting;
                            transform = bodies[p.BodyA].Transform;
                            // The body transform is pushed only when it is not the identity, and
                            // it is popped under the same test so the transform stack stays
                            // balanced.
                            if (!transform.IsIdentity)
                            {
                                scene.PushTransform();
                                scene.AddTransform(transform);
                            }
                            scene.DrawFace(faceting, p.FaceA, Color.FromArgb(50, Color.Red), SelectionStyle.None, true);
                            
                            if (!transform.IsIdentity)
                                scene.PopTransform();

                            set.Add(nominalFace);
                        }

                        nominalFace = NominalHelper.GetNominalFace(bodies[p.BodyB].Body, p.FaceB);
                        if (!set.Contains(nominalFace))
                        {
                            faceting = (IBodyDisplay)bodies[p.BodyB].Faceting;
                            transform = bodies[p.BodyB].Transform;
                            if (!transform.IsIdentity)
                            {
                                scene.PushTransform();
                                scene.AddTransform(transform);
                            }
                            scene.DrawFace(faceting, p.FaceB, Color.FromArgb(50, Color.Blue), SelectionStyle.None, true);

                            if (!transform.IsIdentity)
                                scene.PopTransform();

                            set.Add(nominalFace);
                        }

                    }

                    // translucent
                    set.Clear();
                    foreach (var p in pairs)
                    {
                        nominalFace = NominalHelper.GetNominalFace(bodies[p.BodyA].Body, p.FaceA);
                        if (!set.Contains(nominalFace))
                        {
                            faceting = (IBodyDisplay)bodies[p.BodyA].Faceting;
                            transform = bodies[p.BodyA].Transform;
                            if (!transform.IsIdentity)
                            {
                                scene.PushTransform();
                                scene.AddTransform(transform);
                            }
                            scene.DrawFace(faceting, p.FaceA, Color.FromArgb(50, Color.Red), SelectionStyle.None, false);

                            if (!transform.IsIdentity)
                                scene.PopTransform();

                            set.Add(nominalFace);
                        }

                        nominalFace = NominalHelper.GetNominalFace(bodies[p.BodyB].Body, p.FaceB);
                        if (!set.Contains(nominalFace))
                        {
                            faceting = (IBodyDisplay)bodies[p.BodyB].Faceting;
                            transform = bodies[p.BodyB].Transform;
                            if (!transform.IsIdentity)
                            {
                                scene.PushTransform();
                                scene.AddTransform(transform);
                            }
                            scene.DrawFace(faceting, p.FaceB, Color.FromArgb(50, Color.Blue), SelectionStyle.None, false);

                            if (!transform.IsIdentity)
                                scene.PopTransform();

                            set.Add(nominalFace);
                        }

                    }
                   
                }

                // While the mouse is over the scene, a circle of radius TestFacetOverlapTol is
                // drawn around the cursor. It lies in the plane perpendicular to the screen Z
                // direction, spanned by two perpendicular reference directions.
                if (scene.IsMouseIn)
                {
                    Direction norm = scene.ScreenDirZ;
                    Direction ref1 = norm.ArbitraryPerpendicular;
                    Direction ref2 = Direction.Cross(norm, ref1);
                    Point pt = scene.savedCursorRay.CursorPoint;

                    Point3D pt3d = new Point3D(pt.X, pt.Y, 0.5);
                    Gx.Device.BeginThickLine(false, false, false);
                    Point3D[] pts;
                    double tol = TestFacetOverlapTol;
                    // The circle is drawn only when the tolerance exceeds three pixels in world
                    // size. The cursor point, at depth 0.5, is unprojected to world space first.
                    // Two outlines, white then black, mark the tolerance, and a tiny red circle
                    // marks the centre.
                    if (tol > scene.pixelSize * 3)
                    {
                        scene.Unproject(ref pt3d);
                        pts = new Circle(pt3d, ref1, ref2, tol).GetPolyline(new Interval(0, Math.PI * 2), 
                            new PolylineAccuracy(Math.PI / 60.0, 10, 10));
                        Gx.Device.DrawThickPolyLine(pts, -5, Color.FromArgb(100, Color.White));
                        Gx.Device.DrawThickPolyLine(pts, -2, Color.FromArgb(60, Color.Black));

                        pts = new Circle(pt3d, ref1, ref2, 5e-8).GetPolyline(new Interval(0, Math.PI * 2),
                            new PolylineAccuracy(Math.PI / 60.0, 10, 10));
                        Gx.Device.DrawThickPolyLine(pts, 0, Color.FromArgb(200, Color.Red));

                    }
                    // The thick-line session is ended whether or not the tolerance circle was
                    // drawn.
                    Gx.Device.EndThickLine();


                }

                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);
            }
        }

        /// <summary>
        /// Arguments for the CalcPrintScale event.
        /// </summary>
        public class CalcPrintScaleEvent : EventArgs
        {
            /// <summary>
            /// Set once in the constructor and exposed read-only through Scale.
            /// </summary>
            private double scale;

            /// <summary>
            /// Create the event args.
            /// </summary>
            /// <param name="scale"></param>
            public CalcPrintScaleEvent(double scale)
            {
                this.scale = scale;
            }

            /// <summary>
            /// The print zoom scale.
            /// </summary>
            public double Scale
            {
                get { return scale; }
            }
        }
        #endregion
    }
}
