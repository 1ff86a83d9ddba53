/*
 * Computes per-vertex wall thickness for a mesh and turns it into a display whose texture
 * coordinate encodes thickness. Create finds the scene display and placement matrix for the
 * source, runs the thickness calculation on a connected mesh under an interruptible cursor and a
 * progress task, and on success hands the values to Update. Update normalises the thicknesses to a
 * 0–1 range, builds an unshared triangle list with three vertices per face, and replaces
 * deviationDisplay. IsEmpty, Reset and Dispose all revolve around that one display field, which
 * this class owns and disposes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public class AnalysisThicknessData : IDisposable
	{
		/// <summary>
		/// Assigned only at the end of a successful Update and cleared by Reset.
		/// </summary>
		public IEvaluation MeshOrBody;

		public ObjectId UpdateState;

		/// <summary>
		/// True before the first successful Create and again after Reset or Dispose.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return this.deviationDisplay == null;
			}
		}

		/// <summary>
		/// Returns true only when thicknesses were computed and the session was not interrupted. It
		/// returns false when the source has no scene display. A body source also returns false
		/// unless a connected mesh is passed in through inCm.
		/// </summary>
		public bool Create(IEvaluation source, Direction? printDirection, ConnectedMesh inCm = null)
		{
			bool created = false;
			IMesh mesh = source as IMesh;
			INominalBody body = source as INominalBody;
			// The matrix stays identity for bodies, starts as MasterTransform for meshes, and then
			// has any occurrence transform composed on the left.
			Matrix matrix = Matrix.Identity;
			BodyDisplay bodyDisplay = null;
			if (mesh != null)
			{
				bodyDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
				matrix = mesh.MasterTransform;
			}
			else if (body != null)
			{
				bodyDisplay = (GraphicsSceneContext.GetBodyDisplay((IDesignBody)body) as BodyDisplay);
			}
			bool result;
			if (bodyDisplay != null)
			{
				ITransformOcc transformOcc = source as ITransformOcc;
				if (transformOcc != null)
				{
					matrix = transformOcc.TransformFromMaster * matrix;
				}
				int vertexCount = bodyDisplay.VertexCount;
				bodyDisplay.WalkPositions(matrix, true);
				long elapsedMilliseconds = GraphicsScene.Stopwatch.ElapsedMilliseconds;
				using (new SetInterruptibleCursor(Session.Current))
				{
					using (ProgressTrackerTask progressTrackerTask = new ProgressTrackerTask(OblaLio.Properties.Resources.MeshMinThicknessProgressText, 10, ProgressTrackerTask.Options.PopupWithDelay))
					{
						ConnectedMesh connectedMesh;
						if (inCm != null)
						{
							connectedMesh = inCm;
						}
						else if (mesh != null)
						{
							connectedMesh = bodyDisplay.ConnectedMesh;
						}
						else
						{
							connectedMesh = null;
							created = false;
						}
						if (connectedMesh != null)
						{
							int count = connectedMesh.GetVerticesPositions().Count;
							double[] thicknesses = new double[count];
							Point3D[] positions = new Point3D[connectedMesh.GetVerticesPositions().Count];
							// A missing print direction is passed to the calculation as
							// Direction.Zero.
							Direction printDir = printDirection ?? Direction.Zero;
							// The direction is mapped through the inverse of the placement matrix,
							// so it is expressed in the same frame as the connected mesh
							// positions.
							if (printDirection != null && !matrix.IsIdentity)
							{
								printDir = matrix.Inverse * printDir;
							}
							connectedMesh.SetThicknessClass();
							connectedMesh.CalculateThickness(-1.0, ref thicknesses, printDir, progressTrackerTask);
							created = true;
							// An interrupted run discards its values, so the previous display, if
							// any, stays in place.
							if (Session.Current.Interrupted)
							{
								created = false;
							}
							if (created)
							{
								this.Update(source, connectedMesh, thicknesses);
							}
						}
					}
				}
				uint elapsed = (uint)(GraphicsScene.Stopwatch.ElapsedMilliseconds - elapsedMilliseconds);
				result = created;
			}
			else
			{
				result = created;
			}
			return result;
		}

		/// <summary>
		/// Thicknesses are mapped to U = (t - min) / (max - min). For example, values 1, 2 and 5
		/// give min 1 and delta 4, so a vertex of thickness 2 gets U 0.25. When delta is within
		/// LengthAccuracy, scale stays 0 and every U is 0. Always returns true.
		/// </summary>
		private bool Update(IEvaluation source, ConnectedMesh cm, double[] thickness)
		{
			bool result = true;
			// With an empty array, min stays MaxValue and max stays MinValue. Delta is then
			// negative, so scale stays 0.
			this.minThickness = double.MaxValue;
			this.maxThickness = double.MinValue;
			for (int i = 0; i < thickness.Length; i++)
			{
				if (this.minThickness > thickness[i])
				{
					this.minThickness = thickness[i];
				}
				if (this.maxThickness < thickness[i])
				{
					this.maxThickness = thickness[i];
				}
			}
			this.delta = this.maxThickness - this.minThickness;
			double scale = 0.0;
			if (this.delta > Accuracy.LengthAccuracy)
			{
				scale = 1.0 / this.delta;
			}
			FaceInfo faceInfo = new FaceInfo();
			faceInfo.updateState = ObjectId.Empty;
			// Every face gets its own three vertices, so vertices are never shared and the index
			// buffer is simply 0, 1, 2 and so on.
			int vertexCount = 3 * cm.Faces.Count;
			int indexCount = vertexCount;
			((FaceInfoInternal)faceInfo).CreateFacetsIndices(indexCount, indexCount);
			FacetsIndices facetsIndices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();
			for (int j = 0; j < indexCount; j++)
			{
				facetsIndices[j] = j;
			}
			((FaceInfoInternal)faceInfo).CreateFacetsVertices(vertexCount);
			// The box grows with every emitted position and is stored both on the face info and on
			// the display.
			Box box = Box.Empty;
			FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
			ConnectedMesh.FaceList faces = cm.Faces;
			ConnectedMesh.VerticesPositions verticesPositions = cm.GetVerticesPositions();
			// When the array length equals the face count, thickness is looked up by each face's
			// vertex ids. Otherwise it is read by emitted-corner position, which needs at least
			// three entries per face.
			if (thickness.Length == faces.Count)
			{
				int faceIndex = 0;
				int vertexIndex = 0;
				while (faceIndex < faces.Count)
				{
					ConnectedMeshFace meshFace = faces[faceIndex];
					Direction normal = meshFace.Normal;
					Point3D position = verticesPositions[meshFace.V0];
					double textureX = (thickness[meshFace.V0] - this.minThickness) * scale;
					facetsVertices[vertexIndex++] = new FaceVertex(position, normal, new ParamUV(textureX, 0.0));
					box += position;
					position = verticesPositions[meshFace.V1];
					textureX = (thickness[meshFace.V1] - this.minThickness) * scale;
					facetsVertices[vertexIndex++] = new FaceVertex(position, normal, new ParamUV(textureX, 0.0));
					box += position;
					position = verticesPositions[meshFace.V2];
					textureX = (thickness[meshFace.V2] - this.minThickness) * scale;
					facetsVertices[vertexIndex++] = new FaceVertex(position, normal, new ParamUV(textureX, 0.0));
					box += position;
					faceIndex++;
				}
			}
			else
			{
				int faceIndex = 0;
				int vertexIndex = 0;
				while (faceIndex < faces.Count)
				{
					ConnectedMeshFace meshFace = faces[faceIndex];
					Direction normal = meshFace.Normal;
					Point3D position = verticesPositions[meshFace.V0];
					double textureX = (thickness[vertexIndex] - this.minThickness) * scale;
					facetsVertices[vertexIndex++] = new FaceVertex(position, normal, new ParamUV(textureX, 0.0));
					box += position;
					position = verticesPositions[meshFace.V1];
					textureX = (thickness[vertexIndex] - this.minThickness) * scale;
					facetsVertices[vertexIndex++] = new FaceVertex(position, normal, new ParamUV(textureX, 0.0));
					box += position;
					position = verticesPositions[meshFace.V2];
					textureX = (thickness[vertexIndex] - this.minThickness) * scale;
					facetsVertices[vertexIndex++] = new FaceVertex(position, normal, new ParamUV(textureX, 0.0));
					box += position;
					faceIndex++;
				}
			}
			((FaceInfoInternal)faceInfo).SetMeshBox(ref box);
			// The display holds a single face entry under this fixed id.
			ObjectId objectId = new ObjectId(0, 1);
			// The previous display is disposed before it is replaced, so only one set of resources
			// is held at a time.
			if (this.deviationDisplay != null)
			{
				this.deviationDisplay.Dispose();
			}
			this.deviationDisplay = new BodyDisplay(new Dictionary<ObjectId, IFaceInfo>
			{
				{
					objectId,
					faceInfo
				}
			}, false);
			this.deviationDisplay.meshBox = box;
			this.deviationDisplay.isFacetingReady = true;
			this.deviationDisplay.isUVReady = true;
			// The stride matches the vertex format that carries the U coordinate, and it must
			// agree with the value passed to ValidateBodyMesh.
			this.deviationDisplay.strideSize = DxWrapper.CustomVertex.PositionNormalTextured.StrideSize;
			this.deviationDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
			this.MeshOrBody = source;
			return result;
		}

		public void Reset()
		{
			if (this.deviationDisplay != null)
			{
				this.deviationDisplay.Dispose();
				this.deviationDisplay = null;
			}
			this.MeshOrBody = null;
		}

		/// <summary>
		/// Frees only device resources and keeps the display object, so IsEmpty stays false.
		/// </summary>
		public void DisposeGraphics()
		{
			if (this.deviationDisplay != null)
			{
				this.deviationDisplay.DisposeGraphics();
			}
		}

		public void Dispose()
		{
			this.Reset();
		}

		public System.Drawing.Color MinColor = System.Drawing.Color.Crimson;

		public System.Drawing.Color MaxColor = System.Drawing.Color.LimeGreen;

		internal BodyDisplay deviationDisplay;

		/// <summary>
		/// Minimum, maximum and their difference from the last Update, used for the U
		/// normalisation.
		/// </summary>
		internal double minThickness;

		internal double maxThickness;

		internal double delta;
	}
}
