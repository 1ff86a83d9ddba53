using System;

namespace OblaLio
{
	/// <summary>
	/// Puts the autosave beam cache back to its previous mode on dispose; does nothing if no mode
	/// was recorded.
	/// </summary>
	public class BeamCacheModeGuard : IDisposable
	{
    private BeamCacheMode? _prevState;

		/// <summary>
		/// Puts the autosave beam cache into the given mode and records the mode it had; with no
		/// beam cache nothing is recorded.
		/// </summary>
		public BeamCacheModeGuard(BeamCacheMode state)
		{
		  IBeamCache beamCache = Autosave.Instance.BeamCache;
		  if (beamCache == null)
		    return;
		  _prevState = beamCache.State;
		  beamCache.State = state;
		}

		#region IDisposable Members

		public void Dispose()
		{
		  if (!_prevState.HasValue)
		    return;
		  Autosave.Instance.BeamCache.State = _prevState.Value;
		}

		#endregion
	}
}
