using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
	/// <summary>
	/// This class is facade for API and modeler to call to split a body
	/// </summary>
	public static class SplitTargetBody
	{
		public static bool Split(ISolidBody targetBody, ICollection<ISolidBody> toolBodies, ICollection<IPlane> toolPlanes, ITracker tracker)
		{
			bool bDone;
			// Closed targets take the boolean path and open targets take the sheet path, where
			// extending is turned off.
			if (((IBodyWithFacesInternal)targetBody).IsClosedBody)
			{
				bDone = SplitClosedTarget.Split(targetBody, toolBodies, toolPlanes, tracker);
			}
			else
			{
				bDone = SplitOpenTarget.Split(targetBody, toolBodies, toolPlanes, false, tracker);
			}
			return bDone;
		}
	}
}
