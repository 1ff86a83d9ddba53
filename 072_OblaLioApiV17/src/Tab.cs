namespace OblaLio.Api.V17
{
    /// <summary>
    /// Represents a tab in the application (as V19's Tab, with the members the V17 add-ins call): a thin
    /// wrapper over the program's dock item.
    /// </summary>
    public class Tab : KeepAliveObject
    {
        private readonly OblaLio.ICustomDockItem subject;

        internal Tab(OblaLio.ICustomDockItem subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// A deleted tab throws, so operations on closed tabs fail with an argument error.
        /// </summary>
        private OblaLio.ICustomDockItem Subject
        {
            get
            {
                if (subject.IsDeleted)
                    throw new System.ArgumentException("The object has been deleted.", "this");
                return subject;
            }
        }

        /// <summary>
        /// Activates the tab, displaying it and giving it focus.
        /// </summary>
        public void Activate()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.Activate());
        }

        /// <summary>
        /// Closes this tab (closing and deleting are the same operation).
        /// </summary>
        public void Close()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.Delete());
        }
    }
}
