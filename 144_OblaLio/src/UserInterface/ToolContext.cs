using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class ToolContext : IToolContext
    {
        //Data structure that holds the view model per window of a ToolOptions(also called Tooltray or Tooltray Item in Toolbars)
        private readonly Dictionary<IDisposable, IToolOptionsProvider> providers = new Dictionary<IDisposable, IToolOptionsProvider>();

        //Data structure holds the mode of which supported mode is used. 
        private ProviderMode Mode;
        //Default instance, used when no facade instance is set
        private static IToolContext instance = new ToolContext();

        /// <summary>
        /// Gets the provider service instance
        /// </summary>
        public static IToolContext Instance
        {
            get
            {
                if(facadeToolContext != null)
                {
                    // While a facade is set it takes precedence over the default instance.
                    return facadeToolContext;
                }
                return instance;
            }
        }

        //public API to get the provider of a window, creating it if not yet there
        //and dropping the providers of disposed windows
        public IToolOptionsProvider GetProvider(IDisposable window)
        {
            // A null window gets null; otherwise the body returns on its first pass.
            while (window != null)
            {
                if (!providers.ContainsKey(window))
                {                                      
                    // Removing keys while enumerating them throws, so disposed windows are
                    // gathered first and removed afterwards; only Control keys are checked.
                    var closedWindows = new List<IDisposable>();
                    foreach (var closedWindow in providers.Keys)
                    {
                        if (closedWindow is Control control && control.IsDisposed)
                        {
                            closedWindows.Add(closedWindow);
                        }
                    }
                    foreach (var closedWindow in closedWindows)
                    {                       
                            (providers[closedWindow] as IDisposable)?.Dispose();
                            providers.Remove(closedWindow);
                    }
                    // The new provider takes the current mode so it matches the providers already
                    // held.
                    providers[window] = new ToolOptionsProvider { Mode = Mode };
                }

                return providers[window];
            }
            return null;
        }
        //Dispose and Remove the Toolbar View model instance whose identifier is passed in as arugment
        public void RemoveProvider(IDisposable window)
        {
            // A null window makes ContainsKey throw, and the stored provider must implement
            // IDisposable or the cast throws.
            if (providers.ContainsKey(window))
            {
                ((IDisposable)providers[window]).Dispose();
                providers.Remove(window);
                
            }
        }
        // Updates the mode of this context and of every provider it holds.
        public void SetProviderMode(ProviderMode Mode)
        {
            while (true)
            {
                // Stored first so providers created later get this mode too.
                this.Mode = Mode;
                foreach (var kvPair in providers)
                {
                    kvPair.Value.Mode = Mode;

                }
                return;

            }
        }

        public void SetProviderWindowToolOptions(IDisposable window, IHasToolOptions activeTool)
        {
        }
        private static IToolContext facadeToolContext = null;
        // setter/getter used to set the facade implimented instance
        public static IToolContext FacadeToolContextInstance { get { return facadeToolContext; } set { facadeToolContext = value; } }
    }
}
