using OblaLio.Geometry;
using OblaLio.Api.Scripting;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Scripting record for selecting a section plane; holds the plane, the selection object and an
    /// integer type.
    /// </summary>
    public class PlaneSelectorGenerator : IScripter
    {
        public IPlane Plane { get; }
        public IScriptSelectionObject Selection { get; }
        public object ImageKey { get; set; }
        public bool OverwriteName { get; set; }
        public string Name { get; set; }
        public string Script { get; set; }
        public int UndoId { get; set; }
        public Image Image { get; set; }
        public bool MergeHistoryTracking { get; set; }
        public Dictionary<string, string> ParameterOverrides { get; set; }
        public int Type { get; set; }

        /// <summary>
        /// Constructor to create a <see cref="PlaneSelectorGenerator"/> scripter to emit scripting lines for section plane operations.
        /// </summary>
        public PlaneSelectorGenerator(IPlane plane, IScriptSelectionObject selObj, int type)
        {
            this.Plane = plane;
            this.Selection = selObj;
            this.Type = type;
        }

        /// <summary>
        /// Nothing to restore after deserializing: the generator holds only what it was made with.
        /// </summary>
        public void OnDeserialize(bool copy)
        {
        }

        /// <summary>
        /// Always false, so this record is never left out of replay.
        /// </summary>
        public bool IgnoreReplay => false;
    }
}
