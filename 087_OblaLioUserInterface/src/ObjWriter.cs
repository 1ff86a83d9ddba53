/*
 * Exports the scene's visible bodies and meshes as a Wavefront OBJ file plus a sibling MTL
 * material file. Save walks the render list and hands each item to WriteFacetsObj, which picks one
 * of three geometry sources: a fresh tessellation, the display's cached per-face faceting, or a
 * connected mesh. Vertex positions, normals and texture coordinates are written, and then the
 * faces that index them. The face indices rely on the running 1-based offsets posOffset and
 * norOffset, shared across all items. Colors and materials are interned into dictionaries while
 * the OBJ is written; those dictionaries are then replayed to write the MTL entries that the
 * usemtl lines refer to.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Collections;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
  public class ObjWriter
  {
    readonly GraphicsScene scene;
    readonly IAbstractView abstractView;

    public ObjWriter(GraphicsScene scene, IAbstractView abstractView)
    {
      this.scene = scene;
      this.abstractView = abstractView;
    }

    /// <summary>
    /// Next 1-based OBJ index for the first position and the first normal of the item being
    /// written. They are reset to 1 per Save and advanced after each face or mesh.
    /// </summary>
    int posOffset;
    int norOffset;
    /// <summary>
    /// Incremented once per written item; nothing in this class reads it.
    /// </summary>
    int bodyCount;
    StreamWriter writer;
    /// <summary>
    /// Target unit for positions; Unknown leaves coordinates unconverted.
    /// </summary>
    LengthType lengthType;
    /// <summary>
    /// Interning tables that live only for one Save. A textured material maps to a negative id (-1,
    /// -2, …) and a plain ARGB color maps to a positive id (1, 2, …), so WriteMtlUse can tell the
    /// two apart by sign alone.
    /// </summary>
    Dictionary<MaterialKey, int> materials;
    Dictionary<int, int> colors;
    /// <summary>
    /// Counts repeated item names so TryGetFullName can add a numeric suffix to duplicates.
    /// </summary>
    Dictionary<string, int> names;
    /// <summary>
    /// Non-null only when the user settings override export quality; it then makes nominal bodies
    /// be re-tessellated instead of using their display faceting.
    /// </summary>
    TessellationInfo tessellationInfo;

    /// <summary>
    /// Writes the OBJ to filePath and the MTL next to it with the same base name. The MTL is
    /// written only after every item has been processed, because the material ids are collected
    /// while faces are written. It returns true, and exceptions from either file propagate.
    /// </summary>
    public bool Save(string filePath, LengthType lengthType)
    {
      try
      {
        string mtlFilePath = Path.ChangeExtension(filePath, ".mtl");
        string mtlFileName = Path.GetFileName(mtlFilePath);

        ObjFileSettings settings = UserSettings.Default.FileSettings.Obj;
        if (settings.OverrideQuality)
          tessellationInfo = new TessellationInfo(settings.Deviation, settings.Angle, settings.AspectRatio, settings.MaxEdgeLength, false);
        else
          tessellationInfo = null;

        // Fresh tables per call, so ids start again at 1 and -1 for each export.
        materials = new Dictionary<MaterialKey, int>();
        colors = new Dictionary<int, int>();
        names = new Dictionary<string, int>();
        this.lengthType = lengthType;
        using (this.writer = new StreamWriter(filePath))
        {
          RenderListBuildData data = new RenderListBuildData(abstractView, scene.HostWindow);
          RenderList renderList = abstractView.GetRenderList(data);

          // The header already ends in a newline, so WriteLine leaves a blank line after it.
          writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "#\n" +
            "# Object file\n" +
            "# Created by OblaLio\n" +
            "#\n"));

          bool redoFaceting = false;
          // OBJ indices are 1-based, hence the offsets start at 1, not 0.
          posOffset = 1;
          norOffset = 1;
          bodyCount = 0;
          writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "mtllib {0}", mtlFileName));
          if (renderList.visibleBodyItems.Length > 0)
          {
            foreach (RenderBodyItem subItem in renderList.visibleBodyItems)
            {
              BodyDisplay bodyDisplay = subItem.actualBodyDisplay;
              if (bodyDisplay == null)
                continue;
              INominalBody masterBody = null;
              Matrix transform = subItem.item.Transform;
              // A negative determinant means the item transform mirrors. For nominal bodies the
              // body geometry itself is transformed and the display revalidated, so facets come
              // from the mirrored geometry. Identity is then passed so the mirror is not applied a
              // second time.
              if (subItem.item.transform.Determinant < 0)
              {
                masterBody = bodyDisplay.Body as INominalBody;
                if (masterBody != null)
                {
                  masterBody.Transform(subItem.item.transform);
                  bodyDisplay.Validate();
                  transform = Matrix.Identity;
                  redoFaceting = true;
                }
              }
              bool written = false;
              try
              {
                WriteFacetsObj(bodyDisplay, subItem, transform);
                written = true;
              }
              finally
              {
                // The mirror is undone with the inverse transform even when writing throws, so the
                // scene model is restored either way.
                if (masterBody != null)
                {
                  masterBody.Transform(subItem.item.transform.Inverse);
                  bodyDisplay.Validate();
                }
                // If the write failed after some body was mirrored, the cached displays are purged
                // before the exception leaves. This mirrors the purge at the end of a successful
                // run.
                if (!written && redoFaceting)
                  GraphicsSceneContext.PurgeBodyDisplays();
              }
            }
          }

          if (renderList.visibleMeshItems.Length > 0)
          {
            foreach (RenderBodyItem subItem in renderList.visibleMeshItems)
            {
              BodyDisplay bodyDisplay = subItem.actualBodyDisplay;
              if (bodyDisplay == null)
                continue;
              // Mesh items always combine the item transform with the display's pending transform
              // here. Body items get the pending transform inside WriteFacetsObj instead, and only
              // on the cached-faceting path.
              WriteFacetsObj(bodyDisplay, subItem, subItem.item.Transform * bodyDisplay.pendingTransform);
            }
          }

          // Displays were re-validated against temporarily mirrored bodies, so they are purged to
          // force fresh faceting afterwards.
          if (redoFaceting)
            GraphicsSceneContext.PurgeBodyDisplays();
        }
        // Used below to decide whether a texture path can be written as a bare file name relative
        // to the MTL file.
        string directory = Path.GetDirectoryName(mtlFilePath);
        using (this.writer = new StreamWriter(mtlFilePath))
        {
          writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "#\n" +
            "# Material file\n" +
            "# Created by OblaLio\n" +
            "#\n"));
          int i = 0;
          if (colors.Count > 0)
          {
            // The first entry gets no leading newline and later entries get one; i flips to 1
            // after the first write. Because i is shared with the material loop, the first
            // material entry is also separated when any color came before it.
            string[] newmtl = { "newmtl c_{0}", "\nnewmtl c_{0}" };
            foreach (KeyValuePair<int, int> kvp in colors)
            {
              // Color ids start at 1, so id 1 becomes c_0, matching WriteMtlUse's index - 1.
              int index = kvp.Value - 1;
              ColorValue colorValue = new ColorValue(kvp.Key);
              float r = colorValue.Red;
              float g = colorValue.Green;
              float b = colorValue.Blue;

              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, newmtl[i], index));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Kd {0} {1} {2}", r, g, b));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ks {0} {1} {2}", 0.8, 0.8, 0.8));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ka {0} {1} {2}", 0.2, 0.2, 0.2));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "illum {0}", 2));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ns {0}", 40));
              // Any alpha below 255 is written as a fixed half opacity, matching the alpha of 128
              // set for Transparent.
              if (colorValue.A < 255)
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "d {0}", 0.5));
              i = 1;
            }
          }
          if (materials.Count > 0)
          {
            string[] newmtl = { "newmtl t_{0}", "\nnewmtl t_{0}" };
            foreach (KeyValuePair<MaterialKey, int> kvp in materials)
            {
              MaterialKey materialKey = kvp.Key;
              // Material ids are negative, so -1 becomes t_0 and -2 becomes t_1, matching
              // WriteMtlUse's -index - 1.
              int index = -kvp.Value - 1;
              ColorValue colorValue = new ColorValue(materialKey.ColorValue);
              float r = colorValue.Red;
              float g = colorValue.Green;
              float b = colorValue.Blue;

              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, newmtl[i], index));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Kd {0} {1} {2}", r, g, b));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ks {0} {1} {2}", 0.8, 0.8, 0.8));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ka {0} {1} {2}", 0.2, 0.2, 0.2));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "illum {0}", 2));
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "Ns {0}", 40));
              if (colorValue.A < 255)
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "d {0}", 0.5));

              // The texture is referenced by file name alone when it sits in the same directory as
              // the MTL file; otherwise the stored path is written unchanged.
              if (materialKey.TextureFile != "")
              {
                string textureFile = materialKey.TextureFile;
                string dir = Path.GetDirectoryName(materialKey.TextureFile);
                if (directory.CompareTo(dir) == 0)
                  textureFile = Path.GetFileName(textureFile);

                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "map_Kd {0}", textureFile));
              }
              i = 1;
            }
          }
        }
        // The tables are emptied after both files are written; the next Save creates new ones
        // anyway.
        materials.Clear();
        colors.Clear();
        names.Clear();
        return true;

      }
      catch { throw; }
    }

    /// <summary>
    /// Looks up a per-face override for the item, first in the plain color table and then in the
    /// image table. For an image the color is its colorMaterial. It returns false with a null color
    /// when the item has no per-face data or the face is in neither table.
    /// </summary>
    static bool TryGetFaceColor(IFace face, RenderBodyItem bi, out IColor color)
    {
      if (bi.perFaceColor != null)
      {
        if (bi.perFaceColor.color != null && bi.perFaceColor.color.TryGetValue(face, out color))
          return true;
        ColorTexture ct;
        if (bi.perFaceColor.image != null && bi.perFaceColor.image.TryGetValue(face, out ct))
        {
          color = ct.colorMaterial;
          return true;
        }
      }
      color = null;
      return false;
    }

    /// <summary>
    /// Writes one render item as an OBJ object and returns true. Geometry comes from renderData
    /// when the override quality applies to a nominal body, from per-face faceting when the display
    /// has it, and otherwise from the display's connected mesh. The global offsets are advanced by
    /// exactly the number of v and vn lines written.
    /// </summary>
    bool WriteFacetsObj(BodyDisplay bodyDisplay, RenderBodyItem subItem, Matrix transform)
    {
      Color color;
      // Transparent items get a fixed alpha of 128 and all others 255. The MTL writer later turns
      // any alpha below 255 into d 0.5.
      if (subItem.FillStyle == FillStyle.Transparent)
        color = Color.FromArgb(128, subItem.bodyColor.Color);
      else
        color = Color.FromArgb(255, subItem.bodyColor.Color);

      Transform4 texToUV = Transform4.Identity;
      // Default material id for the whole item. It stays 0 only when no faceting source exists,
      // and in that case the mesh branch interns its own color instead.
      int mtlUiValue = 0;
      int index;

      string fullName;
      TryGetFullName(subItem, out fullName);

      IBodyRendering renderData = null;
      ICollection<IFaceInfo> faceInfo = null;
      if (bodyDisplay.Body != null)
      {
        if (bodyDisplay.Body is INominalBody && tessellationInfo != null)
          renderData = ((IBodyWithFacesInternal)(bodyDisplay.SolidBody)).GetFacetRendering(null, tessellationInfo);
        if (renderData == null)
        {
          bodyDisplay.EnsureBodyFaceting();
          faceInfo = bodyDisplay.PerFaceInfo.Values;
          // Only the cached-faceting path needs the pending transform folded in. The
          // re-tessellated path works from the solid body directly.
          if (bodyDisplay.IsTransformPending)
            transform *= bodyDisplay.PendingTransform;
        }
      }
      else
      {
        // Bodiless displays only offer the incomplete per-face info, which may be absent; in that
        // case the mesh path below is taken.
        faceInfo = bodyDisplay.PerFaceInfoIncomplete == null ? null : bodyDisplay.PerFaceInfoIncomplete.Values;
      }

      if (renderData != null || faceInfo != null)
      {
        if (subItem.material != null)
        {
          MaterialKey materialKey = new MaterialKey(subItem.material);
          materialKey.ColorValue = color.ToArgb();
          // The material's offset, rotation and scale become the default UV transform for every
          // face without its own material.
          texToUV = GetColorMaterialUVTransform(subItem.material);
          if (!materials.TryGetValue(materialKey, out mtlUiValue))
          {
            mtlUiValue = -(materials.Count + 1);
            materials.Add(materialKey, mtlUiValue);
          }
        }
        else
        {
          int argb = color.ToArgb();
          if (!colors.TryGetValue(argb, out mtlUiValue))
          {
            mtlUiValue = colors.Count + 1;
            colors.Add(argb, mtlUiValue);
          }
        }
      }

      writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
        "\n# {0}", fullName));

      // Connected-mesh path: positions are per mesh vertex and normals per triangle, so faces use
      // the v//vn form without texture coordinates.
      if (renderData == null && faceInfo == null)
      {
        ConnectedMesh mesh = bodyDisplay.ConnectedMesh;
        ConnectedMesh.VerticesPositions vertices = mesh.GetVerticesPositions();
        ConnectedMesh.FaceList faces = mesh.Faces;
        for (int i = 0; i < vertices.Count; i++)
        {
          Point3D pt = transform * vertices[i];
          if (lengthType != LengthType.Unknown)
          {
            pt.X = Length.ConvertTo(pt.X, lengthType);
            pt.Y = Length.ConvertTo(pt.Y, lengthType);
            pt.Z = Length.ConvertTo(pt.Z, lengthType);
          }
          writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "v {0} {1} {2}", pt.X, pt.Y, pt.Z));
        }
        for (int i = 0; i < faces.Count; i++)
        {
          ConnectedMeshFace face = faces[i];
          Direction n = transform * face.Normal;
          writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "vn {0} {1} {2}", n.X, n.Y, n.Z));
        }

        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "\no {0}", fullName));
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "g {0}", fullName));
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "s off"));

        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "\n# {0}", "facets"));

        // This cast assumes a display without body faceting here is a MeshDisplay.
        MeshDisplay meshDisplay = (MeshDisplay)bodyDisplay;
        if (meshDisplay.facetColor == null)
        {
          int argb = color.ToArgb();
          if (!colors.TryGetValue(argb, out index))
          {
            index = colors.Count + 1;
            colors.Add(argb, index);
          }
          WriteMtlUse(index);

          // Triangle i uses normal i + norOffset because exactly one vn line was written per face,
          // in face order.
          for (int i = 0; i < faces.Count; i++)
          {
            ConnectedMeshFace face = faces[i];
            int index0 = face.V0 + posOffset;
            int index1 = face.V1 + posOffset;
            int index2 = face.V2 + posOffset;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "f {0}//{3} {1}//{3} {2}//{3}",
              index0, index1, index2, i + norOffset));
          }
        }
        else
        {
          // Sorts the display's own facetColor array in place by color value. Equal colors become
          // adjacent, so usemtl is emitted only when the value changes. For example, faces colored
          // A, B, A come out as A, A, B and produce two usemtl lines, not three.
          Array.Sort(meshDisplay.facetColor, Compare);
          // Starts at 0, so the first facet whose color value differs from 0 triggers a usemtl
          // line.
          int colorValue = 0;
          foreach (var facet in meshDisplay.facetColor)
          {
            if (colorValue != facet.Second.Value)
            {
              colorValue = facet.Second.Value;
              int argb = colorValue;
              if (!colors.TryGetValue(argb, out index))
              {
                index = colors.Count + 1;
                colors.Add(argb, index);
              }
              WriteMtlUse(index);
            }
            ConnectedMeshFace face = faces[facet.First];
            int index0 = face.V0 + posOffset;
            int index1 = face.V1 + posOffset;
            int index2 = face.V2 + posOffset;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "f {0}//{3} {1}//{3} {2}//{3}",
              index0, index1, index2, facet.First + norOffset));
          }

          // Fewer colored facets than faces means some triangles have no explicit color; those are
          // written afterwards with the item color.
          if (meshDisplay.facetColor.Length < faces.Count)
          {
            int argb = color.ToArgb();
            if (!colors.TryGetValue(argb, out index))
            {
              index = colors.Count + 1;
              colors.Add(argb, index);
            }
            WriteMtlUse(index);

            int[] colorMap = meshDisplay.ColorMap;
            // The colorMap is first cleared for the first faces.Count slots and then marked with
            // each colored facet's value. A zero entry then means "not listed in facetColor" and
            // selects the face for the item color.
            Array.Clear(colorMap, 0, faces.Count);
            foreach (var facet in meshDisplay.facetColor)
            {
              colorMap[facet.First] = facet.Second.Value;
            }
            for (int i = 0; i < faces.Count; i++)
            {
              if (colorMap[i] != 0) continue;
              ConnectedMeshFace face = faces[i];
              int index0 = face.V0 + posOffset;
              int index1 = face.V1 + posOffset;
              int index2 = face.V2 + posOffset;
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "f {0}//{3} {1}//{3} {2}//{3}",
                index0, index1, index2, i + norOffset));
            }
          }
        }
        // Vertices and triangles of the mesh are consumed in one step, since the face indices
        // above were relative to this mesh.
        posOffset += vertices.Count;
        norOffset += faces.Count;
      }
      else if (renderData == null)
      {
        // Faceting path: all positions are written first, then all normals, then all texture
        // coordinates, each in the same face-and-vertex order. This lets one index address v, vt
        // and vn of a vertex alike.
        foreach (IFaceInfo info in faceInfo)
        {
          FacetsVertices facetsVertices = ((FaceInfoInternal)info).GetFacetsVertices();
          for (int i = 0; i < facetsVertices.Count; i++)
          {
            Matrix matrix = transform;
            FaceVertex facetVertex = facetsVertices[i];
            Point3D pt = matrix * facetVertex.Position;
            if (lengthType != LengthType.Unknown)
            {
              pt.X = Length.ConvertTo(pt.X, lengthType);
              pt.Y = Length.ConvertTo(pt.Y, lengthType);
              pt.Z = Length.ConvertTo(pt.Z, lengthType);
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
              "v {0} {1} {2}", pt.X, pt.Y, pt.Z));
          }
        }

        foreach (IFaceInfo info in faceInfo)
        {
          FacetsVertices facetsVertices = ((FaceInfoInternal)info).GetFacetsVertices();
          for (int i = 0; i < facetsVertices.Count; i++)
          {
            Matrix matrix = transform;
            FaceVertex facetVertex = facetsVertices[i];
            Direction n = matrix * facetVertex.Normal;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
              "vn {0} {1} {2}", n.X, n.Y, n.Z));
          }
        }

        // Both UV branches and the placeholder branch write one vt per facet vertex, keeping vt
        // indices aligned with v indices.
        if (bodyDisplay.IsUVReady)
        {
          if (bodyDisplay.Body != null)
          {
            // This iterates the PerFaceInfo pairs instead of faceInfo, so that a per-face material
            // can supply its own UV transform. It depends on yielding faces in the same order as
            // faceInfo, which came from the same dictionary's Values.
            foreach (KeyValuePair<IFace, IFaceInfo> fi in bodyDisplay.PerFaceInfo)
            {
              Transform4 matrix = texToUV;
              IColor color1;
              if (TryGetFaceColor(fi.Key, subItem, out color1))
              {
                if (color1 is IColorMaterial)
                {
                  matrix = GetColorMaterialUVTransform((IColorMaterial)color1);
                }
              }
              FacetsVertices facetsVertices = ((FaceInfoInternal)fi.Value).GetFacetsVertices();
              for (int i = 0; i < facetsVertices.Count; i++)
              {
                FaceVertex facetVertex = facetsVertices[i];
                ParamUV uv = facetVertex.ParamUV;
                Point3D pt = matrix * new Point3D(uv.U, uv.V, 0);
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
                  "vt {0} {1}", pt.X, pt.Y));
              }
            }
          }
          else
          {
            foreach (IFaceInfo info in faceInfo)
            {
              FacetsVertices facetsVertices = info.GetFacetsVertices();
              for (int i = 0; i < facetsVertices.Count; i++)
              {
                FaceVertex facetVertex = facetsVertices[i];
                ParamUV uv = facetVertex.ParamUV;
                Point3D pt = texToUV * new Point3D(uv.U, uv.V, 0);
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
                  "vt {0} {1}", pt.X, pt.Y));
              }
            }
          }
        }
        else
        {
          foreach (IFaceInfo info in faceInfo)
          {
            FacetsVertices facetsVertices = ((FaceInfoInternal)info).GetFacetsVertices();
            // Without UVs, a "vt 0 0" per vertex still fills the texture slots the faces refer to.
            for (int i = 0; i < facetsVertices.Count; i++)
              writer.WriteLine("vt 0 0");
          }
        }

        // The sentinel lets the first face always emit usemtl. After that, a usemtl line is
        // written only when consecutive faces change material id.
        int meshMtlUiValue = int.MaxValue;
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "\no {0}", fullName));
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "g {0}", fullName));
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "s off"));

        int faceCount = 0;
        if (bodyDisplay.Body != null)
        {
          foreach (KeyValuePair<IFace, IFaceInfo> item in bodyDisplay.PerFaceInfo)
          {
            IColor faceColor;
            // A face color override is interned with the item's transparency alpha. Material
            // overrides go to the negative-id table and plain colors to the positive one.
            if (TryGetFaceColor(item.Key, subItem, out faceColor))
            {
              if (subItem.FillStyle == FillStyle.Transparent)
                color = Color.FromArgb(128, faceColor.Color);
              else
                color = Color.FromArgb(255, faceColor.Color);

              if (faceColor is IColorMaterial)
              {
                MaterialKey materialKey = new MaterialKey((IColorMaterial)faceColor);
                materialKey.ColorValue = color.ToArgb();
                if (!materials.TryGetValue(materialKey, out index))
                {
                  index = -(materials.Count + 1);
                  materials.Add(materialKey, index);
                }
              }
              else
              {
                int argb = color.ToArgb();
                if (!colors.TryGetValue(argb, out index))
                {
                  index = colors.Count + 1;
                  colors.Add(argb, index);
                }
              }
            }
            else
            {
              // Faces without an override fall back to the item's default material or color.
              index = mtlUiValue;
            }

            if (meshMtlUiValue != index)
            {
              meshMtlUiValue = index;
              WriteMtlUse(meshMtlUiValue);
            }

            WriteFacets((FaceInfo)item.Value, ref faceCount);
          }
        }
        else
        {
          if (meshMtlUiValue != mtlUiValue)
          {
            meshMtlUiValue = mtlUiValue;
            WriteMtlUse(meshMtlUiValue);
          }

          foreach (FaceInfo faceInfo1 in faceInfo)
          {
            WriteFacets(faceInfo1, ref faceCount);
          }
        }
      }
      else
      {
        // Re-tessellated path: the same layout is used (positions, normals, then UVs per face
        // vertex), but vertices are read from the face renderings.
        foreach (IFaceRendering faceRendering in renderData.FaceRendering.Values)
        {
          for (int i = 0; i < faceRendering.VertexCount; i++)
          {
            Matrix matrix = transform;
            FacetVertex facetVertex = faceRendering.Vertices[i];
            Point3D pt = matrix * facetVertex.Position;
            if (lengthType != LengthType.Unknown)
            {
              pt.X = Length.ConvertTo(pt.X, lengthType);
              pt.Y = Length.ConvertTo(pt.Y, lengthType);
              pt.Z = Length.ConvertTo(pt.Z, lengthType);
            }
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
              "v {0} {1} {2}", pt.X, pt.Y, pt.Z));
          }
        }

        foreach (IFaceRendering faceRendering in renderData.FaceRendering.Values)
        {
          for (int i = 0; i < faceRendering.VertexCount; i++)
          {
            Matrix matrix = transform;
            FacetVertex facetVertex = faceRendering.Vertices[i];
            Direction n = matrix * facetVertex.Normal;
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
              "vn {0} {1} {2}", n.X, n.Y, n.Z));
          }
        }

        foreach (KeyValuePair<IFace, IFaceRendering> fr in renderData.FaceRendering)
        {
          double scaleU, scaleV;
          // These UVs are first scaled by the face's per-direction arc-length factors and only
          // then transformed by the material. The cached-faceting path applies the material
          // transform to the raw ParamUV.
          BodyDisplay.CalculateUVToArcLengthScales(fr.Key, out scaleU, out scaleV);
          Transform4 matrix = texToUV;
          IColor color1;
          if (TryGetFaceColor(fr.Key, subItem, out color1))
          {
            if (color1 is IColorMaterial)
            {
              matrix = GetColorMaterialUVTransform((IColorMaterial)color1);
            }
          }
          IFaceRendering faceRendering = fr.Value;
          for (int i = 0; i < faceRendering.VertexCount; i++)
          {
            FacetVertex facetVertex = faceRendering.Vertices[i];
            ParamUV uv = facetVertex.UV;
            Point3D pt = matrix * new Point3D(uv.U * scaleU, uv.V * scaleV, 0);
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
              "vt {0} {1}", pt.X, pt.Y));
          }
        }

        // As in the faceting path, the sentinel forces usemtl before the first face, and
        // afterwards a line is written only on a change.
        int renderMtlUiValue = int.MaxValue;
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "\no {0}", fullName));
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "g {0}", fullName));
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
          "s off"));

        int faceCount = 0;
        foreach (KeyValuePair<IFace, IFaceRendering> item in renderData.FaceRendering)
        {
          IColor faceColor;
          if (TryGetFaceColor(item.Key, subItem, out faceColor))
          {
            if (subItem.FillStyle == FillStyle.Transparent)
              color = Color.FromArgb(128, faceColor.Color);
            else
              color = Color.FromArgb(255, faceColor.Color);

            if (faceColor is IColorMaterial)
            {
              MaterialKey materialKey = new MaterialKey((IColorMaterial)faceColor);
              materialKey.ColorValue = color.ToArgb();
              if (!materials.TryGetValue(materialKey, out index))
              {
                index = -(materials.Count + 1);
                materials.Add(materialKey, index);
              }
            }
            else
            {
              int argb = color.ToArgb();
              if (!colors.TryGetValue(argb, out index))
              {
                index = colors.Count + 1;
                colors.Add(argb, index);
              }
            }

            if (renderMtlUiValue != index)
            {
              renderMtlUiValue = index;
              WriteMtlUse(renderMtlUiValue);
            }
          }
          else if (renderMtlUiValue != mtlUiValue)
          {
            renderMtlUiValue = mtlUiValue;
            WriteMtlUse(renderMtlUiValue);
          }

          writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "\n# {0} {1}", "face", faceCount));

          IFaceRendering faceRendering = item.Value;
          foreach (IFacetStrip strip in faceRendering.FacetStrips)
          {
            foreach (Facet facet in strip.GetFacets(FacetStripType.Triangles))
            {
              // Each face's vertex indices are local to that face's rendering. Adding the running
              // offsets maps them to global OBJ indices, and the same number addresses v and vt.
              int vertexIndex0 = facet.Vertex0 + posOffset;
              int vertexIndex1 = facet.Vertex1 + posOffset;
              int vertexIndex2 = facet.Vertex2 + posOffset;
              int normalIndex0 = facet.Vertex0 + norOffset;
              int normalIndex1 = facet.Vertex1 + norOffset;
              int normalIndex2 = facet.Vertex2 + norOffset;
              writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "f {0}/{0}/{3} {1}/{1}/{4} {2}/{2}/{5}",
                vertexIndex0, vertexIndex1, vertexIndex2, normalIndex0, normalIndex1, normalIndex2));
            }
          }

          // Offsets advance per face by its vertex count, matching the one v, vn and vt line
          // written per vertex.
          posOffset += faceRendering.VertexCount;
          norOffset += faceRendering.VertexCount;
          faceCount++;
        }
      }
      bodyCount++;
      return true;
    }

    /// <summary>
    /// Decodes the sign convention of the interning tables. For example, -1 writes usemtl t_0 and 3
    /// writes usemtl c_2, the same names the MTL writer generates.
    /// </summary>
    void WriteMtlUse(int index)
    {
      if (index < 0)
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\nusemtl t_{0}", -index - 1));
      else
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\nusemtl c_{0}", index - 1));
    }

    /// <summary>
    /// Builds the texture transform of a color material from its offset, its rotation in degrees
    /// and its scale. Scale is relative to the scene's base texture scale; for example, a base of 1
    /// and TextureScaleX 2 give scaleU 0.5. Rotation and scale are combined only when they change
    /// something.
    /// </summary>
    internal static Transform4 GetColorMaterialUVTransform(IColorMaterial cm)
    {
      double scaleU = GraphicsSceneContext.TextureBaseScale.X / cm.TextureScaleX;
      double scaleV = GraphicsSceneContext.TextureBaseScale.Y / cm.TextureScaleY;

      Transform4 texToUV = new Transform4(-cm.TextureOffsetX, -cm.TextureOffsetY, 0.0d);
      if (cm.TextureAngle != 0)
        texToUV *= new Transform4(Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, Direction.DirZ), cm.TextureAngle / 180 * Math.PI));
      if (scaleU != 1 || scaleV != 1)
        texToUV *= Transform4.Scale(scaleU, scaleV, 1.0);
      return texToUV;
    }

    /// <summary>
    /// Writes the triangles of one cached face, then advances both offsets by that face's vertex
    /// count so the next face's local indices land after it.
    /// </summary>
    void WriteFacets(FaceInfo faceInfo, ref int faceCount)
    {
      writer.WriteLine(string.Format(CultureInfo.InvariantCulture,
        "\n# {0} {1}", "face", faceCount));

      FacetsIndices facetsIndices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();

      // j starts at -1 and is pre-incremented, so each loop reads three consecutive entries while
      // i counts triangles in steps of 3. For example, indices [0,1,2] with posOffset 10 and
      // norOffset 10 write f 10/10/10 11/11/11 12/12/12.
      int i = 0;
      int j = -1;
      while (i < facetsIndices.Count) {
        int vertexIndex0 = facetsIndices[++j] + posOffset;
        int normalIndex0 = facetsIndices[j] + norOffset;
        int vertexIndex1 = facetsIndices[++j] + posOffset;
        int normalIndex1 = facetsIndices[j] + norOffset;
        int vertexIndex2 = facetsIndices[++j] + posOffset;
        int normalIndex2 = facetsIndices[j] + norOffset;
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "f {0}/{0}/{3} {1}/{1}/{4} {2}/{2}/{5}",
          vertexIndex0, vertexIndex1, vertexIndex2, normalIndex0, normalIndex1, normalIndex2));
        i += 3;
      }

      posOffset += ((FaceInfoInternal)faceInfo).FacetsVerticesCount;
      norOffset += ((FaceInfoInternal)faceInfo).FacetsVerticesCount;
      faceCount++;
    }

    /// <summary>
    /// Builds a backslash-separated name from the item's component path, or from its single part
    /// when the path is empty. Root parts use the document name and other parts their caption. An
    /// evaluation caption, when present, is appended. Duplicates get a counter: the first "A" stays
    /// "A", the second becomes "A (2)" and the third "A (3)". It returns false only when the name
    /// stays empty, and an empty name is not counted.
    /// </summary>
    bool TryGetFullName(RenderBodyItem subItem, out string name)
    {
      bool prefix = false;
      name = string.Empty;

      if (subItem.item.Path.Length > 0)
      {
        foreach (IComponent component in subItem.item.Path)
        {
          IPart part = component.Source;
          if (prefix) name += "\\";
          if (Part.IsRootPart(part))
          {
            IDocument doc = Occurrence.GetMaster(part).Context.Document;
            name += DocManager.Instance.GetDocumentName(doc);
          }
          else
          {
            ICaption caption = CaptionHelper.GetCaption(part);
            name += caption.Name;
          }
          prefix = true;
        }
      }
      else
      {
        IPart part = subItem.item.Part;
        if (prefix) name += "\\";
        if (Part.IsRootPart(part))
        {
          IDocument doc = Occurrence.GetMaster(part).Context.Document;
          name += DocManager.Instance.GetDocumentName(doc);
        }
        else
        {
          ICaption caption = CaptionHelper.GetCaption(part);
          name += caption.Name;
        }
        prefix = true;
      }

      string captionName, captionID;
      if (subItem.eval.eval != null && CaptionHelper.TryGetName(subItem.eval.eval, out captionName, out captionID, true, true))
      {
        if (prefix) name += "\\";
        name += captionName;
      }

      if (name.Length > 0)
      {
        int value = 0;
        if (names.TryGetValue(name, out value))
        {
          names[name] = ++value;
        }
        else
        {
          names.Add(name, 0);
        }
        if (value > 0)
          name += string.Format(CultureInfo.InvariantCulture, " ({0})", value + 1);

        return true;
      }
      return false;
    }

    /// <summary>
    /// Orders pairs ascending by color value. It uses comparisons instead of subtraction, so widely
    /// separated ARGB integers cannot overflow the result.
    /// </summary>
    private static int Compare(Pair<int, ColorValue> a, Pair<int, ColorValue> b)
    {
      return a.Second.Value < b.Second.Value ? -1 : a.Second.Value > b.Second.Value ? 1 : 0;
    }
  }
}
