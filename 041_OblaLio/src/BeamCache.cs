using OblaLio;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Class for caching beams in to mitigate an expensive beam derivation method.
    /// </summary>
    public class BeamCache : IBeamCache
    {
        public BeamCache()
        {

        }

        /// <summary>
        /// The cache starts Off, so every method does nothing and reports false until the state is
        /// changed.
        /// </summary>
        private BeamCacheMode _state = BeamCacheMode.Disabled;

        /// <summary>
        /// The state of the cache (on, off, no entries).
        /// </summary>
        public BeamCacheMode State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Both maps must be kept in step: each key maps to one beam, and each beam maps back to
        /// its key string.
        /// </summary>
        private readonly Dictionary<string, IBeam> _monikerToBeam = new Dictionary<string, IBeam>();
        private readonly Dictionary<IBeam, string> _beamToMoniker = new Dictionary<IBeam, string>();

        /// <summary>
        /// Counts extra keys joined onto a single beam. It is kept up to date here but never read
        /// in this class.
        /// </summary>
        private int nmultiples = 0;

        /// <summary>
        /// Takes one key out of a beam's reverse string, dropping the reverse entry when no key
        /// is left.
        /// </summary>
        private void DetachMoniker(IBeam source, string id)
        {
            string moniker;
            if (!_beamToMoniker.TryGetValue(source, out moniker))
            {
                return;
            }
            var keys = new List<string>(moniker.Split(new string[] { "_+_" }, StringSplitOptions.None));
            keys.Remove(id);
            if (keys.Count == 0)
            {
                _beamToMoniker.Remove(source);
            }
            else
            {
                _beamToMoniker[source] = String.Join("_+_", keys.ToArray());
                this.nmultiples = this.nmultiples - 1;
            }
        }
        /// <summary>
        /// Adds a beam and id to the cache.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="beam"></param>
        /// <returns></returns>
        public bool Add(string id, object beam)
        {
            // Writes need ReadWrite mode; reads only need the mode not to be Off.
            if (_state != BeamCacheMode.ReadAndWrite)
            {
                return false;
            }

            if (beam == null || String.IsNullOrEmpty(id))
            {
                return false;
            }

            if (!(beam is IBeam))
            {
                return false;
            }

            var beam_iface = beam as IBeam;

            // No need to cache deleted objects
            if (beam_iface.IsDeleted)
            {
                return false;
            }

            IBeam oldSource = null;
            string oldMoniker = null;

            // Re-adding an existing key first takes that key out of the old beam's reverse entry,
            // keeping any other keys joined to it.
            if (_monikerToBeam.TryGetValue(id, out oldSource))
            {
                _monikerToBeam.Remove(id);

                if (_beamToMoniker.TryGetValue(oldSource, out oldMoniker))
                {
                    DetachMoniker(oldSource, id);

                    // The joined-key count is kept in step by DetachMoniker.
                }
            }

            // A beam cached under several keys keeps one reverse string, with the keys joined by
            // "_+_". For example, with keys "A" and "B" the reverse string becomes "A_+_B".
            if (_beamToMoniker.TryGetValue(beam_iface, out oldMoniker))
            {
                // The earlier key still maps forward to this beam; only the reverse string gains
                // the new key.
                _beamToMoniker[beam_iface] = oldMoniker + "_+_" + id;
                this.nmultiples = this.nmultiples + 1;
            }
            else
            {
                _beamToMoniker[beam_iface] = id;
            }

            // Written last, so the forward map always points at the beam whose reverse entry was
            // just set.
            _monikerToBeam[id] = beam_iface;

            return true;
        }

        /// <summary>
        /// Removes a beam from the cache given a string key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Remove(string id)
        {
            if (_state != BeamCacheMode.ReadAndWrite)
            {
                return false;
            }

            if (String.IsNullOrEmpty(id))
            {
                return false;
            }

            IBeam source;
            if (_monikerToBeam.TryGetValue(id, out source))
            {
                _monikerToBeam.Remove(id);
                string moniker;
                if (_beamToMoniker.TryGetValue(source, out moniker))
                {
                    // Only this key leaves the reverse entry; other keys joined to the beam stay.
                    DetachMoniker(source, id);


                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a beam from the cache given the beam reference
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public bool Remove(object beam)
        {
            if (_state != BeamCacheMode.ReadAndWrite)
            {
                return false;
            }

            if (beam == null)
            {
                return false;
            }

            if (!(beam is IBeam))
            {
                return false;
            }

            var beam_face = beam as IBeam;

            string moniker;
            if (_beamToMoniker.TryGetValue(beam_face, out moniker))
            {
                // For a beam with joined keys, each key in the joined string is removed from the
                // forward map.
                foreach (var key in moniker.Split(new string[] { "_+_" }, StringSplitOptions.None))
                {
                    _monikerToBeam.Remove(key);
                }
                _beamToMoniker.Remove(beam_face);
                if (moniker.Contains("_+_"))
                {
                    // We need to track these, so we know how many the total number of
                    var toks = moniker.Split(new char[] { '_', '+', '_' });
                    this.nmultiples = this.nmultiples - (toks.Length);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if the cache contains a beam as a dictionary value (not key)
        /// Should be used to check if beam is already keyed for any segment
        /// </summary>
        /// <param name="beam"></param>
        /// <returns></returns>
        public bool Contains(object beam)
        {
            if (_state == BeamCacheMode.Disabled)
            {
                return false;
            }

            if (beam == null)
            {
                return false;
            }

            // This test is against the concrete Beam type, unlike Add, which checks the IBeam
            // interface.
            if (!(beam is Beam))
            {
                return false;
            }

            var typedbeam_iface = beam as IBeam;

            return _beamToMoniker.ContainsKey(typedbeam_iface);
        }

        /// <summary>
        /// Gets a beam from the cache given the key.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="beam"></param>
        /// <returns></returns>
        public bool GetBeam(string id, out object beam)
        {
            beam = null;
            if (_state == BeamCacheMode.Disabled)
            {
                return false;
            }

            if (String.IsNullOrEmpty(id))
            {
                return false;
            }

            IBeam source;
            if (_monikerToBeam.TryGetValue(id, out source))
            {
                beam = source;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the key corresponding to a beam in the cache
        /// </summary>
        /// <param name="beam"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetId(object beam, out string id)
        {
            id = null;
            if (_state == BeamCacheMode.Disabled)
            {
                return false;
            }

            if (beam == null)
            {
                return false;
            }

            if (!(beam is Beam))
            {
                return false;
            }

            var typedbeam_iface = beam as IBeam;

            // For a beam with several keys, the returned id is the joined "_+_" string, not a
            // single key.
            if (_beamToMoniker.TryGetValue(typedbeam_iface, out id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the cache - returns true if the cache was not disabled.
        /// </summary>
        /// <returns></returns>
        public bool Clear()
        {
            if (_state != BeamCacheMode.ReadAndWrite)
            {
                return false;
            }
            _monikerToBeam.Clear();
            _beamToMoniker.Clear();
            this.nmultiples = 0;

            return true;
        }
    }
}
