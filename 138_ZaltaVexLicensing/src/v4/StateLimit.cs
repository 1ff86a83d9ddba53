using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A limit whose child limits apply only while the limit that holds it is in one of its validation States.
	/// </summary>
	[Serializable]
	internal class StateLimit : Limit
	{
		private readonly StringCollection _states = new StringCollection();

		public StringCollection States
		{
			get { return _states; }
		}

		public override string Name
		{
			get { return "State"; }
		}

		public override string Description
		{
			get { return SR.GetString("M_StateLimitDescription"); }
		}

		protected internal override void MakeReadOnly()
		{
			base.MakeReadOnly();
			_states.MakeReadOnly();
		}
	}
}
