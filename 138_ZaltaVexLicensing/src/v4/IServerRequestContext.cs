using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>What a licence server hands a limit it works on for a request (the server's clock).</summary>
	internal interface IServerRequestContext
	{
		/// <summary>The server's current date and time (UTC).</summary>
		DateTime CurrentDateAndTime { get; }
	}
}
