using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;

namespace OblaLio.Api.V19.Analysis
{
    /// <summary>Controls the element size of a design edge.</summary>
    public class EdgeSizeControl : DocObject, IEdgeSizeControl, IDocObject
    {
        /// <summary>
        /// Called by Creator below when a master subject is wrapped.
        /// </summary>
        internal EdgeSizeControl(IAnalysisMeshEdgeControl subject)
            : base(subject)
        {
        }

        IAnalysisMeshEdgeControl Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        internal static EdgeSizeControl Wrap(IAnalysisMeshEdgeControl subject)
        {
            // The cast expects DocObject.Wrap to return an EdgeSizeControl for a master subject.
            return (EdgeSizeControl)DocObject.Wrap(subject);
        }

        internal static ICollection<EdgeSizeControl> Wrap(ICollection<IAnalysisMeshEdgeControl> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                subjects,
                Wrap);
        }

        internal static IList<EdgeSizeControl> Wrap(IList<IAnalysisMeshEdgeControl> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                subjects,
                Wrap);
        }

        internal static IAnalysisMeshEdgeControl Unwrap(string argName, EdgeSizeControl wrapper)
        {
            return (IAnalysisMeshEdgeControl)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<IAnalysisMeshEdgeControl> Unwrap(string argName, ICollection<EdgeSizeControl> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                wrappers,
                wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IAnalysisMeshEdgeControl> Unwrap(string argName, IList<EdgeSizeControl> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                wrappers,
                wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>Moniker for this analysis mesh edge control.</summary>
        public Moniker<EdgeSizeControl> Moniker
        {
            get
            {
                return Moniker<EdgeSizeControl>.GetMoniker(Subject);
            }
        }

        /// <summary>
        /// Explicit implementation, so the typed Moniker&lt;EdgeSizeControl&gt; stays the public
        /// one. Both monikers come from the same subject.
        /// </summary>
        Moniker<IEdgeSizeControl> IEdgeSizeControl.Moniker
        {
            get
            {
                return Moniker<IEdgeSizeControl>.GetMoniker(Subject);
            }
        }

        EdgeSizeControl IEdgeSizeControl.Master
        {
            get
            {
                // A master is its own master. The occurrence wrapper forwards its settings here.
                return this;
            }
        }

        IEdgeSizeControl IEdgeSizeControl.Original
        {
            get
            {
                // Null marks this object as the master rather than an occurrence.
                return null;
            }
        }

        /// <summary>Gets the occurrence of this object that went through a specified set of instances.</summary>
        /// <param name="instancePath">A list of instances ordered from the top level downwards to the desired occurrence.</param>
        /// <returns>An occurrence of this object that went through the specified set of instances, or null if no
        /// such occurrence exists.</returns>
        public new IEdgeSizeControl GetOccurrence(IList<Instance> instancePath)
        {
            return (IEdgeSizeControl)base.GetOccurrence(instancePath);
        }

        /// <summary>Gets the occurrence of this object that went through a specified instance.</summary>
        /// <param name="instance">An instance.</param>
        /// <returns>An occurrence of this object that went through the specified instance, or null if no
        /// such occurrence exists.</returns>
        /// <remarks>If there are multiple occurrences of this object that used the same instance, one
        /// ot them is returned arbitrarily.</remarks>
        public new IEdgeSizeControl GetOccurrence(Instance instance)
        {
            return (IEdgeSizeControl)base.GetOccurrence(instance);
        }

        /// <summary>Gets the occurrence of this object that is equivalent to some occurrence of a specified object.</summary>
        /// <param name="companionOcc">A companion occurrence, that is, an occurrence of some other object.</param>
        /// <returns>An occurrence of this object that has the same full instance path as the specified companion
        /// occurrence, or null if no such occurrence exists.</returns>
        public new IEdgeSizeControl GetOccurrence(IDocObject companionOcc)
        {
            return (IEdgeSizeControl)base.GetOccurrence(companionOcc);
        }

        // STATICS
        static EdgeSizeControlStatic factory;

        static EdgeSizeControlStatic Static
        {
            get
            {
                // Created on first use and reused by later calls.
                return factory ?? (factory = SingleCall.Create<EdgeSizeControlStatic>());
            }
        }

        /// <summary>Creates an edge size control for the specified design edge.</summary>
        /// <param name="referenceEdge">The design edge to control.</param>
        /// <returns>The new edge size control.</returns>
        public static EdgeSizeControl Create(DesignEdge referenceEdge)
        {
            // EdgeSizeControlStatic.Create sets the initial values a new control starts with.
            return (EdgeSizeControl)Static.Create(referenceEdge);
        }

        /// <summary>Gets the parent part.</summary>
        public new Part Parent
        {
            get
            {
                return (Part)base.Parent;
            }
        }

        IPart IEdgeSizeControl.Parent
        {
            get
            {
                return this.Parent;
            }
        }

        /// <summary>This is the element size target for the reference edge.
        /// (Setting this parameter also sets SizeMode to Size)
        /// This property can be NULL, equivalent to Nothing in VB.NET.
        /// </summary>
        public double? ElementSize
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Subject.ElementSize;
                    });
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // An unchanged value causes no write and no change of SizeMode.
                        if (Subject.ElementSize.Equals(value)) return;
                        // null > 0 is false in C#, so null, zero or a negative size is stored
                        // without switching SizeMode. A value of 2.5 first switches SizeMode to
                        // Size and then stores 2.5.
                        if (value > 0) Subject.SizeMode = AnalysisEdgeControlSizeMode.ElementSize;
                        Subject.ElementSize = value;
                    });
            }
        }

        /// <summary>
        /// This is the target number of edge elements.
        /// (Setting this parameter also sets SizeMode to EdgeCount)
        /// This property can be NULL, equivalent to Nothing in VB.NET.
        /// </summary>
        public int? ElementCount
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // The mesh modeler stores the element count as EdgeDivision.
                        return Subject.EdgeDivision;
                    });
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        if (Subject.EdgeDivision.Equals(value)) return;
                        // Same rule as ElementSize: only a positive count such as 10 moves
                        // SizeMode to EdgeCount. Null or 0 leaves the mode as it was.
                        if (value > 0) Subject.SizeMode = AnalysisEdgeControlSizeMode.Division;
                        Subject.EdgeDivision = value;
                    });
            }
        }

        /// <summary>Gets or sets the Bias Factor.</summary>
        public double? BiasFactor
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Subject.BiasFactor;
                    });
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // No write happens when the value is unchanged. Null compares equal only
                        // to null.
                        if (Subject.BiasFactor.Equals(value)) return;
                        Subject.BiasFactor = value;
                    });
            }
        }

        /// <summary>Gets or sets the Bias Growth rate.</summary>
        public double? BiasGrowthRate
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Subject.BiasGrowthRate;
                    });
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Same no-write rule as BiasFactor.
                        if (Subject.BiasGrowthRate.Equals(value)) return;
                        Subject.BiasGrowthRate = value;
                    });
            }
        }

        /// <summary>Gets or sets the Bias type.</summary>
        public BiasType BiasType
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Unlisted mesh-modeler types read back as Right (see BiasTypeHelper).
                        return Subject.BiasType.ToExternal();
                    });
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // The comparison happens after conversion. A value that converts to the
                        // current type writes nothing, including an unlisted one that maps to
                        // Right.
                        if (Subject.BiasType.Equals(value.ToInternal())) return;
                        Subject.BiasType = value.ToInternal();
                    });
            }
        }

        /// <summary>Gets or sets the Bias option.</summary>
        public BiasOption BiasOption
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        return Subject.BiasOption.ToExternal();
                    });
            }
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // Unlisted BiasOption values convert to BiasFactor before the comparison.
                        if (Subject.BiasOption.Equals(value.ToInternal())) return;
                        Subject.BiasOption = value.ToInternal();
                    });
            }
        }

        /// <summary>
        /// Exposed only through IEdgeSizeControl. The class itself has no public Edges member.
        /// </summary>
        ICollection<IDesignEdge> IEdgeSizeControl.Edges
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    delegate
                    {
                        // The edges come back as IDesignEdge wrappers.
                        return DesignEdgeGeneral.Wrap(Subject.Edges);
                    });
            }
        }

        /// <summary>
        /// The Extension attribute ties this creator to master IAnalysisMeshEdgeControl subjects.
        /// Occurrence subjects get EdgeSizeControlGeneral instead.
        /// </summary>
        [Extension(typeof(IAnalysisMeshEdgeControl))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new EdgeSizeControl((IAnalysisMeshEdgeControl)subject);
            }
        }
    }
}
