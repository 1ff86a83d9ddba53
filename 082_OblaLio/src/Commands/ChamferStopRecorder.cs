using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records a chamfer stop for the script: the edge it stands on (as a recorded selection) and
    /// the modeler's stop (start or end, its edge parameter, its side and its apex offset), which
    /// the script generators write as a Chamfer.ChamferStop call.
    /// </summary>
    public class ChamferStopRecorder
    {
        public ChamferStopRecorder(INominalEdge edge, IChamferStop stop)
        {
            Edge = edge;
            Stop = stop;
        }

        /// <summary>The edge the stop stands on.</summary>
        public INominalEdge Edge { get; private set; }

        /// <summary>The modeler's stop.</summary>
        public IChamferStop Stop { get; private set; }

        /// <summary>The edge, as a recorded selection that the script selects it by.</summary>
        public IScriptSelectionObject Selection
        {
            get { return OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation> { Edge }); }
        }

        /// <summary>The stop's edge parameter.</summary>
        public double Parameter
        {
            get { return Stop.Parameter; }
        }

        /// <summary>Whether the stop is on the left side of the edge.</summary>
        public bool IsLeft
        {
            get { return Stop.IsLeft; }
        }

        /// <summary>The offset of the chamfer's apex at the stop.</summary>
        public double ApexOffset
        {
            get { return Stop.ApexOffset; }
        }
    }
}
