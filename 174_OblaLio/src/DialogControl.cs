using System;

namespace OblaLio
{
    /// <summary>
    /// Base of the controls that a common file dialog hosts, known to the dialog by name.
    /// </summary>
    public abstract class DialogControl
    {
        private string name;

        protected DialogControl()
        {
        }

        protected DialogControl(String name)
        {
            this.name = name;
        }

        /// <summary>
        /// The name the control was created with; null for a control made without one.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }
}
