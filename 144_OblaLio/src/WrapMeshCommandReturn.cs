using System.Dynamic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes the result of a finished remote wrap (its Coords, x y z of each point, and Nodes, three
    /// point indices a triangle) into the design as a new mesh in the current part, and takes the
    /// task off the task manager's list.
    /// </summary>
    public sealed class WrapMeshCommandReturn : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly RemoteTask.RemoteTaskWrapMesh task;
        private readonly IRemoteTaskManager taskManager;

        public WrapMeshCommandReturn(IRootContext rootContext, RemoteTask.RemoteTaskWrapMesh task, IRemoteTaskManager taskManager)
        {
            this.rootContext = rootContext;
            this.task = task;
            this.taskManager = taskManager;
        }

        /// <summary>The mesh made, once the command has run.</summary>
        public IMesh CreatedMesh { get; private set; }

        public string Name
        {
            get { return "Wrap Mesh"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            dynamic result = task == null ? null : task.GetInfo as ExpandoObject;
            IDesignContext context = rootContext == null ? null : rootContext.GetActiveContext<IDesignContext>();
            if (result == null || context == null || context.CurrentPart == null)
                throw CommandException.Create(Name);

            double[] coords = result.Coords;
            int[] nodes = result.Nodes;
            float[] vertices = new float[coords.Length];
            for (int i = 0; i < coords.Length; i++)
                vertices[i] = (float)coords[i];

            ConnectedMesh connectedMesh = ConnectedMesh.Create(vertices, nodes);
            CreatedMesh = GraphicsSceneContext.CreateMesh(Occurrence.GetMaster(context.CurrentPart), connectedMesh);
            if (taskManager != null)
                taskManager.Finish(task);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
