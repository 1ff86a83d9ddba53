using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The limit that may reset the counts of the extendable limits of its licence (UseLimit.Reset lets only it
	/// or the limit itself do so). No reset limit is made here: a reset would renew a use or trial count, and
	/// those stay as they are, so the kind is abstract and a licence naming it is not read.
	/// </summary>
	[Serializable]
	internal abstract class ResetLimit : Limit
	{
	}
}
