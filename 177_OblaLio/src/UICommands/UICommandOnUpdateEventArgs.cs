using System;
using System.Collections.Generic;

namespace OblaLio.UICommands
{
    /// <summary>
    /// Data of a command's update pass: the updaters whose PreUpdate and PostUpdate bracket the command's Update
    /// handlers.
    /// </summary>
    public class UICommandOnUpdateEventArgs : EventArgs
    {
        readonly List<UICommandUpdater> updaters;

        public UICommandOnUpdateEventArgs(IEnumerable<UICommandUpdater> updaters)
        {
            this.updaters = new List<UICommandUpdater>(updaters);
        }

        public IEnumerable<UICommandUpdater> Updaters
        {
            get { return updaters; }
        }

        /// <summary>
        /// An update pass with every active updater the manager holds; inactive updaters are not fired.
        /// </summary>
        public static UICommandOnUpdateEventArgs CreateFromAllUpdaters()
        {
            List<UICommandUpdater> active = new List<UICommandUpdater>();
            foreach (UICommandUpdater updater in UICommandManager.Instance.Updaters)
            {
                if (updater.IsActive)
                {
                    active.Add(updater);
                }
            }
            return new UICommandOnUpdateEventArgs(active);
        }
    }
}
