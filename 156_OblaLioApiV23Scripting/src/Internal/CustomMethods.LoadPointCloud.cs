/*
 * Reads points from a text file, shows them as blue points and builds a mesh from them in the
 * active part. Reading, drawing and mesh creation all run inside one "Load point cloud" command on
 * the main thread. Each data line gives an index followed by x, y and z. The method returns null
 * in every case.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using Session = OblaLio.UserInterface.Session;
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Drawing;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Api.V23.Geometry;

    public static partial class CustomMethods
    {
        public static IDesignMesh LoadPointCloud(string filename)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate
            {

                Session.Current.ExecuteCommand("Load point cloud", delegate
                {
                    List<Point3D> list = new List<Point3D>();
                    string strLine;
                    int lineCounter = 0;
                    // The reader is disposed when reading ends, including when a line fails to parse.
                    using (StreamReader sr = new StreamReader(filename))
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // The first five lines, counter values 0 to 4, are skipped.
                        if (lineCounter > 4)
                        {
                            // Splitting on single spaces leaves empty entries wherever spaces
                            // repeat; those entries are skipped below.
                            string[] arr = strLine.Split(' ');
                            // MaxValue marks a field as not yet read, so tokens fill the fields in
                            // order: index, then x, then y, then z.
                            int vertindex = int.MaxValue;
                            double x = double.MaxValue;
                            double y = double.MaxValue;
                            double z = double.MaxValue;

                            for (int i = 0; i < arr.Length; i++)
                            {
                                // Lines with fewer than four entries are ignored, and empty
                                // entries count toward that four. Example: "7 1.0 2.0 3.0" reads
                                // index 7 and the point (1, 2, 3).
                                if (arr[i] != "" && arr.Length > 3)
                                {
                                    if (vertindex == int.MaxValue)
                                    {
                                        // A token that does not parse throws and ends the command;
                                        // the using block still disposes the reader.
                                        vertindex = int.Parse(arr[i]);
                                    }
                                    else if (x == double.MaxValue)
                                    {
                                        x = double.Parse(arr[i]);
                                    }
                                    else if (y == double.MaxValue)
                                    {
                                        y = double.Parse(arr[i]);
                                    }
                                    else if (z == double.MaxValue)
                                    {
                                        z = double.Parse(arr[i]);
                                    }
                                    else
                                    {
                                        // Tokens after z are ignored.
                                        break;
                                    }
                                }
                            }

                            // A line yielding fewer than three coordinates adds no point.
                            if (x != double.MaxValue && y != double.MaxValue && z != double.MaxValue)
                            {
                                list.Add(new Point3D(x, y, z));
                            }
                        }

                        lineCounter++;
                    }
                    using (VisualBreakpoint vb = new VisualBreakpoint(true))
                    {
                        Vector4f[] points = new Vector4f[list.Count];
                        // The same W value is stored in every point and also passed to AddPoints.
                        float wvalue = -5.0f;
                        for (int i = 0; i < list.Count; ++i)
                        {
                            // Coordinates are narrowed to float only for drawing; the mesh is
                            // built from the double-precision list.
                            points[i].X = (float)list[i].X;
                            points[i].Y = (float)list[i].Y;
                            points[i].Z = (float)list[i].Z;
                            points[i].W = wvalue;
                        }

                        vb.AddPoints(points, wvalue, Color.Blue);
                    }

                    // The root of the active context must be a part; otherwise the cast yields
                    // null.
                    IPart part = Window.ActiveWindow.ActiveContext.Root as IPart;
                    OblaLio.Commands.MeshBodyHelper.CreateMeshFromPointCloud(PartGeneral.Unwrap("part", part), list.ToArray());
                });
            });
            return null;
        }
    }
}
