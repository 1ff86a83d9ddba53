namespace OblaLio.Api.V13
{
	/// <summary>
	/// Base for static API facades that must stay alive for the whole session.
	/// </summary>
	internal class RemoteStatic : RemoteObject
	{
		protected RemoteStatic()
		{
		}

		/// <summary>
		/// Returning null gives a remoting lease that never expires.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
