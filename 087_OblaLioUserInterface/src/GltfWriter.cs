/*
 * Exports what a graphics scene shows to one glTF file: body faces, mesh bodies, sketch curves
 * and, when enabled, cameras. Save asks the abstract view for a render list and walks its body
 * items, mesh items and part sketches in that order. Each material group becomes a VertexData
 * (position, normal and texture-coordinate accessors) and one or more BufferData (index accessor,
 * primitive and mesh). Materials are shared through the root's material table, and buffer data is
 * cached per body display, mesh display and sketch curve, so later instances only add a node with
 * their own transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gltf;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System.Drawing;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds the inputs of one export. Each Save call builds a fresh glTF root and its own render
    /// list, so a writer can be saved more than once.
    /// </summary>
    public class GltfWriter
    {
        /// <summary>
        /// The scene supplies the host window for hidden-face and render-list lookups, plus the
        /// camera position, target, zoom, near and far planes, world scale and zoom-extents
        /// projections.
        /// </summary>
        private readonly GraphicsScene scene;
        /// <summary>
        /// The view builds and clears the render list that Save walks.
        /// </summary>
        private readonly IAbstractView abstractView;
        /// <summary>
        /// Root of the render list build; Save passes it with an empty component path and the
        /// identity transform.
        /// </summary>
        private readonly OblaLio.IPart rootPart;

        /// <summary>
        /// Alpha given to items whose fill style is Shaded. Any alpha below 255 turns the material
        /// into a BLEND, double-sided material in AddMaterialOrGetExisting.
        /// </summary>
        const int alpha = 140;
        /// <summary>
        /// Copied onto the root in Save. When false, texture image bytes are put in a buffer view
        /// and the image URI is cleared. When true, the image keeps the path from
        /// GraphicsSceneContext.GetFullPathToTexture.
        /// </summary>
        bool textureAsExternal;
        /// <summary>
        /// Standard view projections keyed by view name. Each entry becomes one more camera, named
        /// after its key and zoomed to the scene extents.
        /// </summary>
        Dictionary<string, Matrix> stdProjections;
        bool includeEdges;
        bool includeCamera = true;

        /// <summary>
        /// Only stores references. The projection dictionary is kept as passed, and nothing is read
        /// from the scene or view until Save runs.
        /// </summary>
        public GltfWriter(OblaLio.IPart rootPart, GraphicsScene scene, IAbstractView abstractView,
            Dictionary<string, Matrix> projections, bool textureAsExternal)
        {
            this.scene = scene;
            this.rootPart = rootPart;
            this.abstractView = abstractView;
            this.stdProjections = projections;
            this.textureAsExternal = textureAsExternal;
        }

        /// <summary>
        /// Whether the faces' edges are written too (off unless set).
        /// </summary>
        public bool IncludeEdges
        {
            get { return includeEdges; }
            set { includeEdges = value; }
        }

        /// <summary>
        /// Whether the scene's camera and the standard views' cameras are written (on unless set).
        /// </summary>
        public bool IncludeCamera
        {
            get { return includeCamera; }
            set { includeCamera = value; }
        }

        /// <summary>
        /// Unions the mesh boxes of the face infos, starting from the empty box, so an empty
        /// sequence gives Box.Empty. The result becomes the min and max of a position accessor.
        /// </summary>
        private static OblaLio.Geometry.Box ComputeBoundingBox(IEnumerable<OblaLio.Modeler.IFaceInfo> faceInfos)
        {
            OblaLio.Geometry.Box boundingBox = OblaLio.Geometry.Box.Empty;

            foreach (OblaLio.Modeler.IFaceInfo faceInfo in faceInfos)
                boundingBox += faceInfo.MeshBox;

            return boundingBox;
        }

        /// <summary>
        /// Lazily yields the faces of the complete faceting that have neither a colour nor an image
        /// override. With no perFaceColor at all, every face is yielded. The dictionaries are
        /// re-read on each enumeration, so Save's Count() and each later pass walk it again.
        /// </summary>
        private static IEnumerable<OblaLio.Modeler.IFace> CollectUncoloredFaces(RenderBodyItem subItem)
        {

            foreach (var keyValue in ((IBodyFaceting)subItem.BodyDisplay).PerFaceInfo)
            {
                // A face counts as overridden if either table holds it. A null perFaceColor or a
                // null table counts as no override.
                if ((subItem.perFaceColor?.color == null || !subItem.perFaceColor.color.ContainsKey(keyValue.Key)) &&
                    (subItem.perFaceColor?.image == null || !subItem.perFaceColor.image.ContainsKey(keyValue.Key)))

                    yield return keyValue.Key;
            }

        }

        /// <summary>
        /// Looks up the hidden-face set for this item's evaluated body in the per-window table. The
        /// form comes from the master body and the occurrence from the evaluated body, which is
        /// what CollectNonHiddenFaces needs to map a display face to the occurrence face the set
        /// holds. Returns true only when a set exists. When the evaluated body is null, all three
        /// outputs stay null. Otherwise form and bodyOcc are filled even when the result is false.
        /// </summary>
        private bool TryGetHiddenFaces(RenderBodyItem renderBody, out HashSet<OblaLio.INominalFace> hf, out OblaLio.INominalForm form, out OblaLio.INominalBodyOcc bodyOcc)
        {
            Dictionary<OblaLio.INominalBody, HashSet<OblaLio.INominalFace>> HidenFacesOccurUp = null;
            // The Count check skips the lookup when no window has hidden faces. HidenFacesOccurUp
            // then stays null and the method ends with false.
            if (GraphicsSceneContext.HiddenFacesInternal.Count > 0)
                GraphicsSceneContext.HiddenFacesInternal.TryGetValue(scene.HostWindow, out HidenFacesOccurUp);

            form = null;
            bodyOcc = null;
            hf = null;

            if (renderBody.eval.nominalBody == null)
                return false;

            form = renderBody.master.nominalBody.Form;
            // Null when the evaluated body is not an occurrence. CollectNonHiddenFaces then tests
            // the design face itself.
            bodyOcc = renderBody.eval.nominalBody as OblaLio.INominalBodyOcc;
            if (HidenFacesOccurUp != null && HidenFacesOccurUp.TryGetValue(renderBody.eval.nominalBody, out hf))
                return true;

            return false;
        }

        /// <summary>
        /// Returns null for incomplete faceting, and the input unchanged when hf is null. Otherwise
        /// it returns a new list of the faces whose occurrence face is not in hf. Null faces and
        /// faces with no original face are dropped as well, so the list can be shorter than the
        /// input even when nothing is hidden, and Save's count comparison then treats faces as
        /// hidden.
        /// </summary>
        private static IEnumerable<OblaLio.Modeler.IFace> CollectNonHiddenFaces(RenderBodyItem renderBody, IEnumerable<OblaLio.Modeler.IFace> faces,
            HashSet<OblaLio.INominalFace> hf, OblaLio.INominalForm form, OblaLio.INominalBodyOcc bodyOcc)
        {
            // Incomplete faceting has no per-face mapping to test. CollectFaceInfosFromFaces
            // ignores its face list in that case and writes every stored info.
            if (renderBody.BodyDisplay.PerFaceInfoIncomplete != null)
                return null;

            // No hidden set means the same enumerable comes back, so counting it again gives the
            // input count and Save sees nothing hidden.
            if (hf == null) return faces;

            var nonHiddenFaces = new List<OblaLio.Modeler.IFace>();

            foreach (OblaLio.Modeler.IFace face in faces)
            {
                if (face != null && renderBody.BodyDisplay.TryGetOriginalFace(face, out OblaLio.Modeler.IFace originalFace))
                {
                    // Display face, then its original modeler face, then the form's design face,
                    // then the equivalent face in this occurrence. That last one is the face the
                    // hidden set is compared against.
                    OblaLio.INominalFace occurFace = form.GetDesignFace(originalFace);
                    if (bodyOcc != null)
                        occurFace = OblaLio.Occurrence.GetEquivalentOccurrence(bodyOcc, occurFace);

                    if (!hf.Contains(occurFace))
                        nonHiddenFaces.Add(face);
                }
            }
            return nonHiddenFaces;
        }

        /// <summary>
        /// Lazily yields face infos. For incomplete faceting it yields every stored info no matter
        /// which faces are passed, so filtering by face has no effect there. Otherwise each face is
        /// looked up in the complete per-face table, in the order of the faces argument, and faces
        /// with no entry or a null entry are skipped.
        /// </summary>
        private static IEnumerable<OblaLio.Modeler.IFaceInfo> CollectFaceInfosFromFaces(IBodyDisplay bodyDisplay,
                                                        IEnumerable<OblaLio.Modeler.IFace> faces)
        {
            if (bodyDisplay.PerFaceInfoIncomplete != null)
            {
                foreach (var keyValue in bodyDisplay.PerFaceInfoIncomplete)
                {
                    yield return keyValue.Value;
                }

            }
            else
            {
                foreach (var face in faces)
                {
                    if (((IBodyFaceting)bodyDisplay).PerFaceInfo.TryGetValue(face, out OblaLio.Modeler.IFaceInfo faceInfo) && faceInfo != null)
                        yield return faceInfo;
                }
            }
        }

        /// <summary>
        /// Returns the material for a colour, finish, sidedness and texture, creating it on first
        /// use. The key is built before doubleSided is forced on for translucent colours, and it
        /// leaves out renderingStyle, so the first call for a key fixes the factors for every later
        /// call with that key. New materials take the current table count as their index, giving 0,
        /// 1, 2 in creation order.
        /// </summary>
        static Gltf.Material AddMaterialOrGetExisting(Gltf.Root root, Color color, OblaLio.FinishStyle finishStyle,
            bool doubleSided, IColorMaterial colorTexture = null, RenderingStyle renderingStyle = RenderingStyle.Lit)
        {
            Gltf.Material material;
            // Colour goes in as one ARGB integer, so two colours that differ only in alpha give
            // different materials.
            Gltf.MaterialKey matKey = new Gltf.MaterialKey(color.ToArgb(), finishStyle, doubleSided, colorTexture);
            if (!root.Materials.TryGetValue(matKey, out material))
            {
                Gltf.PbrMetallicRoughness pbr = new Gltf.PbrMetallicRoughness();
                if (renderingStyle == RenderingStyle.Flat)
                {
                    // Indexed by the finish style's integer value, so these tables expect finish
                    // values 0 to 4. Flat style: index 3 gives metallic 0.75, and roughness is
                    // fixed at 0.2 for every finish.
                    double[] MetallicFactors = { 0.25, 0.2, 0.4, 0.75, 1.0 };
                    pbr.MetallicFactor = MetallicFactors[(int)finishStyle];
                    pbr.RoughnessFactor = 0.2;
                }
                else
                {
                    // Lit, or any style other than Flat: index 1 gives metallic 0.0 and roughness
                    // 1.0, and index 4 gives 0.5 and 0.5.
                    double[] MetallicFactors = { 0.25, 0.0, 0.1, 0.25, 0.5 };
                    double[] RoughnessFactors = { 0.5, 1.0, 0.5, 0.5, 0.5 };
                    pbr.MetallicFactor = MetallicFactors[(int)finishStyle];
                    pbr.RoughnessFactor = RoughnessFactors[(int)finishStyle];
                }

                Gltf.Material.AlphaRenderingMode arm = Gltf.Material.AlphaRenderingMode.OPAQUE;
                // Any alpha below 255 switches to blending and makes the material double-sided.
                // For example, the shaded alpha 140 gives a BLEND, double-sided material even when
                // false was passed.
                if (color.A < 255)
                {
                    arm = Gltf.Material.AlphaRenderingMode.BLEND;
                    doubleSided = true;
                }
                if (colorTexture != null)
                {
                    // With a texture file, the image supplies the colour, so the base factor is
                    // white and only the alpha is kept. The sampler takes the texture's X and Y
                    // address modes.
                    if (colorTexture.TextureFile != null)
                    {
                        string filePath = GraphicsSceneContext.GetFullPathToTexture(colorTexture);
                        Gltf.Image image = root.CreateImageOrGetExisting(filePath);
                        Gltf.TextureSampler sampler = root.CreateTextureSampler(colorTexture.TextureAddressModeX, colorTexture.TextureAddressModeY);
                        // Material, texture, sampler and image are linked here.
                        // BufferData.SetUpMaterialTextureSource later reaches the image through
                        // this texture to embed it.
                        Gltf.TextureInfo textureInfo = new Gltf.TextureInfo(root.CreateTexture(sampler, image));
                        pbr.BaseColorTexture = textureInfo;
                        pbr.BaseColorFactor = new double[] { 1.0, 1.0, 1.0, color.A / 255.0 };
                    }
                    else
                    {
                        // Without a file, the texture's own colour gives RGB while alpha still
                        // comes from the color argument. For example, a texture colour of
                        // (0,128,255) with alpha 140 gives (0, 0.502, 1.0, 0.549).
                        pbr.BaseColorFactor = new double[] { ((IColor)colorTexture).Color.R / 255.0, ((IColor)colorTexture).Color.G / 255.0,
                            ((IColor)colorTexture).Color.B / 255.0, color.A / 255.0 };
                    }
                }
                else
                {
                    // Plain colour: each channel is divided by 255. For example, R 255, G 64, B 0,
                    // A 255 gives (1.0, 0.251, 0.0, 1.0).
                    pbr.BaseColorFactor = new double[] { color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0 };
                }
                material = new Gltf.Material(root.Materials.Count, pbr, doubleSided, arm);
                root.Materials.Add(matKey, material);
            }
            return material;
        }

        /// <summary>
        /// Adds one node that instances the mesh and appends it to the default scene's node list.
        /// An identity transform writes no transform. A matrix TryDecomposeMatrix can split is
        /// written as its parts. A mirror matrix is written whole.
        /// </summary>
        private static void AddGltfRenderBodyNode(Gltf.Root root, BufferData bufferData, Matrix transform)
        {
            Gltf.Mesh mesh = bufferData.Mesh;
            Gltf.Node node;
            if (!transform.IsIdentity)
            {
                double[] T = null;
                double[] R = null;
                double[] S = null;
                if (TryDecomposeMatrix(transform, out R, out T, out S))
                    node = root.CreateNode(null, null, mesh, R, T, S);
                else
                    node = root.CreateNode(null, null, mesh, transform);
            }
            else
                node = root.CreateNode(null, null, mesh, (Matrix)null);

            root.DefaultScene.Nodes.Add(node);
        }

        /// <summary>
        /// Builds a camera node transform from a world projection. The inverse maps the scene's
        /// camera position and target back into world space, and the target-to-camera vector
        /// becomes a translation composed with that inverse. For example, with an identity
        /// projection, the camera at (0,0,10) and the target at the origin, the translation is
        /// (0,0,10).
        /// </summary>
        Matrix GetCameraTransform(Matrix worldProjection)
        {
            Matrix trans = worldProjection.Inverse;

            Point3D cameraPos = trans * scene.CameraPosition;
            Point3D tarPos = trans * scene.CameraTarget;
            Vector passivePos = cameraPos - tarPos;

            return Matrix.CreateTranslation(passivePos.X, passivePos.Y, passivePos.Z) * trans;
        }

        /// <summary>
        /// Splits a matrix into rotation, translation and uniform scale. Each part stays null when
        /// it adds nothing, so callers can pass the arrays straight to CreateNode. Returns false
        /// only for mirror matrices, and callers then write the matrix whole or skip the node.
        /// </summary>
        static bool TryDecomposeMatrix(Matrix transform, out double[] T, out double[] R, out double[] S)
        {
            T = null;
            R = null;
            S = null;

            if (transform.IsMirror)
                return false;

            // The axis and angle become a quaternion (x, y, z, w) = (axis × sin(θ/2), cos(θ/2)).
            // For 90° about Z this gives (0, 0, 0.7071, 0.7071). When no rotation is found, R
            // stays null.
            if (transform.TryGetRotation(out Direction dir, out double angle))
            {
                R = new double[] { dir.X * Math.Sin(0.5 * angle),
                                   dir.Y * Math.Sin(0.5 * angle),
                                   dir.Z * Math.Sin(0.5 * angle),
                                   Math.Cos(0.5 * angle)};
                // Each component is then divided by the sum of the squared components. For a unit
                // axis that sum is 1, so the 90° example comes out unchanged.
                double magR = 0.0;
                for (int i = 0; i < R.Length; i++)
                    magR += R[i] * R[i];

                for (int i = 0; i < R.Length; i++)
                    R[i] /= magR;
            }

            // A zero translation leaves T null, so no translation is written.
            Vector trans = transform.Translation;
            if (trans.Magnitude > 0.0)
                T = new double[] { trans.X, trans.Y, trans.Z };

            // Scale is one factor written three times, and only when it is not exactly 1.0.
            double scale = transform.Scale;
            if (scale != 1.0)
                S = new double[] { scale, scale, scale };

            return true;
        }

        /// <summary>
        /// Writes the current view as a camera named Saved, then one camera per standard
        /// projection. Perspective and orthographic scenes take the same steps but size the cameras
        /// differently. A camera whose transform is a mirror is still created but gets no node.
        /// </summary>
        private void AddCameraNode(Gltf.Root root, GraphicsScene scene)
        {
            Matrix trans = GetCameraTransform(scene.WorldProjection);

            double[] T = null;
            double[] R = null;
            double[] S = null;
            // The quote marks are part of the name written to the file. The standard view names
            // below are wrapped the same way.
            string cameraName = "\"Saved\"";

            if (scene.IsPerspectiveView)
            {
                // Scene height times zoom is the perspective camera's second value, and width over
                // height is its aspect. For example, width 3, height 2 and zoom 0.5 give aspect
                // 1.5 and 1.0.
                double perspectiveZoom = scene.NormalizedHeight * scene.Zoom;

                Gltf.Perspective perspectiveCamera = new Gltf.Perspective(scene.NormalizedWidth / scene.NormalizedHeight,
                                                 perspectiveZoom, nearPlane: scene.nearPlane);
                Gltf.Camera cam = root.CreateCamera(perspectiveCamera, cameraName);
                // Only a matrix that decomposes gets a node, so the camera is placed through
                // rotation, translation and scale parts, never through a full matrix.
                if (TryDecomposeMatrix(trans, out T, out R, out S))
                {
                    Gltf.Node node = root.CreateNode(null, cam, null, T, R, S);
                    root.DefaultScene.Nodes.Add(node);
                }

                // Add Standard Views
                foreach (var kvp in stdProjections)
                {
                    cameraName = "\"" + kvp.Key + "\"";
                    // Each standard projection is first zoomed to the scene extents. Its A33 term
                    // is read as the zoom, and in the matrix used for the camera transform it is
                    // replaced by the world scale.
                    Matrix zoomExtentProj = scene.GetZoomExtentsProjection(kvp.Value, false, true);
                    Matrix zoomExtentProjNormalized = new Matrix(zoomExtentProj.A00, zoomExtentProj.A01, zoomExtentProj.A02, zoomExtentProj.A03,
                                                                    zoomExtentProj.A10, zoomExtentProj.A11, zoomExtentProj.A12, zoomExtentProj.A13,
                                                                    zoomExtentProj.A20, zoomExtentProj.A21, zoomExtentProj.A22, zoomExtentProj.A23,
                                                                    zoomExtentProj.A30, zoomExtentProj.A31, zoomExtentProj.A32, scene.WorldScale);
                    // Zoom relative to the world scale. For example, height 2, A33 3 and world
                    // scale 1.5 give 2 × 3 / 1.5 = 4.
                    perspectiveZoom = scene.NormalizedHeight * zoomExtentProj.A33 / scene.WorldScale;
                    perspectiveCamera = new Gltf.Perspective(scene.NormalizedWidth / scene.NormalizedHeight,
                                     perspectiveZoom, nearPlane: scene.nearPlane);
                    cam = root.CreateCamera(perspectiveCamera, cameraName);
                    if (TryDecomposeMatrix(GetCameraTransform(zoomExtentProjNormalized), out T, out R, out S))
                    {
                        Gltf.Node node = root.CreateNode(null, cam, null, T, R, S);
                        root.DefaultScene.Nodes.Add(node);
                    }
                }
            }
            else
            {
                // Orthographic size is the normalized width and height times zoom, followed by the
                // far plane and then the near plane.
                Gltf.Orthographic orthographicCamera = new Gltf.Orthographic(scene.NormalizedWidth * scene.Zoom,
                    scene.NormalizedHeight * scene.Zoom, scene.farPlane, scene.nearPlane);
                Gltf.Camera cam = root.CreateCamera(orthographicCamera, cameraName);
                if (TryDecomposeMatrix(trans, out T, out R, out S))
                {
                    Gltf.Node node = root.CreateNode(null, cam, null, T, R, S);
                    root.DefaultScene.Nodes.Add(node);
                }

                // Add Standard Views
                foreach (var kvp in stdProjections)
                {
                    cameraName = "\"" + kvp.Key + "\"";
                    // Unlike the perspective branch, A33 here keeps the smaller of the world scale
                    // and its own value. The camera below also uses the normalized width and
                    // height without any zoom factor.
                    Matrix zoomExtentProj = scene.GetZoomExtentsProjection(kvp.Value, false, true);
                    Matrix zoomExtentProjNormalized = new Matrix(zoomExtentProj.A00, zoomExtentProj.A01, zoomExtentProj.A02, zoomExtentProj.A03,
                                                                    zoomExtentProj.A10, zoomExtentProj.A11, zoomExtentProj.A12, zoomExtentProj.A13,
                                                                    zoomExtentProj.A20, zoomExtentProj.A21, zoomExtentProj.A22, zoomExtentProj.A23,
                                                                    zoomExtentProj.A30, zoomExtentProj.A31, zoomExtentProj.A32, Math.Min(scene.WorldScale,zoomExtentProj.A33));

                    orthographicCamera = new Gltf.Orthographic(scene.NormalizedWidth,
                        scene.NormalizedHeight, scene.farPlane, scene.nearPlane);
                    cam = root.CreateCamera(orthographicCamera, cameraName);

                    if (TryDecomposeMatrix(GetCameraTransform(zoomExtentProjNormalized), out T, out R, out S))
                    {
                        Gltf.Node node = root.CreateNode(null, cam, null, T, R, S);
                        root.DefaultScene.Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Shaded items get the fixed alpha 140 with RGB kept. For example, opaque red (A 255, R
        /// 255, G 0, B 0) becomes A 140 with the same RGB. Any other fill style keeps the colour,
        /// alpha included.
        /// </summary>
        static Color SetTransparency(RenderBodyItem renderBodyItem, Color color)
        {
            if (renderBodyItem.FillStyle == FillStyle.Shaded)
                return Color.FromArgb(alpha, color);
            else
                return color;
        }

        /// <summary>
        /// Groups the item's overridden faces by look. Colour overrides become ColorTexture keys
        /// holding only the colour, image overrides use their own ColorTexture, and faces whose
        /// keys compare equal share one list. For example, faces A and B red and C blue give {red:
        /// [A, B], blue: [C]}. A face listed in both tables appears under two keys.
        /// </summary>
        static Dictionary<ColorTexture, List<OblaLio.Modeler.IFace>> CreateColorTextureToFaceListTable(RenderBodyItem subItem)
        {
            Dictionary<ColorTexture, List<OblaLio.Modeler.IFace>> colorFaceCollectTable = new Dictionary<ColorTexture, List<OblaLio.Modeler.IFace>>();

            if (subItem.perFaceColor?.color != null)
            {
                foreach (var keyValue in subItem.perFaceColor.color)
                {
                    // Only the colour is set, so two colour overrides with the same Color fall
                    // into one group if ColorTexture equality compares that field.
                    ColorTexture colorTexture = new ColorTexture() { color = keyValue.Value.Color };
                    if (!colorFaceCollectTable.ContainsKey(colorTexture))
                    {
                        List<OblaLio.Modeler.IFace> faceCollect = new List<OblaLio.Modeler.IFace> { keyValue.Key };
                        colorFaceCollectTable.Add(colorTexture, faceCollect);
                    }
                    else
                    {
                        colorFaceCollectTable[colorTexture].Add(keyValue.Key);
                    }
                }
            }

            // Now do textures
            if (subItem.perFaceColor?.image != null)
            {
                // Image overrides go into the same table, so a texture key equal to a colour key
                // would extend that colour's list.
                foreach (var keyValue in subItem.perFaceColor.image)
                {
                    if (!colorFaceCollectTable.ContainsKey(keyValue.Value))
                    {
                        List<OblaLio.Modeler.IFace> faceCollect = new List<OblaLio.Modeler.IFace> { keyValue.Key };
                        colorFaceCollectTable.Add(keyValue.Value, faceCollect);
                    }
                    else
                    {
                        colorFaceCollectTable[keyValue.Value].Add(keyValue.Key);
                    }
                }
            }
            return colorFaceCollectTable;
        }

        /// <summary>
        /// Adds the sizes of the colour and image tables. Save compares this with the per-face
        /// table size to decide whether faces without overrides remain. A face held in both tables
        /// counts twice.
        /// </summary>
        static int NumbFacesWithOverride(RenderBodyItem subItem)
        {
            return (subItem.perFaceColor?.color == null ? 0 : subItem.perFaceColor.color.Count) +
                    (subItem.perFaceColor?.image == null ? 0 : subItem.perFaceColor.image.Count);
        }

        /// <summary>
        /// Writes the whole scene to one glTF file. Bodies go first, then mesh bodies, then sketch
        /// curves, then cameras. Any exception is shown to the user instead of being thrown. The
        /// render list is cleared before and after, so the export builds its own list and leaves
        /// none behind. True when the file was written.
        /// </summary>
        public bool Save(string fileName)
        {
            // Stays false unless serialization finishes. A null render list or an exception leaves
            // it false.
            bool saved = false;
            Gltf.Root root = new Gltf.Root();
            root.FileName = fileName;
            root.TextureAsExternal = this.textureAsExternal;
            Gltf.Scene defaultScene = root.CreateScene();
            root.DefaultScene = defaultScene;

            // Cleared before building, and again in the finally block, so the export uses its own
            // list and leaves none on the view.
            abstractView.ClearRenderList();
            try
            {
                // Built from the root part with an empty component path and the identity
                // transform, for the scene's host window.
                RenderListBuildData data = new RenderListBuildData(abstractView, rootPart, OblaLio.Collections.EmptyArray<IComponent>.Default, Matrix.Identity, scene.HostWindow);
                RenderList cachedList = abstractView.GetRenderList(data);
                if (cachedList != null)
                {
                    // Buffer data per body display. It is reused for every later item that shows
                    // the same display without hidden faces, and only the nodes and their
                    // transforms differ.
                    Dictionary<IBodyDisplay, BufferData[]> bodyCollection = new Dictionary<IBodyDisplay, BufferData[]>();

                    for (int i = 0; i < cachedList.visibleBodyItemsSorted.Length; i++)
                    {
                        RenderBodyItem item = cachedList.visibleBodyItemsSorted[i];

                        if (item.bodyDisplay != null)
                        {
                            // Runs for every item, cached or not, because a hidden set forces a
                            // fresh build even when the display is already cached.
                            bool hasHiddenFaces = TryGetHiddenFaces(item, out HashSet<OblaLio.INominalFace> hf, out OblaLio.INominalForm form, out OblaLio.INominalBodyOcc bodyOcc);

                            // A display with hidden faces skips the cache here, and it is never
                            // added to the cache below.
                            if (bodyCollection.ContainsKey(item.BodyDisplay) && !hasHiddenFaces)
                            {
                                foreach (BufferData bd in bodyCollection[item.BodyDisplay])
                                    AddGltfRenderBodyNode(root, bd, item.Item.Transform);
                            }
                            else
                            {
                                List<BufferData> bufferDataList = new List<BufferData>();

                                // Default materials
                                bool doubleSided = false;
                                // Surface bodies and bodies with hidden faces get double-sided
                                // materials. The flag is part of the material key, so these
                                // materials are kept apart from single-sided ones of the same
                                // colour.
                                if (item.bodyType == OblaLio.DesignBodyType.Surface)
                                    doubleSided = true;

                                if (hasHiddenFaces)
                                    doubleSided = true;

                                // Incomplete faceting has no per-face infos to colour, so it is
                                // written whole by the last branch even when overrides exist.
                                int numFacesWithOverride = NumbFacesWithOverride(item);
                                // Incomplete faceting has no per-face infos to colour, so it is
                                // written whole by the last branch.
                                if (numFacesWithOverride > 0 && item.BodyDisplay.PerFaceInfoIncomplete == null)
                                {
                                    // Each colour or texture group gets one triangle primitive,
                                    // and with edges on, one line primitive.
                                    foreach (var colorFaces in CreateColorTextureToFaceListTable(item))
                                    {
                                        // hf may be null. The group's faces then pass through
                                        // unchanged and someFacesHidden stays false.
                                        var visibleFaces = CollectNonHiddenFaces(item, colorFaces.Value, hf, form, bodyOcc);
                                        var faceInfos = CollectFaceInfosFromFaces(item.BodyDisplay, visibleFaces);

                                        // Compares the filtered count with the input count to
                                        // decide whether the edges need their own vertex data.
                                        bool someFacesHidden = visibleFaces.Count() != colorFaces.Value.Count;

                                        // Bounds cover only the faces actually written, not the
                                        // whole display.
                                        OblaLio.Geometry.Box writeBoundingBox = ComputeBoundingBox(faceInfos);

                                        VertexData vertexIndexBuffer = null;

                                        // An empty group, for example one whose faces are all
                                        // hidden, writes no face primitive. The edge step below
                                        // can still run.
                                        if (faceInfos.Count() > 0)
                                        {
                                            Color materialColor = SetTransparency(item, colorFaces.Key.color);

                                            // The texture lookup uses only the design face of the
                                            // first visible face, so that result applies to the
                                            // whole group, while the colour still comes from the
                                            // group key.
                                            SurfaceColor.TryGetSurfaceColorMaterial(form.GetDesignFace(visibleFaces.First()), out IColorMaterial surfaceColorTexture);
                                            Gltf.Material material = AddMaterialOrGetExisting(root, materialColor, item.finishStyle, doubleSided,
                                                surfaceColorTexture, OblaLio.RenderingStyle.Lit);

                                            // visibleFaces goes along so texture coordinates can
                                            // be built. That only happens when surfaceColorTexture
                                            // is not null.
                                            vertexIndexBuffer = VertexData.FromFaces(root, item.BodyDisplay, faceInfos, writeBoundingBox, surfaceColorTexture, visibleFaces);

                                            BufferData bufferData = BufferData.FromFaces(root, vertexIndexBuffer, item.bodyDisplay, faceInfos, material);
                                            bufferDataList.Add(bufferData);

                                        }

                                        if (this.includeEdges)
                                        {
                                            // When nothing was filtered out, the edges reuse
                                            // faceInfos and the face vertex data. Otherwise the
                                            // edges cover every face of the group, hidden ones
                                            // included.
                                            var edgeFaceInfos = !someFacesHidden ? faceInfos : CollectFaceInfosFromFaces(item.BodyDisplay, colorFaces.Value);

                                            if (edgeFaceInfos.Count() > 0)
                                            {
                                                // Edge materials are matte and keyed on the item's
                                                // edge colour, so all items with the same edge
                                                // colour share one material.
                                                Gltf.Material material = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte,
                                                   false);

                                                // The face vertex data holds only visible faces, so
                                                // edges over all faces need their own positions and
                                                // bounds. Without hidden faces the face vertex data
                                                // is shared.
                                                if (someFacesHidden)
                                                {
                                                    writeBoundingBox = ComputeBoundingBox(edgeFaceInfos);
                                                    vertexIndexBuffer = VertexData.FromFacesForEdges(root, item.BodyDisplay, edgeFaceInfos, writeBoundingBox);
                                                }

                                                BufferData bufferData = BufferData.FromFacesForEdges(root, vertexIndexBuffer, item.bodyDisplay, edgeFaceInfos, material);
                                                bufferDataList.Add(bufferData);
                                            }
                                        }
                                    }

                                    // draw the remaining faces, which are not hidden
                                    if (numFacesWithOverride < ((IBodyFaceting)item.bodyDisplay).PerFaceInfo.Count)
                                    {
                                        // Faces without overrides still need a primitive in the
                                        // body colour. This part runs only when the override count
                                        // is below the per-face table size.
                                        var remainingFaces = CollectUncoloredFaces(item);
                                        // now filter out hidden faces
                                        var visibleFaces = CollectNonHiddenFaces(item, remainingFaces, hf, form, bodyOcc);
                                        var faceInfos = CollectFaceInfosFromFaces(item.BodyDisplay, visibleFaces);

                                        // Counts are compared before and after the hidden filter.
                                        // Each Count() re-walks the lazy face sequences.
                                        bool someFacesHidden = visibleFaces.Count() != remainingFaces.Count();

                                        OblaLio.Geometry.Box writeBoundingBox = ComputeBoundingBox(faceInfos);

                                        VertexData vertexIndexBuffer = null;

                                        if (faceInfos.Count() > 0)
                                        {
                                            // Faces without overrides use the body colour and the
                                            // item's material, always with the Lit style here. The
                                            // last branch passes the item's own rendering style
                                            // instead.
                                            Color color = SetTransparency(item, item.bodyColor.Color);

                                            Gltf.Material material = AddMaterialOrGetExisting(root, color, item.finishStyle, doubleSided,
                                                item.material, OblaLio.RenderingStyle.Lit);

                                            vertexIndexBuffer = VertexData.FromFaces(root, item.BodyDisplay, faceInfos, writeBoundingBox, item.material, visibleFaces);

                                            BufferData bufferData = BufferData.FromFaces(root, vertexIndexBuffer, item.bodyDisplay, faceInfos, material);
                                            bufferDataList.Add(bufferData);

                                        }

                                        if (this.includeEdges)
                                        {
                                            // Same rule as for coloured groups: with faces hidden,
                                            // the edges cover every remaining face and get their
                                            // own vertex data below.
                                            var edgeFaceInfos = !someFacesHidden ? faceInfos : CollectFaceInfosFromFaces(item.BodyDisplay, remainingFaces);

                                            if (edgeFaceInfos.Count() > 0)
                                            {
                                                Gltf.Material material = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte,
                                                   false);

                                                if (someFacesHidden)
                                                {
                                                    writeBoundingBox = ComputeBoundingBox(edgeFaceInfos);
                                                    vertexIndexBuffer = VertexData.FromFacesForEdges(root, item.BodyDisplay, edgeFaceInfos, writeBoundingBox);
                                                }

                                                BufferData bufferData = BufferData.FromFacesForEdges(root, vertexIndexBuffer, item.bodyDisplay, edgeFaceInfos, material);
                                                bufferDataList.Add(bufferData);
                                            }
                                        }
                                    }
                                }
                                else if (item.BodyDisplay.Body == null && item.BodyDisplay.PerFaceInfoIncomplete == null)
                                {
                                    Color color = SetTransparency(item, item.bodyColor.Color);

                                    // No texture is passed, so this mesh gets a plain-colour
                                    // material with no texture coordinates.
                                    Gltf.Material material = AddMaterialOrGetExisting(root, color, item.finishStyle, doubleSided);

                                    // The positions come from the connected mesh, and the edge
                                    // primitive below indexes the same vertex data.
                                    VertexData vertexIndexBuffer = VertexData.FromMesh(root, item.ActuialBodyDisplay, item.ActuialBodyDisplay.ConnectedMesh);

                                    BufferData bufferData = BufferData.FromMesh(root, vertexIndexBuffer, item.ActuialBodyDisplay, item.ActuialBodyDisplay.ConnectedMesh, null, material);
                                    bufferDataList.Add(bufferData);

                                    if (this.includeEdges)
                                    {
                                        Gltf.Material edge = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte, false);
                                        BufferData edgeBuffer = BufferData.FromMeshForEdges(root, vertexIndexBuffer, item.ActuialBodyDisplay, item.ActuialBodyDisplay.ConnectedMesh, null, edge);
                                        bufferDataList.Add(edgeBuffer);
                                    }
                                }
                                else
                                {
                                    // now filter out hidden faces
                                    var visibleFaces = CollectNonHiddenFaces(item, item.BodyDisplay.Faces, hf, form, bodyOcc);
                                    // This branch covers bodies without overrides and all
                                    // incomplete faceting. For incomplete faceting visibleFaces is
                                    // null and every stored face info is written, so hidden faces
                                    // are not dropped.
                                    var faceInfos = CollectFaceInfosFromFaces(item.bodyDisplay, visibleFaces);

                                    // Infos are compared with faces, so faces missing from the
                                    // per-face table also count as hidden here.
                                    bool someFacesHidden = faceInfos.Count() != item.BodyDisplay.Faces.Count();

                                    // The display's own box is kept when nothing is filtered out,
                                    // and is recomputed from the written faces otherwise.
                                    OblaLio.Geometry.Box writeBoundingBox = item.BodyDisplay.BoundingBox;

                                    if (someFacesHidden)
                                        writeBoundingBox = ComputeBoundingBox(faceInfos);

                                    VertexData vertexIndexBuffer = null;

                                    if (faceInfos.Count() > 0)
                                    {

                                        Color color = SetTransparency(item, item.bodyColor.Color);

                                        // This branch passes the item's rendering style, so a Flat
                                        // item gets the Flat metallic table when its material key
                                        // is new.
                                        Gltf.Material material = AddMaterialOrGetExisting(root, color, item.finishStyle, doubleSided,
                                            item.material, item.renderingStyle);

                                        vertexIndexBuffer = VertexData.FromFaces(root, item.bodyDisplay, faceInfos, writeBoundingBox, item.material, visibleFaces);

                                        BufferData bufferData = BufferData.FromFaces(root, vertexIndexBuffer, item.BodyDisplay, faceInfos, material);
                                        bufferDataList.Add(bufferData);

                                    }

                                    if (this.includeEdges)
                                    {
                                        // With faces hidden, the edges cover every face of the
                                        // body, and their vertex data below takes the display's
                                        // full box rather than the box computed from visible
                                        // faces.
                                        var edgeFaceInfos = !someFacesHidden ? faceInfos : CollectFaceInfosFromFaces(item.BodyDisplay, item.BodyDisplay.Faces);

                                        if (edgeFaceInfos.Count() > 0)
                                        {
                                            Gltf.Material material = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte,
                                            false);
                                            if (someFacesHidden)
                                            {
                                                vertexIndexBuffer = VertexData.FromFacesForEdges(root, item.BodyDisplay, edgeFaceInfos, item.BodyDisplay.BoundingBox);
                                            }

                                            BufferData bufferData = BufferData.FromFacesForEdges(root, vertexIndexBuffer, item.bodyDisplay, edgeFaceInfos, material);
                                            bufferDataList.Add(bufferData);
                                        }
                                    }
                                }

                                // Bodies with hidden faces are left out of the cache, so each such
                                // item is rebuilt from its own set.
                                if (!hasHiddenFaces)
                                    bodyCollection.Add(item.BodyDisplay, bufferDataList.ToArray());

                                // Now write out all the instances from this body
                                foreach (BufferData bd in bufferDataList)
                                    AddGltfRenderBodyNode(root, bd, item.Item.Transform);
                            }
                        }
                    }

                    // Mesh items are cached per MeshDisplay. The instance transform is
                    // Item.Transform multiplied by the item's extra transform when one is set.
                    Dictionary<MeshDisplay, BufferData[]> meshCollection = new Dictionary<MeshDisplay, BufferData[]>();
                    for (int i = 0; i < cachedList.visibleMeshItems.Length; i++)
                    {
                        RenderBodyItem item = cachedList.visibleMeshItems[i];
                        if (item.bodyDisplay != null)
                        {
                            // Each mesh item's display must be a MeshDisplay, or the cast throws
                            // and Save reports the message and returns false.
                            MeshDisplay meshDisplay = (MeshDisplay)item.bodyDisplay;
                            if (meshCollection.ContainsKey(meshDisplay))
                            {
                                Matrix instanceXform = item.Item.Transform;
                                if (item.transform != null)
                                    instanceXform = instanceXform * item.transform;
                                foreach (BufferData bd in meshCollection[meshDisplay])
                                    AddGltfRenderBodyNode(root, bd, instanceXform);
                            }
                            else
                            {
                                List<BufferData> bufferDataList = new List<BufferData>();

                                bool doubleSided = false;
                                if (item.bodyType == OblaLio.DesignBodyType.Surface)
                                    doubleSided = true;

                                {
                                    // Without facet colours, the whole mesh is one primitive in
                                    // the body colour.
                                    if (meshDisplay.facetColor == null)
                                    {
                                        Color materialColor = SetTransparency(item, item.bodyColor.Color);

                                        Gltf.Material material = AddMaterialOrGetExisting(root, materialColor, item.finishStyle, doubleSided);

                                        VertexData vertexIndexBuffer = VertexData.FromMesh(root, meshDisplay, meshDisplay.ConnectedMesh);

                                        BufferData bufferData = BufferData.FromMesh(root, vertexIndexBuffer, meshDisplay, meshDisplay.ConnectedMesh, null, material);
                                        bufferDataList.Add(bufferData);

                                        if (this.includeEdges)
                                        {
                                            material = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte, false);
                                            bufferData = BufferData.FromMeshForEdges(root, vertexIndexBuffer, meshDisplay, meshDisplay.ConnectedMesh, null, material);
                                            bufferDataList.Add(bufferData);
                                        }
                                    }
                                    else
                                    {
                                        // Faces are grouped by material rather than by raw colour.
                                        // Equal colours with the same finish and sidedness map to
                                        // the same shared material, so their face ids land in one
                                        // list.
                                        Dictionary<Gltf.Material, List<int>> matColorIndexMap = new Dictionary<Gltf.Material, List<int>>();

                                        foreach (var index in meshDisplay.facetColor)
                                        {
                                            // Entries whose colour value is 0 are skipped here.
                                            // Each remaining entry adds its face id under the
                                            // material of its colour.
                                            if (index.Second.Value != 0)
                                            {
                                                Color materialColor = SetTransparency(item, index.Second.Color);
                                                Gltf.Material material = AddMaterialOrGetExisting(root, materialColor, item.finishStyle, doubleSided);
                                                if (matColorIndexMap.ContainsKey(material))
                                                {
                                                    matColorIndexMap[material].Add(index.First);
                                                }
                                                else
                                                {
                                                    matColorIndexMap.Add(material, new List<int>() { index.First });
                                                }
                                            }
                                        }

                                        foreach (var keyValue in matColorIndexMap)
                                        {
                                            // FromMesh does not read the face ids, so every group
                                            // carries the whole mesh's positions and the display's
                                            // bounds. Only the index buffer limits the primitive
                                            // to the group's faces.
                                            VertexData vertexIndexBuffer = VertexData.FromMesh(root, meshDisplay, meshDisplay.ConnectedMesh, keyValue.Value.ToArray());

                                            BufferData bufferData = BufferData.FromMesh(root, vertexIndexBuffer, meshDisplay, meshDisplay.ConnectedMesh, keyValue.Value.ToArray(), keyValue.Key);
                                            bufferDataList.Add(bufferData);
                                            if (this.includeEdges)
                                            {
                                                Gltf.Material material = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte, false);

                                                BufferData edgeBuffer = BufferData.FromMeshForEdges(root, vertexIndexBuffer, meshDisplay, meshDisplay.ConnectedMesh, keyValue.Value.ToArray(), material);
                                                bufferDataList.Add(edgeBuffer);
                                            }
                                        }

                                        ConnectedMesh.FaceList facesCollection = meshDisplay.ConnectedMesh.Faces;

                                        // Runs only when facetColor has fewer entries than the
                                        // mesh has faces. ColorMap is read for every face index,
                                        // so it needs at least that many entries.
                                        if (meshDisplay.facetColor.Length < facesCollection.Count)
                                        {
                                            Color materialColor = SetTransparency(item, item.bodyColor.Color);
                                            Gltf.Material material = AddMaterialOrGetExisting(root, materialColor, item.finishStyle, doubleSided);

                                            int[] indexColor = meshDisplay.ColorMap;
                                            List<int> indexs = new List<int>();
                                            for (int idx = 0; idx < facesCollection.Count; idx++)
                                            {
                                                // Faces whose ColorMap entry is 0 get the body
                                                // colour. For example, a ColorMap of [0, 3, 0] gives
                                                // the face ids [0, 2].
                                                if (indexColor[idx] == 0)
                                                    indexs.Add(idx);
                                            }

                                            VertexData restVertexIndexBuffer = VertexData.FromMesh(root, meshDisplay, meshDisplay.ConnectedMesh, indexs.ToArray());
                                            BufferData restBufferData = BufferData.FromMesh(root, restVertexIndexBuffer, meshDisplay, meshDisplay.ConnectedMesh, indexs.ToArray(), material);
                                            bufferDataList.Add(restBufferData);

                                            if (this.includeEdges)
                                            {
                                                Gltf.Material edge = AddMaterialOrGetExisting(root, item.edgeColor, OblaLio.FinishStyle.Matte, false);
                                                BufferData edgeBuffer = BufferData.FromMeshForEdges(root, restVertexIndexBuffer, meshDisplay, meshDisplay.ConnectedMesh, indexs.ToArray(), edge);
                                                bufferDataList.Add(edgeBuffer);
                                            }
                                        }
                                    }

                                    // The transform is built after caching for this first
                                    // instance. Later instances build the same product in the
                                    // cached branch above.
                                    meshCollection.Add(meshDisplay, bufferDataList.ToArray());
                                    // Built after caching for this first instance. Cached
                                    // instances above build the same product.
                                    Matrix xform = item.Item.Transform;

                                    if (item.transform != null)
                                        xform = xform * item.transform;

                                    // Now write out all the instances from this body
                                    foreach (BufferData bd in meshCollection[meshDisplay])
                                        AddGltfRenderBodyNode(root, bd, xform);
                                }
                            }
                        }
                    }
                    // Sketch curves are cached per curve key from the walk. Each part that shows a
                    // curve adds a node with the part's transform.
                    Dictionary<ISketchCurve, BufferData[]> curveCollection = new Dictionary<ISketchCurve, BufferData[]>();
                    for (int i = 0; i < cachedList.parts.Count; i++)
                    {
                        var part = cachedList.parts[i];
                        bool renderData = false;

                        // Parts without sketches add nothing. renderData is passed by ref through
                        // every sketch of the part.
                        if (part.sketches != null)
                        {
                            foreach (var sketch in part.sketches)
                            {
                                // Only sketches for which ProcessArguments returns true are walked
                                // for curves.
                                if (sketch.ProcessArguments(false, false, ref renderData))
                                {
                                    foreach (var curveData in sketch.masterSketchRenderingData.WalkSketchCurves(SectionPlaneInfo.Empty, sketch.curveVisibilityRanges, false, null, true))
                                    {
                                        // Visibility is checked only when a curve is first met. A
                                        // curve already cached gets a node for this part without a
                                        // check.
                                        if (curveCollection.ContainsKey(curveData.Key))
                                        {
                                            foreach (BufferData bd in curveCollection[curveData.Key])
                                                AddGltfRenderBodyNode(root, bd, part.Transform);
                                        }
                                        else
                                        {
                                            // Visibility is tested on this part's occurrence of
                                            // the curve, against the render list's overrides.
                                            var equivOcc = Occurrence.GetEquivalentOccurrence<ISketchCurve, IComponent>(part.path, curveData.Key);
                                            if (AppearanceHelper.IsVisible((OblaLio.IHasVisibility)equivOcc, cachedList.buildData.overrides))
                                            {
                                                var lineStyleData = sketch.SketchLineStyleRenderingData.CurveLineStyleData[curveData.Key];
                                                // Stroke colour comes from the sketch's line style
                                                // for this curve and is adjusted by the scene's
                                                // sketch colour setting.
                                                Color strokeColor = GraphicsScene.GetSketchColor(lineStyleData.Color,
                                                    lineStyleData.IsColorOverriden, scene.AdjustSketchColor, false);

                                                // Curves use a Gloss finish and single-sided
                                                // materials, so they share materials with edges only
                                                // if the finish matches.
                                                Gltf.Material material = AddMaterialOrGetExisting(root, strokeColor, OblaLio.FinishStyle.Gloss, false);

                                                // The curve's own box bounds its positions, and the
                                                // polyline feeds both the positions and the index
                                                // buffer below.
                                                VertexData vertexIndexBuffer = VertexData.FromCurve(root, curveData.Key, curveData.Value.Polyline, curveData.Value.Box);
                                                var bufferData = BufferData.FromCurves(root, vertexIndexBuffer, curveData.Key, curveData.Value.Polyline, material);
                                                curveCollection.Add(curveData.Key, new[] { bufferData });

                                                AddGltfRenderBodyNode(root, bufferData, part.Transform);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Cameras come last, and only when IncludeCamera is true.
                    if (includeCamera)
                        AddCameraNode(root, scene);
                    // The whole root is written to the file name set above, in one go.
                    root.Serialize();
                    saved = true;
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown, Save returns false, and nothing is rethrown.
                OblaLio.UIMessageBox.Show(ex.Message);
            }
            finally
            {
                abstractView.ClearRenderList();
            }
            return saved;
        }

       
        /// <summary>
        /// Vertex-side glTF objects for one primitive group: buffers, their buffer views and
        /// accessors. Positions are set by every factory. Normals and texture coordinates are set
        /// only by FromFaces, and the embedded texture buffer only when textures are not external.
        /// </summary>
        class VertexData
        {
            /// <summary>
            /// The root every buffer, view and accessor here is created in.
            /// </summary>
            public Gltf.Root Root;

            public Gltf.PositionBuffer PositionBuffer;
            public Gltf.NormalBuffer NormalBuffer;
            public Gltf.TexCoordBuffer TexCoordBuffer;

            public Gltf.BufferView PositionBufferView;
            public Gltf.BufferView NormalBufferView;
            public Gltf.BufferView TexCoordBufferView;

            public Gltf.Accessor PositionAccessor;
            public Gltf.Accessor NormalAccessor;
            public Gltf.Accessor TexCoordAccessor;


            /// <summary>
            /// Embedded image bytes. BufferData.SetUpMaterialTextureSource points the image at
            /// TextureBufferView.
            /// </summary>
            public Gltf.TextureBuffer TextureBuffer;
            public Gltf.BufferView TextureBufferView;

            /// <summary>
            /// Views the whole position buffer and declares it as float VEC3 with the box as min
            /// and max. The count is bytes / 4 / 3, so 36 bytes give 3 vertices.
            /// </summary>
            void SetUpPositionAccessor(Box boundingBox)
            {
                this.PositionBufferView = this.Root.CreateBufferView(this.PositionBuffer, 0, this.PositionBuffer.ByteLength);

                double[] max = new double[] { boundingBox.Max.X, boundingBox.Max.Y, boundingBox.Max.Z };
                double[] min = new double[] { boundingBox.Min.X, boundingBox.Min.Y, boundingBox.Min.Z };
                this.PositionBufferView = this.Root.CreateBufferView(this.PositionBuffer, 0, this.PositionBuffer.ByteLength);
                this.PositionAccessor = this.Root.CreateAccessor(this.PositionBufferView, 0,
                                    Gltf.Accessor.ComponentDataType.FLOAT, this.PositionBuffer.ByteLength / 4 / 3, //3 values per vertex
                                    Gltf.Accessor.ValueType.VEC3, max: max, min: min);
            }

            /// <summary>
            /// Same layout for normals, with no min or max.
            /// </summary>
            void SetUpNormalAccessor()
            {
                this.NormalBufferView = this.Root.CreateBufferView(this.NormalBuffer, 0, this.NormalBuffer.ByteLength);
                this.NormalAccessor = this.Root.CreateAccessor(this.NormalBufferView, 0,
                                Gltf.Accessor.ComponentDataType.FLOAT, this.NormalBuffer.ByteLength / 4 / 3,
                                Gltf.Accessor.ValueType.VEC3);
            }

            /// <summary>
            /// Resolves the faces to face infos, then builds from both.
            /// </summary>
            public static VertexData FromFaces(Gltf.Root root, IBodyDisplay bodyDisplay, IEnumerable<IFace> faces,
                                                OblaLio.Geometry.Box boundingBox = default(OblaLio.Geometry.Box), IColorMaterial colorTexture = null)
            {

                var faceInfos = CollectFaceInfosFromFaces(bodyDisplay, faces);

                return FromFaces(root, bodyDisplay, faceInfos, boundingBox, colorTexture, faces);
            }

            /// <summary>
            /// Builds positions and normals from the face infos and, when a texture is given,
            /// texture coordinates from the faces. Faces are read only in that texture case.
            /// </summary>
            public static VertexData FromFaces(Gltf.Root root, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos,
                                OblaLio.Geometry.Box boundingBox = default(OblaLio.Geometry.Box), IColorMaterial colorTexture = null, IEnumerable<IFace> faces = null)
            {

                VertexData vertexData = new VertexData();
                vertexData.Root = root;

                vertexData.PositionBuffer = vertexData.Root.CreatePositionBuffer(bodyDisplay, faceInfos);

                // An empty box is replaced by one computed from the same face infos.
                if (boundingBox.IsEmpty)
                    boundingBox = ComputeBoundingBox(faceInfos);

                vertexData.SetUpPositionAccessor(boundingBox);

                vertexData.NormalBuffer = vertexData.Root.CreateNormalBuffer(bodyDisplay, faceInfos);
                vertexData.SetUpNormalAccessor();

                if (colorTexture != null)
                {
                    vertexData.TexCoordBuffer = vertexData.Root.CreateTexCoordBuffer(bodyDisplay, faces, colorTexture);
                    vertexData.TexCoordBufferView = vertexData.Root.CreateBufferView(vertexData.TexCoordBuffer, 0, vertexData.TexCoordBuffer.ByteLength);
                    // Two floats per coordinate, so the count is bytes / 4 / 2: 24 bytes give 3
                    // coordinates.
                    vertexData.TexCoordAccessor = vertexData.Root.CreateAccessor(vertexData.TexCoordBufferView, 0,
                        Gltf.Accessor.ComponentDataType.FLOAT, vertexData.TexCoordBuffer.ByteLength / 4 / 2, Gltf.Accessor.ValueType.VEC2);

                    // Image bytes are read only when embedding and only for a texture file.
                    // External textures keep the path given to the image when the material was
                    // created.
                    if (!vertexData.Root.TextureAsExternal && colorTexture.TextureFile != null)
                    {
                        string filePath = GraphicsSceneContext.GetFullPathToTexture(colorTexture);
                        vertexData.TextureBuffer = vertexData.Root.CreateTextureBuffer(filePath);
                        vertexData.TextureBufferView = vertexData.Root.CreateBufferView(vertexData.TextureBuffer, 0, vertexData.TextureBuffer.ByteLength);
                    }
                }


                return vertexData;
            }

            /// <summary>
            /// Resolves the faces to face infos, then builds positions only.
            /// </summary>
            public static VertexData FromFacesForEdges(Gltf.Root root, IBodyDisplay bodyDisplay, IEnumerable<IFace> faces,
                                OblaLio.Geometry.Box boundingBox = default(OblaLio.Geometry.Box))
            {

                var faceInfos = CollectFaceInfosFromFaces(bodyDisplay, faces);

                return FromFacesForEdges(root, bodyDisplay, faceInfos, boundingBox);
            }

            /// <summary>
            /// Edges need only positions, so no normals or texture coordinates are written.
            /// </summary>
            public static VertexData FromFacesForEdges(Gltf.Root root, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos,
                                OblaLio.Geometry.Box boundingBox = default(OblaLio.Geometry.Box))
            {

                VertexData vertexData = new VertexData();
                vertexData.Root = root;

                vertexData.PositionBuffer = vertexData.Root.CreatePositionBuffer(bodyDisplay, faceInfos);

                if (boundingBox.IsEmpty)
                    boundingBox = ComputeBoundingBox(faceInfos);

                vertexData.SetUpPositionAccessor(boundingBox);

                return vertexData;
            }

            /// <summary>
            /// Writes positions for the whole connected mesh. faceIds is not read, and the bounds
            /// are always the display's box.
            /// </summary>
            public static VertexData FromMesh(Gltf.Root root, BodyDisplay bodyDisplay, ConnectedMesh connectedMesh, int[] faceIds = null)
            {

                VertexData vertexData = new VertexData();
                vertexData.Root = root;

                vertexData.PositionBuffer = vertexData.Root.CreatePositionBuffer(bodyDisplay, connectedMesh);

                vertexData.SetUpPositionAccessor(bodyDisplay.BoundingBox);

                return vertexData;
            }

            /// <summary>
            /// Positions are the polyline points, bounded by the box passed in.
            /// </summary>
            public static VertexData FromCurve(Gltf.Root root, ISketchCurve sketchCurve, Point3D[] polyline,
                                OblaLio.Geometry.Box boundingBox)
            {

                VertexData vertexData = new VertexData();
                vertexData.Root = root;

                vertexData.PositionBuffer = vertexData.Root.CreatePositionBuffer(sketchCurve, polyline);

                vertexData.SetUpPositionAccessor(boundingBox);

                return vertexData;
            }

        }

        /// <summary>
        /// Index side of one primitive plus the mesh that wraps it. Vertex data can be shared, as
        /// it is by the face and edge primitives of one group.
        /// </summary>
        class BufferData
        {
            public Gltf.Root Root;

            public VertexData VertexData;

            public Gltf.IndexBuffer IndexBuffer;

            public Gltf.BufferView IndexBufferView;

            public Gltf.Accessor IndexAccessor;

            public Gltf.MeshPrimitive Primitive;

            public Gltf.Mesh Mesh;

            /// <summary>
            /// Unsigned 32-bit indices, so the count is bytes / 4: 12 bytes give 3 indices, one
            /// triangle.
            /// </summary>
            void SetUpIndexAccessor()
            {
                this.IndexBufferView = this.Root.CreateBufferView(this.IndexBuffer, 0, this.IndexBuffer.ByteLength);

                this.IndexAccessor = this.Root.CreateAccessor(this.IndexBufferView, 0,
                    Gltf.Accessor.ComponentDataType.UNSIGNED_INT, this.IndexBuffer.ByteLength / 4, Gltf.Accessor.ValueType.SCALAR);
            }

            /// <summary>
            /// Needs vertex data built with a texture, since otherwise TexCoordAccessor is null,
            /// and a material with a base colour texture. Embedding swaps the image URI for the
            /// buffer view and changes an unsupported MIME type to PNG.
            /// </summary>
            void SetUpMaterialTextureSource()
            {
                this.Primitive.Attributes.TexCoord0 = this.VertexData.TexCoordAccessor;
                Gltf.Image image = this.Primitive.Material.PbrMetallicRoughness.BaseColorTexture.Texture.Source;
                if (!this.Root.TextureAsExternal)
                {
                    image.BufferView = this.VertexData.TextureBufferView;
                    if (image.MimeType == Gltf.Image.Mime.unsupported)
                        image.MimeType = Gltf.Image.Mime.png;
                    image.Uri = null;
                }
            }

            /// <summary>
            /// Triangle primitive with position and normal attributes. Texture setup runs only when
            /// the material has a base colour texture.
            /// </summary>
            public static BufferData FromFaces(Gltf.Root root, VertexData vertexData, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos, Gltf.Material material)
            {
                BufferData bufferData = new BufferData();
                bufferData.Root = root;

                bufferData.VertexData = vertexData;

                bufferData.IndexBuffer = bufferData.Root.CreateIndexBuffer(bodyDisplay, faceInfos);

                bufferData.SetUpIndexAccessor();

                Gltf.PrimitiveAttributes attribute = new Gltf.PrimitiveAttributes();
                attribute.Position = bufferData.VertexData.PositionAccessor;
                attribute.Normal = bufferData.VertexData.NormalAccessor;

                bufferData.Primitive = new Gltf.MeshPrimitive();
                bufferData.Primitive.Indices = bufferData.IndexAccessor;
                bufferData.Primitive.Attributes = attribute;
                bufferData.Primitive.Material = material;
                bufferData.Primitive.Mode = Gltf.MeshPrimitive.RenderMode.TRIANGLES;

                if (material.PbrMetallicRoughness.BaseColorTexture != null)
                {
                    bufferData.SetUpMaterialTextureSource();
                }

                // One mesh per primitive, so every BufferData becomes its own mesh and node.
                bufferData.Mesh = root.CreateMesh(new List<Gltf.MeshPrimitive>() { bufferData.Primitive });

                return bufferData;
            }

            /// <summary>
            /// Line primitive over the given positions, with the index buffer built in lines mode
            /// from the face infos.
            /// </summary>
            public static BufferData FromFacesForEdges(Gltf.Root root, VertexData vertexData, IBodyDisplay bodyDisplay, IEnumerable<IFaceInfo> faceInfos, Gltf.Material material)
            {
                BufferData bufferData = new BufferData();
                bufferData.Root = root;

                bufferData.VertexData = vertexData;

                bufferData.IndexBuffer = bufferData.Root.CreateIndexBuffer(bodyDisplay, faceInfos, drawInLinesMode: true);

                bufferData.SetUpIndexAccessor();

                Gltf.PrimitiveAttributes attribute = new Gltf.PrimitiveAttributes();
                attribute.Position = bufferData.VertexData.PositionAccessor;

                bufferData.Primitive = new Gltf.MeshPrimitive();
                bufferData.Primitive.Indices = bufferData.IndexAccessor;
                bufferData.Primitive.Attributes = attribute;
                bufferData.Primitive.Material = material;
                bufferData.Primitive.Mode = Gltf.MeshPrimitive.RenderMode.LINES;

                bufferData.Mesh = root.CreateMesh(new List<Gltf.MeshPrimitive>() { bufferData.Primitive });

                return bufferData;
            }

            /// <summary>
            /// Mesh triangles carry positions only. faceIds, when given, is passed on to the index
            /// buffer, which is the only place it is used.
            /// </summary>
            public static BufferData FromMesh(Gltf.Root root, VertexData vertexData, BodyDisplay bodyDisplay, ConnectedMesh connectedMesh, int[] faceIds, Gltf.Material material)
            {
                BufferData bufferData = new BufferData();
                bufferData.Root = root;

                bufferData.VertexData = vertexData;

                bufferData.IndexBuffer = bufferData.Root.CreateIndexBuffer(bodyDisplay, connectedMesh, faceIds);

                bufferData.SetUpIndexAccessor();

                Gltf.PrimitiveAttributes attribute = new Gltf.PrimitiveAttributes();
                attribute.Position = bufferData.VertexData.PositionAccessor;

                bufferData.Primitive = new Gltf.MeshPrimitive();
                bufferData.Primitive.Indices = bufferData.IndexAccessor;
                bufferData.Primitive.Attributes = attribute;
                bufferData.Primitive.Material = material;
                bufferData.Primitive.Mode = Gltf.MeshPrimitive.RenderMode.TRIANGLES;

                bufferData.Mesh = root.CreateMesh(new List<Gltf.MeshPrimitive>() { bufferData.Primitive });

                return bufferData;
            }

            /// <summary>
            /// Line primitive over the mesh's positions, with the index buffer built in lines mode
            /// for the given face ids.
            /// </summary>
            public static BufferData FromMeshForEdges(Gltf.Root root, VertexData vertexData, BodyDisplay bodyDisplay, ConnectedMesh connectedMesh, int[] faceIds, Gltf.Material material)
            {
                BufferData bufferData = new BufferData();
                bufferData.Root = root;

                bufferData.VertexData = vertexData;

                bufferData.IndexBuffer = bufferData.Root.CreateIndexBuffer(bodyDisplay, connectedMesh, faceIds, drawInLinesMode: true);

                bufferData.SetUpIndexAccessor();

                Gltf.PrimitiveAttributes attribute = new Gltf.PrimitiveAttributes();
                attribute.Position = bufferData.VertexData.PositionAccessor;

                bufferData.Primitive = new Gltf.MeshPrimitive();
                bufferData.Primitive.Indices = bufferData.IndexAccessor;
                bufferData.Primitive.Attributes = attribute;
                bufferData.Primitive.Material = material;
                bufferData.Primitive.Mode = Gltf.MeshPrimitive.RenderMode.LINES;

                bufferData.Mesh = root.CreateMesh(new List<Gltf.MeshPrimitive>() { bufferData.Primitive });

                return bufferData;
            }

            /// <summary>
            /// Curves are written as one line strip per curve over the polyline's positions.
            /// </summary>
            public static BufferData FromCurves(Gltf.Root root, VertexData vertexData, ISketchCurve sketchCurve, Point3D[] polyline, Gltf.Material material)
            {
                BufferData bufferData = new BufferData();
                bufferData.Root = root;

                bufferData.VertexData = vertexData;

                bufferData.IndexBuffer = bufferData.Root.CreateIndexBuffer(sketchCurve, polyline);

                bufferData.SetUpIndexAccessor();

                Gltf.PrimitiveAttributes attribute = new Gltf.PrimitiveAttributes();
                attribute.Position = bufferData.VertexData.PositionAccessor;

                bufferData.Primitive = new Gltf.MeshPrimitive();
                bufferData.Primitive.Indices = bufferData.IndexAccessor;
                bufferData.Primitive.Attributes = attribute;
                bufferData.Primitive.Material = material;
                bufferData.Primitive.Mode = Gltf.MeshPrimitive.RenderMode.LINE_STRIP;

                bufferData.Mesh = root.CreateMesh(new List<Gltf.MeshPrimitive>() { bufferData.Primitive });

                return bufferData;
            }

        }
    }
}
