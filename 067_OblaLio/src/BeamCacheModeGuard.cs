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
