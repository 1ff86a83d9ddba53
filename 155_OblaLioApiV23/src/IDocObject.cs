using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using OblaLio.Api.V23.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// Base of every document object: its place in the tree, its master and occurrence links, and
    /// its lifetime lease.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Public)]
    public interface IDocObject : IKeepAliveObject, IHasDocument, IDeletable {
        IDocObject Parent { get; }
        DocObject Root { get; }
        /// <summary>
        /// Walks up through Parent and returns the nearest ancestor of the requested type.
        /// </summary>
        TDocObject GetAncestor<TDocObject>() where TDocObject : class, IDocObject;
        /// <summary>
        /// Returns direct children only; GetDescendants searches the whole subtree below this
        /// object.
        /// </summary>
        ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject;
        ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject;

        [ScriptIntellisenseUsage(UsageFilter.Internal)]
        Moniker<IDocObject> Moniker { get; }


        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        [ScriptIntellisenseUsage(UsageFilter.Developer)]
        IDocObject Original { get; }

        /// <summary>
        /// The master is the single definition that every occurrence of this object refers to.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Developer)]
        DocObject Master { get; }

        /// <summary>
        /// Maps geometry of this occurrence into the coordinate space of its master.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Developer)]
        Matrix TransformToMaster { get; }

        /// <summary>
        /// The chain of instances that leads from this occurrence down to its master.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Developer)]
        IList<Instance> PathToMaster { get; }

        [ScriptIntellisenseUsage(UsageFilter.Developer)]
        Instance Instance { get; }

        /// <summary>
        /// Finds the occurrence of this object reached through the given instance path.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Internal)]
        IDocObject GetOccurrence(IList<Instance> instancePath);

        [ScriptIntellisenseUsage(UsageFilter.Internal)]
        IDocObject GetOccurrence(Instance instance);

        /// <summary>
        /// Finds the occurrence of this object that sits in the same context as the given
        /// occurrence.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Internal)]
        IDocObject GetOccurrence(IDocObject companionOcc);
    }

    /// <summary>
    /// A wrapper that forwards calls to an evaluated subject; RawSubject and Subject are kept as
    /// separate properties.
    /// </summary>
    internal interface IDocObjectWrapper : IDocObject {
        IEvaluation RawSubject { get; }
        IEvaluation Subject { get; }
        /// <summary>
        /// Non-generic lookup of children by runtime type, returned as an array.
        /// </summary>
        IDocObject[] GetChildren(Type childType);
    }
}
