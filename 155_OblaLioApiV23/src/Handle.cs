using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;


namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps an add-in handle owned by a tool. Deleting goes through the tool's interaction tool.
    /// </summary>
    public class Handle  : Base, IDeletable
    {
        private readonly InnerTool tool;

        internal Handle(InnerTool tool, OblaLio.UserInterface.IAddInHandle subject)
            : base(subject)
        {
            this.tool = tool;
        }

        private new OblaLio.UserInterface.IAddInHandle RawSubject
        {
            get { return ((OblaLio.UserInterface.IAddInHandle)(base.RawSubject)); }
        }

        internal OblaLio.UserInterface.IAddInHandle Subject
        {
            get
            {
                // Throws once the handle is disposed, so every use of Subject after Delete fails.
                if (IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return RawSubject;
            }
        } 

        public void Delete()
        {
            // Runs on the main thread with write permission, because removing the handle changes
            // the interaction tool.
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => tool.InteractionTool.DeleteHandle(Subject));
        }

        public bool IsDeleted
        {
            // Read straight from RawSubject so this check never throws on a disposed handle the
            // way Subject does.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((OblaLio.Disposable)(object)RawSubject).IsDisposed); }
        }
        
    }
}
