using OblaLio.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a block material, which can be assigned by multiple <see cref="IBlockVolume"/> to make assemblies.
    /// </summary>
    public class BlockMaterial : DocObject, IBlockMaterial
    {
        /// <summary>
        /// Wraps a master block material; occurrences are handled by BlockMaterialGeneral.
        /// </summary>
        internal BlockMaterial(OblaLio.IBlockMaterial subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered for the master interface type, alongside the occurrence factory registered
        /// for IBlockMaterialOcc.
        /// </summary>
        [Extension(typeof(OblaLio.IBlockMaterial))]
        [SuppressMessage("Microsoft.Performance", "CA1811")]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) => new BlockMaterial((OblaLio.IBlockMaterial)subject);
        }

        /// <summary>
        /// Unwrapped on each access under the name "this", so any failure is reported against this
        /// object.
        /// </summary>
        private OblaLio.IBlockMaterial Subject => Unwrap("this", this);

        /// <summary>
        /// Casts the base result, so a wrapper whose subject is not a block material throws here.
        /// </summary>
        internal new static OblaLio.IBlockMaterial Unwrap(string argName, BlockMaterial wrapper)
        {
            return (OblaLio.IBlockMaterial)DocObject.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Gets a value that represents this instance.
        /// </summary>
        public Moniker<BlockMaterial> Moniker => OblaLio.Api.V23.Moniker<BlockMaterial>.GetMoniker(this.Subject);

        /// <summary>
        /// Explicit implementation returning the interface-typed moniker, while the public Moniker
        /// keeps the concrete type.
        /// </summary>
        Moniker<IBlockMaterial> IBlockMaterial.Moniker => OblaLio.Api.V23.Moniker<IBlockMaterial>.GetMoniker(this.Subject);

        /// <summary>
        /// A master is its own master, which lets code holding the interface reach the master
        /// without knowing whether it holds an occurrence.
        /// </summary>
        BlockMaterial IBlockMaterial.Master => this;

        /// <summary>
        /// A master has no original; only occurrences do, so code holding the interface must expect
        /// null here.
        /// </summary>
        IBlockMaterial IBlockMaterial.Original => null;

        /// <summary>
        /// Gets the occurrence of <c>this</c> within the given <paramref name="instancePath"/>.
        /// <para>
        /// Returns null if there is no occurrence of <c>this</c> within the given <paramref name="instancePath"/>.
        /// </para>
        /// </summary>
        /// <param name="instancePath">The instance path.</param>
        /// <returns>The occurrence of <c>this</c> within the given <paramref name="instancePath"/>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="instancePath"/> is null.</exception>
        public new IBlockMaterial GetOccurrence(IList<Instance> instancePath)
        {
            // Null from the base passes through the cast unchanged when there is no occurrence.
            return (IBlockMaterial)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets the occurrence of <c>this</c> within the given <paramref name="instance"/>.
        /// <para>
        /// Equivalent to <c>this.GetOccurrence(new[] { instance })</c>.
        /// </para>
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The occurrence of <c>this</c> within the given <paramref name="instance"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="instance"/> is null.</exception>
        public new IBlockMaterial GetOccurrence(Instance instance)
        {
            return (IBlockMaterial)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets the occurrence of <c>this</c> that shares the same owning instance path as <paramref name="companionOcc"/>.
        /// </summary>
        /// <param name="companionOcc">The companion occ.</param>
        /// <returns>
        /// The occurrence of <c>this</c> that shares the same owning instance path as <paramref name="companionOcc"/>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="companionOcc"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="companionOcc"/> is not an occurrence.</exception>
        public new IBlockMaterial GetOccurrence(IDocObject companionOcc)
        {
            return (IBlockMaterial)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Gets the parent of this <see cref="IBlockMaterial"/>.
        /// </summary>
        public new Blocking Parent => (Blocking)base.Parent;

        /// <summary>
        /// Exposes the concrete Blocking parent through the interface's IBlocking type.
        /// </summary>
        IBlocking IBlockMaterial.Parent => this.Parent;

        /// <summary>
        /// Gets the <see cref="IBlockVolume"/>s in this <see cref="IBlockMaterial"/>
        /// </summary>
        /// <value>The block volumes.</value>
        public ICollection<IBlockVolume> BlockVolumes => RemoteObject.Result<ICollection<IBlockVolume>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockVolumeGeneral.Wrap(this.Subject.BlockVolumes));

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // Reads the tree name with read access from any thread.
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.TreeName);
            // Writing needs write access; occurrences rename through Master, so this is the single
            // place names change.
            set => RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Subject.TreeName = value);
        }
    }
}
