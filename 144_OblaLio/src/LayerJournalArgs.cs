using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a list of layers, names, that can be serialized
    /// </summary>
    [Serializable]
    public class LayerJournalArgs
    {
        /// <summary>
        /// Layer list
        /// </summary>
        private List<string> layers;


        /// <summary>
        /// Parameterless constructor for serialization.
        /// </summary>
        private LayerJournalArgs() { }

        /// <summary>
        /// Makes a new instance of the custom args
        /// </summary>
        /// <param name="layers">Enumeration of layer names</param>
        public LayerJournalArgs(IEnumerable<string> layers)
        {
            // Copies the input, so later changes to the caller's collection do not affect the
            // recorded arguments.
            this.layers = new List<string>(layers);
        }

        /// <summary>
        /// Gets the enumeration of layer names that are owned by this instance
        /// </summary>
        public List<string> Layers
        {
            get { return layers; }
            // The setter is public so deserialization can fill the list. It stores the reference
            // as given, without a copy.
            set { layers = value; }
        }
    }
}
