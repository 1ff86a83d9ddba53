using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;

namespace OblaLio.Api.V23.Analysis
{
    /// <summary>
    /// Wrapper for an occurrence of an edge size control. Settings are read from and written to the
    /// master, while edges come from the occurrence.
    /// </summary>
    internal class EdgeSizeControlGeneral : DocObjectGeneral, IEdgeSizeControl
    {
        internal EdgeSizeControlGeneral(IAnalysisMeshEdgeControlOcc subject)
            : base(subject)
        {
        }

        IAnalysisMeshEdgeControlOcc Subject
        {
            get
            {
                return (IAnalysisMeshEdgeControlOcc)Unwrap("this", this);
            }
        }

        internal static new IAnalysisMeshEdgeControl Unwrap(string argName, IEdgeSizeControl wrapper)
        {
            return (IAnalysisMeshEdgeControl)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        public Moniker<IEdgeSizeControl> Moniker
        {
            get
            {
                return Moniker<IEdgeSizeControl>.GetMoniker(Subject);
            }
        }

        public new IEdgeSizeControl Original
        {
            get
            {
                return (IEdgeSizeControl)base.Original;
            }
        }

        /// <summary>
        /// All occurrences share this master EdgeSizeControl. The settings below read and write it,
        /// so a change made through one occurrence shows in every other.
        /// </summary>
        public new EdgeSizeControl Master
        {
            get
            {
                return (EdgeSizeControl)base.Master;
            }
        }

        public new IEdgeSizeControl GetOccurrence(IList<Instance> instancePath)
        {
            return (IEdgeSizeControl)base.GetOccurrence(instancePath);
        }

        public new IEdgeSizeControl GetOccurrence(Instance instance)
        {
            return (IEdgeSizeControl)base.GetOccurrence(instance);
        }

        public new IEdgeSizeControl GetOccurrence(IDocObject companionOcc)
        {
            return (IEdgeSizeControl)base.GetOccurrence(companionOcc);
        }

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
        }

        public double? ElementSize
        {
            get
            {
                return Master.ElementSize;
            }
            set
            {
                Master.ElementSize = value;
            }
        }

        public int? ElementCount
        {
            get
            {
                return Master.ElementCount;
            }
            set
            {
                Master.ElementCount = value;
            }
        }

        public double? BiasFactor
        {
            get
            {
                return Master.BiasFactor;
            }
            set
            {
                Master.BiasFactor = value;
            }
        }

        public double? BiasGrowthRate
        {
            get
            {
                return Master.BiasGrowthRate;
            }
            set
            {
                Master.BiasGrowthRate = value;
            }
        }

        public BiasType BiasType
        {
            get
            {
                return Master.BiasType;
            }
            set
            {
                Master.BiasType = value;
            }
        }

        public BiasOption BiasOption
        {
            get
            {
                return Master.BiasOption;
            }
            set
            {
                Master.BiasOption = value;
            }
        }

        /// <summary>
        /// Unlike the settings, edges are read from this occurrence's own subject, so they come
        /// back in the occurrence's context.
        /// </summary>
        public ICollection<IDesignEdge> Edges
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Edges is reached through the IAnalysisMeshEdgeControl view of the
                        // occurrence subject.
                        return DesignEdgeGeneral.Wrap(((IAnalysisMeshEdgeControl)Subject).Edges);
                    });
            }
        }

        /// <summary>
        /// The Extension attribute ties this creator to IAnalysisMeshEdgeControlOcc subjects. The
        /// cast below relies on the subject having that type.
        /// </summary>
        [Extension(typeof(IAnalysisMeshEdgeControlOcc))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new EdgeSizeControlGeneral((IAnalysisMeshEdgeControlOcc)subject);
            }
        }
    }
}
