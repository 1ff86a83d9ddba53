/*
 * Turns command results into flat sequences of objects for highlighting. Each result overload
 * returns an empty list unless the command succeeded and its created collection is non-null.
 * Otherwise it unwraps each created item with RemoveWrapper and passes it back into AddUI as a
 * dynamic value, so the overload is chosen at run time from the unwrapped object's type. The
 * dynamic overload ends that chain by returning a list or collection.
 */
using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.Scripting.Internal
{
	public partial class FlyoutData : IFlyoutData
	{
		private IEnumerable<object> AddUI(VolumeExtractResult result)
		{
			List<object> pairs = new List<object>();

			if (result.Success && result.CreatedVolumes != null)
			{
				foreach (IDesignBody cv in result.CreatedVolumes)
				{
					// Holding the value as dynamic makes the next call bind at run time to the
					// AddUI overload that best fits the unwrapped object's actual type, not the
					// declared IDesignBody.
					dynamic removeWrapper = RemoveWrapper(cv);
					pairs.AddRange(AddUI(removeWrapper));
				}
			}
			return pairs;
		}

		private IEnumerable<object> AddUI(MidsurfaceResult result)
		{
			List<object> pairs = new List<object>();

			if (result.Success && result.CreatedMidsurfaces != null)
			{
				foreach (IDesignBody db in result.CreatedMidsurfaces)
				{
					dynamic removeWrapper = RemoveWrapper(db);
					pairs.AddRange(AddUI(removeWrapper));
				}
			}
			return pairs;
		}

		private IEnumerable<object> AddUI(ExtractBeamResult result)
		{
			List<object> pairs = new List<object>();

			if (result.Success && result.CreatedBeams != null)
			{
				foreach (IBeam cb in result.CreatedBeams)
				{
					dynamic removeWrapper = RemoveWrapper(cb);
					pairs.AddRange(AddUI(removeWrapper));
				}
			}
			return pairs;
		}

		private IEnumerable<object> AddUI(LoftResult result)
		{
			List<object> pairs = new List<object>();

			if (result.Success && result.CreatedBodies != null)
			{
				foreach (IDesignBody cb in result.CreatedBodies)
				{
					dynamic removeWrapper = RemoveWrapper(cb);
					pairs.AddRange(AddUI(removeWrapper));
				}
			}
			return pairs;
		}

		private IEnumerable<object> AddUI(EnclosureResult result)
		{
			List<object> pairs = new List<object>();

			if (result.Success && result.CreatedBodies != null)
			{
				foreach (IDesignBody cb in result.CreatedBodies)
				{
					dynamic removeWrapper = RemoveWrapper(cb);
					pairs.AddRange(AddUI(removeWrapper));
				}
			}
			return pairs;
		}

		private IEnumerable<object> AddUI(ReplaceFacesWithFaceResult result)
		{
			List<object> pairs = new List<object>();

			// The cast to object makes this a plain reference test, bypassing any == operator
			// defined on the face type; the unwrapped value is then added directly rather than
			// dispatched again.
			if (result.Success && (object)result.CreatedFaces != null)
			{
				pairs.Add(RemoveWrapper(result.CreatedFaces));
			}
			return pairs;
		}

		/// <summary>
		/// Transformation function for midsurface offset faces command
		/// </summary>
		private IEnumerable<object> AddUI(MidsurfaceOffsetFaces pair)
		{
			// As an iterator, neither face is unwrapped until the caller enumerates the result.
			yield return RemoveWrapper(pair.Face1);
			yield return RemoveWrapper(pair.Face2);
		}

        private IEnumerable<object> AddUI(dynamic ob)
        {
            // Strings are enumerable, so this test must come before the IEnumerable branch; a
            // string contributes no items.
            if (ob is string)
                return new List<object>();

            // Collections are returned as they are, without being flattened further.
            if (ob is System.Collections.IEnumerable)
                return (IEnumerable<object>)ob;

            List<object> res = new List<object>();
            res.Add(ob);
            return res;
        }
	}
}
