namespace OblaLio.Api.V23
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using OblaLio.Collections;

    /// <summary>
    /// Wraps an occurrence of a block material; name reads and writes go through the master wrapper
    /// rather than the occurrence.
    /// </summary>
    internal class BlockMaterialGeneral : DocObjectGeneral, IBlockMaterial
    {
        internal BlockMaterialGeneral(OblaLio.IBlockMaterialOcc subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registered as the wrapper factory for occurrence subjects, so wrapping an occurrence
        /// yields this type rather than BlockMaterial.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811")]
        [Extension(typeof(OblaLio.IBlockMaterialOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) => new BlockMaterialGeneral((IBlockMaterialOcc)subject);
        }

        /// <summary>
        /// Goes through Unwrap with the name "this" so that any failure is reported against this
        /// object, and the result is cast to the occurrence type.
        /// </summary>
        private OblaLio.IBlockMaterialOcc Subject => (OblaLio.IBlockMaterialOcc)Unwrap("this", (IBlockMaterial)this);

        internal new static IBlockMaterial Wrap(OblaLio.IBlockMaterial subject)
        {
            return (IBlockMaterial)DocObjectGeneral.Wrap(subject);
        }

        /// <summary>
        /// Converts each element through the single-object Wrap; the result is an array, so its
        /// order follows the input enumeration.
        /// </summary>
        internal new static ICollection<IBlockMaterial> Wrap(ICollection<OblaLio.IBlockMaterial> subjects)
        {
            return subjects.ToArray(BlockMaterialGeneral.Wrap);
        }

        /// <summary>
        /// Casts the base result, so a wrapper whose subject is not a block material throws an
        /// invalid cast here.
        /// </summary>
        internal new static OblaLio.IBlockMaterial Unwrap(string argName, IBlockMaterial wrapper)
        {
            return (OblaLio.IBlockMaterial)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Gets a value that represents this instance.
        /// </summary>
        public Moniker<IBlockMaterial> Moniker => OblaLio.Api.V23.Moniker<IBlockMaterial>.GetMoniker(this.Subject);

        /// <summary>
        /// Gets the original instance that corresponds to this occurrence.
        /// </summary>
        public new IBlockMaterial Original => (IBlockMaterial)base.Original;

        /// <summary>
        /// Gets the master instance that corresponds to this occurrence.
        /// </summary>
        public new BlockMaterial Master => (BlockMaterial)base.Master;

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
            // The base returns null when there is no occurrence, and the cast keeps that null.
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
        public new IBlocking Parent => (IBlocking)base.Parent;

        /// <summary>
        /// Gets the <see cref="IBlockVolume"/>s in this <see cref="IBlockMaterial"/>
        /// </summary>
        /// <value>The block volumes.</value>
        public ICollection<IBlockVolume> BlockVolumes => RemoteObject.Result<ICollection<IBlockVolume>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BlockVolumeGeneral.Wrap(((OblaLio.IBlockMaterial)this.Subject).BlockVolumes));

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get => Master.Name; set => Master.Name = value; }
    }
}
