using OblaLio.Collections;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Main-domain side of a Tool (as V20's is written), with what V14's tool plumbing reads: which
    /// of the tool's methods the add-in overrides, and the context its geometry is mapped into.
    /// </summary>
    internal class InnerTool : RemoteObject
    {
        private readonly Set<string> overriddenMethods;

        public InnerTool(string[] overriddenMethods, InteractionContext interactionContext)
        {
            this.overriddenMethods = new Set<string>(overriddenMethods);
            InteractionContext = interactionContext;
        }

        public bool MethodIsOverridden(string methodName)
        {
            return overriddenMethods.Contains(methodName);
        }

        public InteractionContext InteractionContext
        {
            get;
            set;
        }
    }
}
