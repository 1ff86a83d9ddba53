using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Gltf
{
	/// <summary>
	/// Collects every top-level array of the scene file; each Create method assigns the new item
	/// its index in the matching list, so items must never be removed or reordered once created.
	/// </summary>
	internal class Root
	{
		public Asset Asset { get; set; }
		public List<Scene> Scenes { get; set; }
		public List<Node> Nodes { get; set; }
		public List<Camera> Cameras { get; set; }
		public List<Buffer> Buffers { get; set; }
		public List<BufferView> BufferViews { get; set; }
		public List<Mesh> Meshes { get; set; }
		public List<Accessor> Accessors { get; set; }
		public List<Animation> Animations { get; set; }
		public List<TextureSampler> Samplers { get; set; }
		public List<Texture> Textures { get; set; }

		public Scene DefaultScene;

		public string FileName { get; set; }
		public bool TextureAsExternal { get; set; }
		
		// all materials with textures (to avoid duplication on same texture)
		public Dictionary<MaterialKey, Material> Materials;
		
		// all images (to avoid duplication of images created for same texture)
		public Dictionary<string, Image> Images;

		// total length of the merged buffer
		private int BufferLength;

		public Root()
		{
			Asset = new Asset();
			Scenes = new List<Scene>();
			Nodes = new List<Node>();
			Cameras = new List<Camera>();
			Buffers = new List<Buffer>();
			BufferViews = new List<BufferView>();
			Meshes = new List<Mesh>();
			Accessors = new List<Accessor>();
			Animations = new List<Animation>();
			Samplers = new List<TextureSampler>();
			Textures = new List<Texture>();
			Materials = new Dictionary<MaterialKey, Material>();
			Images = new Dictionary<string, Image>();
		}

		public Scene CreateScene()
		{
			// Add new scene to the data model
			var scene = new Scene(Scenes.Count());
			Scenes.Add(scene);
			
			return scene;
		}

		public Node CreateNode()
		{
			// Add new node to the data model
			var node = new Node(Nodes.Count());
			Nodes.Add(node);
			
			return node;
		}

		public Node CreateNode(List<Node> children, Camera camera, Mesh mesh, Matrix matrix)
		{
			// Add new node to the data model
			var node = new Node(Nodes.Count(), children, camera, mesh, matrix);
			Nodes.Add(node);
			
			return node;
		}

		public Node CreateNode(List<Node> children, Camera camera, Mesh mesh, double[] translation, double[] rotation, double[] scale)
		{
			// Add new node to the data model
			var node = new Node(Nodes.Count(), children, camera, mesh, translation, rotation, scale);
			Nodes.Add(node);
			
			return node;
		}
		public Camera CreateCamera()
		{
			// Add new camera to the data model
			var camera = new Camera(Cameras.Count());
			Cameras.Add(camera);
			
			return camera;
		}
		public Camera CreateCamera(Perspective perspective, string name)
		{
			// Add new camera to the data model
			var camera = new Camera(Cameras.Count(), perspective, name);
			Cameras.Add(camera);
			
			return camera;
		}
		public Camera CreateCamera(Orthographic orthographic, string name)
		{
			// Add new camera to the data model
			var camera = new Camera(Cameras.Count(), orthographic, name);
			Cameras.Add(camera);
			
			return camera;
		}

		public PositionBuffer CreatePositionBuffer(IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos)
		{
			var positionBuffer = new PositionBuffer(Buffers.Count, bodyDisplay, faceInfos);
			Buffers.Add(positionBuffer);
			return positionBuffer;
		}

		public PositionBuffer CreatePositionBuffer(BodyDisplay bodyDisplay, ConnectedMesh connectedMesh)
		{
			var positionBuffer = new PositionBuffer(Buffers.Count, bodyDisplay, connectedMesh);
			Buffers.Add(positionBuffer);
			return positionBuffer;
		}

		public PositionBuffer CreatePositionBuffer(ISketchCurve sketchCurve, Point3D[] polyline)
		{
			var positionBuffer = new PositionBuffer(Buffers.Count, polyline);
			Buffers.Add(positionBuffer);
			return positionBuffer;
		}

		public NormalBuffer CreateNormalBuffer(IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos)
		{
			var normalBuffer = new NormalBuffer(Buffers.Count, bodyDisplay, faceInfos);
			Buffers.Add(normalBuffer);
			return normalBuffer;
		}

		public TexCoordBuffer CreateTexCoordBuffer(IBodyDisplay bodyDisplay, IEnumerable<IFace> faces, IColorMaterial colorMaterial)
		{
			var texCoordBuffer = new TexCoordBuffer(Buffers.Count, bodyDisplay, faces, colorMaterial);
			Buffers.Add(texCoordBuffer);
			return texCoordBuffer;
		}

		public IndexBuffer CreateIndexBuffer(IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos, bool drawInLinesMode = false)
		{
			var indexBuffer = new IndexBuffer(Buffers.Count, bodyDisplay, faceInfos, drawInLinesMode);
			Buffers.Add(indexBuffer);
			return indexBuffer;
		}

		public IndexBuffer CreateIndexBuffer(BodyDisplay bodyDisplay, ConnectedMesh connectedMesh, int[] faceIds, bool drawInLinesMode = false)
		{
			var indexBuffer = new IndexBuffer(Buffers.Count, bodyDisplay, connectedMesh, faceIds, drawInLinesMode);
			Buffers.Add(indexBuffer);
			return indexBuffer;
		}

		public IndexBuffer CreateIndexBuffer(ISketchCurve sketchCurve, Point3D[] polyline)
		{
			var indexBuffer = new IndexBuffer(Buffers.Count, polyline);
			Buffers.Add(indexBuffer);
			return indexBuffer;
		}

		public TextureBuffer CreateTextureBuffer(string filePath)
		{
			var textureBuffer = new TextureBuffer(Buffers.Count, filePath);
			Buffers.Add(textureBuffer);
			return textureBuffer;
		}

		public BufferView CreateBufferView(Buffer buffer, int byteOffset, int byteLength, int? byteStride = null, int? target = null)
		{
			var newBufferView = new BufferView(BufferViews.Count(), buffer, byteOffset, byteLength, byteStride, target);
			BufferViews.Add(newBufferView);
			return newBufferView;
		}

		public Mesh CreateMesh(List<MeshPrimitive> primitives, string name = null)
		{
			var mesh = new Mesh(Meshes.Count(), primitives, name);
			Meshes.Add(mesh);
			return mesh;
		}

		public Accessor CreateAccessor(BufferView bufferView, int byteOffset, Accessor.ComponentDataType componentType, int count, Accessor.ValueType valueType, bool? normalized = null, double[] max = null, double[] min = null)
		{
			var accesor = new Accessor(Accessors.Count(), bufferView, byteOffset, componentType, count, valueType, normalized, max, min);
			Accessors.Add(accesor);
			return accesor;
		}
		public Animation CreateAnimation()
		{
			var animation = new Animation(Animations.Count);
			Animations.Add(animation);
			return animation;
		}

		public TextureSampler CreateTextureSampler(TextureSampler.MagnificationFilter? magFilter = null, TextureSampler.MinificationFilter? minFilter = null, TextureSampler.WrapMode? wrapS = null, TextureSampler.WrapMode? wrapT = null)
		{
			var textureSampler = new TextureSampler(Samplers.Count, magFilter, minFilter, wrapS, wrapT);
			Samplers.Add(textureSampler);
			return textureSampler;
		}

		/// <summary>
		/// Only address mode 4 maps to clamp-to-edge; any other value, including unknown ones,
		/// falls back to repeat.
		/// </summary>
		public TextureSampler CreateTextureSampler(short textureAddressModeX, short textureAddressModeY)
		{
			// Address mode 4 clamps to the edge, every other mode repeats
			var wrapS = textureAddressModeX == 4 ? TextureSampler.WrapMode.ClampToEdge : TextureSampler.WrapMode.Repeat;
			var wrapT = textureAddressModeY == 4 ? TextureSampler.WrapMode.ClampToEdge : TextureSampler.WrapMode.Repeat;
			return this.CreateTextureSampler(wrapS: wrapS, wrapT: wrapT);
		}
		
		/// <summary>
		/// Images are keyed by file path, so the same path always yields the same image and index,
		/// whatever name is passed later.
		/// </summary>
		public Image CreateImageOrGetExisting(string filePath, string name = null)
		{
			// If image already exists then return the existing one
			// Because same texture could be referenced by multiple materials, and in that case, we want to use the same image instead of duplicating the image.
			if (Images.ContainsKey(filePath))
				return Images[filePath];

			// Add new image to the data model
			var image = new Image(Images.Count, filePath, name);
			Images[filePath] = image;
			return image;
		}

		public Texture CreateTexture(TextureSampler sampler, Image image)
		{
			// Add new texture to the data model
			var texture = new Texture(Textures.Count, sampler, image);
			Textures.Add(texture);
			return texture;
		}

		/// <summary>
		/// Must run once, after all buffers and buffer views exist and before serialization; a
		/// second call would shift offsets again.
		/// </summary>
		public void MergeBuffers()
		{
			BufferLength = 0;
// Merge all buffer into one - while doing this, we need to make sure bufferView offsets are also adjusted accordingly
foreach (var buffer in Buffers)
{
	// Each buffer gets its start within the merged buffer; the running length is 4-byte aligned,
	// so buffers of 10 and 6 bytes start at 0 and 12, for a total of 20.
	buffer.ByteOffset += BufferLength;
	BufferLength += Helper.Get4ByteAlignedSize(buffer.ByteLength);
}

// Adjust the buffer view after merging the buffer
foreach (var bufferView in BufferViews)
{
	// Adjust the offset of the bufferView by the offset of its buffer within the merged buffer
	bufferView.ByteOffset += Helper.Get4ByteAlignedSize(bufferView.Buffer.ByteOffset);

	// Update buffer view to use the main buffer
	bufferView.Buffer = Buffers[0];
}
		}
		
		/// <summary>
		/// Images of an unsupported type are copied next to the output as PNG files; if such a file
		/// already exists, the user is asked before it is overwritten.
		/// </summary>
		private void ConvertImageFiles()
		{
			foreach (var image in Images.Values)
			{
				if (image.MimeType == Image.Mime.unsupported)
				{
					// The PNG goes to the folder of the output file; the URI keeps only its name,
					// relative to the output file.
					var pngName = System.IO.Path.GetFileName(image.FilePath) + ".png";
					var newFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FileName)) ?? string.Empty, pngName);
					if (System.IO.File.Exists(newFilePath))
					{
						var confirmMessage = string.Format(OblaLio.Properties.Resources.ConfirmSaveAs, newFilePath);
						if (UIMessageBox.Show(System.Windows.Forms.Form.ActiveForm, confirmMessage, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							image.SaveCopyAsPng(newFilePath);
						}
					}
					else
						image.SaveCopyAsPng(newFilePath);

					// Update image's file path, URI, and mime type
					image.FilePath = pngName;
					image.UpdateUri();
					image.MimeType = Image.Mime.png;
				}
			}
		}

		/// <summary>
		/// Writes a binary container with a JSON chunk followed by an optional BIN chunk. Each
		/// section adds a trailing comma that RemoveLastComma strips before the closing brace.
		/// Empty lists are left out.
		/// </summary>
		public void Serialize()
		{
			// Delete the file if it already exists
			if (System.IO.File.Exists(FileName))
				System.IO.File.Delete(FileName);

			// Convert binary image file for those images 
			if (TextureAsExternal)
				ConvertImageFiles();

			// Merge all buffer into one - while doing this, we need to make sure bufferView offsets are also adjusted accordingly
			MergeBuffers();

			using (var writer = new GltfBinaryWriter(FileName))
			{
				// Write JSON data
				writer.StartChunk(GltfBinaryWriter.ChunkType.JSON);

				writer.WriteToChunk("{");

				writer.WriteToChunk(@"""asset"":");
				Asset.Serialize(writer).WriteToChunk(",");

				// Always names scene 0 as the default, even when no scene was created.
				writer.WriteToChunk(@"""scene"": 0").WriteToChunk(",");

				if (Scenes.Count() > 0)
				{
					writer.WriteToChunk(@"""scenes"":");
					Helper.Serialize(Scenes, writer).WriteToChunk(",");
				}

				if (Nodes.Count() > 0)
				{
					writer.WriteToChunk(@"""nodes"":");
					Helper.Serialize(Nodes, writer).WriteToChunk(",");
				}
				
				if (Cameras.Count() > 0)
				{
					writer.WriteToChunk(@"""cameras"":");
					Helper.Serialize(Cameras, writer).WriteToChunk(",");
				}

				if (Meshes.Count() > 0)
				{
					writer.WriteToChunk(@"""meshes"":");
					Helper.Serialize(Meshes, writer).WriteToChunk(",");
				}

				if (Accessors.Count() > 0)
				{
					writer.WriteToChunk(@"""accessors"":");
					Helper.Serialize(Accessors, writer).WriteToChunk(",");
				}

				if (Materials.Count > 0)
				{
					writer.WriteToChunk(@"""materials"":");
					Helper.Serialize<Material>(Materials.Values, writer).WriteToChunk(",");
				}

				if (Animations.Count > 0)
				{
					writer.WriteToChunk(@"""animations"":");
					Helper.Serialize(Animations, writer).WriteToChunk(",");
				}

				if (Images.Count() > 0)
				{
					writer.WriteToChunk(@"""images"":");
					Helper.Serialize<Image>(Images.Values, writer).WriteToChunk(",");
				}

				if (Samplers.Count() > 0)
				{
					writer.WriteToChunk(@"""samplers"":");
					Helper.Serialize(Samplers, writer).WriteToChunk(",");
				}

				if (Textures.Count() > 0)
				{
					writer.WriteToChunk(@"""textures"":");
					Helper.Serialize(Textures, writer).WriteToChunk(",");
				}

				if (BufferViews.Count() > 0)
				{
					writer.WriteToChunk(@"""bufferViews"":");
					Helper.Serialize(BufferViews, writer).WriteToChunk(",");
				}

				// The byte length is the aligned total from MergeBuffers, so the buffers must have
				// been merged before this line.
				if (Buffers.Count > 0)
				{
					// Create one buffer
					writer.WriteToChunk(@"""buffers"":[{""byteLength"":" + BufferLength + "}]");
				}

				writer.RemoveLastComma();

				writer.WriteToChunk("}");

				writer.EndChunk();

				// Write Binary data
				if (Buffers.Count > 0)
				{
					writer.StartChunk(GltfBinaryWriter.ChunkType.BIN);

					// Write binary data for all buffers
					foreach (var buffer in Buffers)
						buffer.WriteBinary(writer);

					writer.EndChunk();
				}

				writer.EndFile();
			}
		}
	}
}
