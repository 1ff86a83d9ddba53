using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using DxWrapper;

/// <summary>
/// The program's native OBJ model behind DxWrapper.ObjReader: the 224-byte block that the reader allocates holds, in
/// its first word, a handle to the model, which reads an OBJ text file into facets of three corners each.
/// </summary>
internal unsafe partial class Module1
{
    sealed class ObjModel
    {
        internal double LengthFactor;
        internal readonly List<DxWrapper.Vertex> Corners = new List<DxWrapper.Vertex>();
    }

    static ObjModel GetObjModel(ObjNative* obj) => (ObjModel)GCHandle.FromIntPtr(*(IntPtr*)obj).Target;

    /// <summary>
    /// Sets up an empty model whose positions are read times lengthFactor.
    /// </summary>
    internal static ObjNative* InitializeObject(ObjNative* obj, double lengthFactor)
    {
        *(IntPtr*)obj = GCHandle.ToIntPtr(GCHandle.Alloc(new ObjModel { LengthFactor = lengthFactor }));
        return obj;
    }

    internal static void DestroyObject(ObjNative* obj)
    {
        GCHandle.FromIntPtr(*(IntPtr*)obj).Free();
    }

    /// <summary>
    /// Reads the OBJ file whose path is the length characters at text: positions (v), normals (vn), texture
    /// coordinates (vt) and faces (f: v, v/vt, v//vn or v/vt/vn corners, 1-based, negative counting back from the
    /// last), a face of more corners split into a fan of triangles; other lines are skipped. A corner without a
    /// normal takes its facet's. False when the file can't be read or holds no facet.
    /// </summary>
    internal static bool QueryObjectText(ObjNative* obj, char* text, int length)
    {
        ObjModel model = GetObjModel(obj);
        var positions = new List<Vector3>();
        var normals = new List<Vector3>();
        var textures = new List<float[]>();
        try
        {
            foreach (string line in File.ReadLines(new string(text, 0, length)))
            {
                string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0)
                    continue;
                switch (fields[0])
                {
                    case "v":
                        positions.Add(new Vector3(ParseObjNumber(fields, 1) * model.LengthFactor, ParseObjNumber(fields, 2) * model.LengthFactor, ParseObjNumber(fields, 3) * model.LengthFactor));
                        break;
                    case "vn":
                        normals.Add(new Vector3(ParseObjNumber(fields, 1), ParseObjNumber(fields, 2), ParseObjNumber(fields, 3)));
                        break;
                    case "vt":
                        textures.Add(new[] { (float)ParseObjNumber(fields, 1), fields.Length > 2 ? (float)ParseObjNumber(fields, 2) : 0f });
                        break;
                    case "f":
                        var corners = new DxWrapper.Vertex[fields.Length - 1];
                        var hasNormal = new bool[corners.Length];
                        for (int i = 0; i < corners.Length; i++)
                        {
                            string[] indices = fields[i + 1].Split('/');
                            corners[i].PositionVector = positions[ObjIndex(indices[0], positions.Count)];
                            if (indices.Length > 1 && indices[1].Length > 0)
                            {
                                float[] texture = textures[ObjIndex(indices[1], textures.Count)];
                                corners[i].TextureU = texture[0];
                                corners[i].TextureV = texture[1];
                            }
                            hasNormal[i] = indices.Length > 2 && indices[2].Length > 0;
                            if (hasNormal[i])
                                corners[i].NormalVector = normals[ObjIndex(indices[2], normals.Count)];
                        }
                        for (int i = 1; i + 1 < corners.Length; i++)
                            AddObjFacet(model, corners, hasNormal, 0, i, i + 1);
                        break;
                }
            }
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is FormatException || e is OverflowException
            || e is IndexOutOfRangeException || e is NotSupportedException)
        {
            // Unreadable, or a number or index that isn't one of the file's.
            return false;
        }

        return model.Corners.Count > 0;
    }

    static double ParseObjNumber(string[] fields, int index) => double.Parse(fields[index], NumberStyles.Float, CultureInfo.InvariantCulture);

    /// <summary>
    /// The 0-based list index of an OBJ index: 1-based, or counting back from the last of count when negative.
    /// </summary>
    static int ObjIndex(string field, int count)
    {
        int index = int.Parse(field, NumberStyles.Integer, CultureInfo.InvariantCulture);
        return index < 0 ? count + index : index - 1;
    }

    static void AddObjFacet(ObjModel model, DxWrapper.Vertex[] corners, bool[] hasNormal, int a, int b, int c)
    {
        var normal = new Vector3(OblaLio.Geometry.Vector.Cross(corners[b].Position - corners[a].Position, corners[c].Position - corners[a].Position));
        normal.Normalize();
        foreach (int i in new[] { a, b, c })
        {
            DxWrapper.Vertex corner = corners[i];
            if (!hasNormal[i])
                corner.NormalVector = normal;
            model.Corners.Add(corner);
        }
    }

    internal static int ObjVertexCount(ObjNative* obj) => GetObjModel(obj).Corners.Count;

    internal static int ObjFacetCount(ObjNative* obj) => GetObjModel(obj).Corners.Count / 3;

    internal static void ObjGetVertex(ObjNative* obj, int index, DxWrapper.Vertex* vertex)
    {
        *vertex = GetObjModel(obj).Corners[index];
    }
}
