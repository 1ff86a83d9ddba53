using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Brings the sketches of datums read from an older file into the constraint solver: every
    /// sketch curve of the datums' sketches gets its solver proxy (made when missing), and every
    /// solver proxy read with the file (dimensions, constraints) is added to the solver, so the
    /// sketches can be edited with constraints as sketches made now are. allowUndo false adds the
    /// read proxies without undo steps (the upgrade is part of the read, not a step of its own).
    /// </summary>
    public sealed class DCMUpgradeLegacyFilesCommand : ICommand, ICommandBase
    {
        private readonly ICollection<IDatum> datums;
        private readonly bool allowUndo;
        private bool aborted;

        public DCMUpgradeLegacyFilesCommand(IEnumerable<IDatum> datums, bool allowUndo)
        {
            Argument.IsNotNull("datums", datums);
            this.datums = datums.ToList();
            this.allowUndo = allowUndo;
        }

        /// <summary>Whether the proxies added to the solver can be undone.</summary>
        public bool AllowUndo
        {
            get { return allowUndo; }
        }

        public string Name
        {
            get { return "Upgrade Sketches"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Abort()
        {
            aborted = true;
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IDatum datum in datums)
            {
                if (datum == null || datum.IsDeleted)
                    continue;

                // Geometry first: the dimensions and constraints read with the file refer to it.
                foreach (IDCMSketchCurveContainer container in datum.GetChildren<IDCMSketchCurveContainer>().ToList())
                {
                    foreach (ISketchCurve curve in container.SketchCurves.ToList())
                        DCMSketchCurveProxyHelper.InitializeDCMGeometry(datum, curve);
                }

                foreach (IGenericSCProxy proxy in datum.GetChildren<IGenericSCProxy>().ToList())
                {
                    if (proxy.DCMHelper != null && proxy.DCMHelper.IsEnabled)
                        continue;
                    var definition = Occurrence.GetMaster(proxy).Definition as IGenericDCMProxyDef;
                    if (definition != null)
                        definition.AddToSolver(!allowUndo);
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
