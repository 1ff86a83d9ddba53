/*
 * Runs the mesh check command and reports its outcome. CheckMesh turns the command's per-mesh
 * messages into sorted MeshCheckResult objects. The public CheckMeshes then either posts a
 * no-errors status message or opens CheckMeshForm with the results.
 */
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio
{
	internal static class CheckMeshFormHelper
	{
		/// <summary>
		/// Same as the other overload, but discards the results.
		/// </summary>
		public static bool CheckMeshes(IEnumerable<IMesh> meshes, ModelerCheckLevel checkLevel, bool showWarnings)
		{
			IList<MeshCheckResult> results;
			return CheckMeshFormHelper.CheckMeshes(meshes, checkLevel, showWarnings, out results);
		}

		public static bool CheckMeshes(IEnumerable<IMesh> meshes, ModelerCheckLevel checkLevel, bool showWarnings, out IList<MeshCheckResult> results)
		{
			while (true)
			{
				var noErrors = CheckMeshFormHelper.CheckMesh(meshes, checkLevel, showWarnings, out results);
				if (noErrors)
				{
					Session.Current.StatusQueue.ReportStatus(Resources.CheckMeshNoErrorsMessage, StatusMessageType.Information);
					return noErrors;
				}
				// A failed command also returns false but with an empty list, so no form opens and
				// no status is posted.
				if (results.Count > 0)
				{
					CheckMeshForm.Show(results, showWarnings);
				}
				return noErrors;
			}
		}

		private static bool CheckMesh(IEnumerable<IMesh> meshes, ModelerCheckLevel checkLevel, bool showWarnings, out IList<MeshCheckResult> results)
		{
			while (true)
			{
				List<MeshCheckResult> checkResults = new List<MeshCheckResult>();
				IDictionary<IMesh, IList<CheckMessage>> messages = new Dictionary<IMesh, IList<CheckMessage>>();
				if (!OblaLio.Commands.MeshCheckCommand.Execute(meshes, checkLevel, showWarnings, messages))
				{
					results = EmptyList<MeshCheckResult>.Default;
					return false;
				}
				// Stays true when the command reports no meshes at all, so an empty message
				// dictionary counts as no errors.
				var noErrors = true;
				using (IEnumerator<KeyValuePair<IMesh, IList<CheckMessage>>> enumerator = messages.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<IMesh, IList<CheckMessage>> entry = enumerator.Current;
						MeshCheckResult meshCheckResult = new MeshCheckResult(entry.Key, entry.Value);
						if (meshCheckResult.Details.Count > 0)
						{
							noErrors = false;
						}
						checkResults.Add(meshCheckResult);
					}
				}
				// The order follows MeshCheckResult's own comparison.
				checkResults.Sort();
				results = checkResults;
				return noErrors;
			}
		}
	}
}
