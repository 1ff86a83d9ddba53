using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Starts the remote wrap of the chosen bodies: each body is faceted as it is displayed, and the
    /// facets of all of them (points x, y, z; triangles and edges as point indices; for each body
    /// its index, first triangle and triangle count) go to a remote wrap task, which the task
    /// manager lists while it runs.
    /// </summary>
    public sealed class WrapMeshCommandInvoke : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly IRemoteTaskManager taskManager;

        public WrapMeshCommandInvoke(IInteractionWindow window, ICollection<INominalBody> bodies, IRemoteTaskManager taskManager)
            : base(window)
        {
            this.bodies = (bodies ?? new List<INominalBody>()).Where(b => b != null).Distinct().ToList();
            this.taskManager = taskManager;
        }

        /// <summary>The task started, once the command has run.</summary>
        public RemoteTask.RemoteTaskWrapMesh Task { get; private set; }

        public string Name
        {
            get { return "Wrap Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<double> points = new List<double>();
            List<int> triangles = new List<int>();
            List<int> edges = new List<int>();
            List<Tuple<int, int, int>> content = new List<Tuple<int, int, int>>();
            TessellationInfo tessellationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);

            int bodyIndex = 0;
            foreach (INominalBody body in bodies.Where(b => !b.IsDeleted))
            {
                INominalBody master = Occurrence.GetMaster(body);
                List<Point3D> vertices = new List<Point3D>();
                List<int> indices = new List<int>();
                List<List<int>> edgePolylines = new List<List<int>>();
                if (!DefaultModeler.Modeler.IndexMeshForBody(master.Form.Body, tessellationInfo, vertices, indices, new List<int>(), edgePolylines)
                    || indices.Count == 0)
                {
                    bodyIndex++;
                    continue;
                }

                int pointOffset = points.Count / 3;
                int firstTriangle = triangles.Count / 3;
                foreach (Point3D vertex in vertices)
                {
                    points.Add(vertex.X);
                    points.Add(vertex.Y);
                    points.Add(vertex.Z);
                }
                triangles.AddRange(indices.Select(i => i + pointOffset));
                // Each edge polyline is handed on as its segments, two point indices each.
                foreach (List<int> polyline in edgePolylines)
                {
                    for (int i = 1; i < polyline.Count; i++)
                    {
                        edges.Add(polyline[i - 1] + pointOffset);
                        edges.Add(polyline[i] + pointOffset);
                    }
                }
                content.Add(Tuple.Create(bodyIndex, firstTriangle, indices.Count / 3));
                bodyIndex++;
            }

            if (triangles.Count == 0)
                throw CommandException.Create(Name);

            Task = new RemoteTask.RemoteTaskWrapMesh(points.ToArray(), triangles.ToArray(), edges.ToArray(), content.ToArray());
            if (taskManager != null)
                taskManager.Start(Task);
            Task.StartExecute();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
