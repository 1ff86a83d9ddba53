using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Identifies a topological entity within a modeler, also when several modelers are mixed.
    /// The TTopology generic argument is a modeler library type that represents any topological entity.
    /// </summary>
    /// <seealso cref="OblaLio.Modeler.ITopology" />
    public struct Key<TTopology> : IEquatable<Key<TTopology>> where TTopology : class, ITopology
    {
        /// <summary>
        /// A value of 0 makes Resolve return null without asking the modeler for a topology.
        /// </summary>
        private int value;
        private ModelerImplementation modeler;

        /// <summary>
        /// Initializes a new instance of the <see cref="Key{TTopology}"/> struct.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="modeler">The modeler.</param>
        public Key(int value, ModelerImplementation modeler)
        {
            this.value = value;
            this.modeler = modeler;
        }

        /// <summary>Gets the unique integer identifier within the modeler used for this key.</summary>
        /// <value>The actual value returned maybe subject to change between releases.</value>
        public int Value => this.value;

        /// <summary>Gets the modeler associated with this key.</summary>
        /// <value>The modeler implementation.</value>
        public ModelerImplementation Modeler => this.modeler;

        /// <summary>
        /// Resolves the key to the current topology. May return <see langword="null" /> if the <see cref="T:Key`1" /> is not
        /// for the same topology type <em>TTipology</em>.
        /// </summary>
        /// <param name="modeler">The modeler.</param>
        /// <returns>TTipology.</returns>
        /// <exception cref="MixedModelerException"></exception>
        public TTopology Resolve(IModeler modeler)
        {
            IModelerBase baseModeler = null;

            if (modeler is MixedModeler mixedModeler)
            {
                // The primary modeler is tested first. A key whose modeler matches the primary
                // type resolves there, even when that type is also Lightweight, Subdiv or Hybrid.
                if (this.modeler == mixedModeler.PrimaryModeler.Type)
                {
                    baseModeler = mixedModeler.PrimaryModeler;
                }
                else if (this.modeler == ModelerImplementation.Lightweight)
                {
                    baseModeler = mixedModeler.LightweightModeler;
                }
                else if (this.modeler == ModelerImplementation.SubD)
                {
                    baseModeler = mixedModeler.SubDivModeler;
                }
                else if (this.modeler == ModelerImplementation.Hybrid)
                {
                    baseModeler = mixedModeler.HybridModeler;
                }
            }
            else if (this.modeler == modeler.Type)
            {
                baseModeler = modeler;
            }

            // This throws before the zero-value check, so even a zero key fails against a modeler
            // that cannot serve it.
            if (baseModeler == null)
            {
                throw new MixedModelerException();
            }

            return this.value == 0 ? null : baseModeler.GetTopology<TTopology>(this.value, this.modeler);
        }

        /// <summary>
        /// Implements the == operator.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(Key<TTopology> first, Key<TTopology> second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Implements the != operator.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(Key<TTopology> first, Key<TTopology> second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// The same key as a key of any topology, as <see cref="ITopology.Key"/> gives it.
        /// </summary>
        public static implicit operator Key<ITopology>(Key<TTopology> key)
        {
            return new Key<ITopology>(key.value, key.modeler);
        }

        /// <summary>
        /// Implements compare method for keys.
        /// </summary>
        /// <param name="other">The other key.</param>
        /// <returns><see langword="true" /> if both keys are for the same modeler type and topology value/index; otherwise <see langword="false" />.</returns>
        public bool Equals(Key<TTopology> other)
        {
            // The same value under two different modeler implementations gives two different keys.
            return other.value == this.value && other.modeler == this.modeler;
        }

        /// <summary>
        /// Overrides the default <see cref="M:System.Object.ToString" /> to return a debug output string.
        /// </summary>
        /// <returns>Type name and value.</returns>
        public override string ToString()
        {
            // Only the value is printed, so keys from different modelers can look identical in
            // this output.
            return string.Format("{0} {1}", this.GetType().Name, this.value);
        }

        /// <summary>Performs value comparison of keys.</summary>
        /// <param name="obj">The other object to compare against.</param>
        /// <returns><see langword="true" /> if the specified object is equal to the current key;
        /// otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            // A boxed key of another TTopology argument is a different type and compares unequal.
            bool result = obj is Key<TTopology>;
            if (result)
            {
                result = this.Equals((Key<TTopology>)obj);
            }

            return result;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Only the value is hashed. Keys that differ only by modeler share a hash code, and
            // Equals still tells them apart.
            return this.value.GetHashCode();
        }
    }
}
