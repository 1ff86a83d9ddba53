/*
 * Mirrors the planar evaluations of a part tree as plane references created through the model
 * manager engine and recorded in the connectivity manager's assembly plane dictionary.
 * ImportPlanes starts at the document's root part, and ProcessPartPlanes creates a reference for
 * each plane before descending into components. Later edits go through the update methods, which
 * find the existing reference by matching moniker and then rename, move, delete or create it.
 * Every name comes from the shared unique name generator, and deleting a plane hands its name
 * back.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.DSPartMgrTypes;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
	public class MelmedexPlaneData
	{
		private CyroTra _modelManager;

		public MelmedexPlaneData(ICyroTra modelManager)
		{
			// The cast yields null when the manager passed in is not an CyroTra, and
			// every method below then fails on first use.
			_modelManager = modelManager as CyroTra;
		}

		public void ImportPlanes(IMelmedexAssemblyReference rootAssemblyReference)
		{
			IPart rootPart = StaticUtilities.GetRootPartFromDocument(_modelManager.Document);
			ProcessPartPlanes(rootAssemblyReference, rootPart);
		}

		/// <summary>
		/// Every plane, however deep, is attached to the one root assembly reference passed in;
		/// components without a source occurrence are skipped, and occurrences of assembly type are
		/// not descended into.
		/// </summary>
		public void ProcessPartPlanes(IMelmedexAssemblyReference rootAssemblyReference, IPart part)
		{
			IEnumerable<IPlanarEvaluation> rootPartPlanes = part.GetChildren<IPlanarEvaluation>();

			foreach (IPlanarEvaluation plane in rootPartPlanes)
			{
				CreatePlane(rootAssemblyReference, plane);
			}

			foreach (IComponent comp in part.Components)
			{
				IPartOcc partOcc = comp.SourceOccurrence;
				if (partOcc == null)
				{
					continue;
				}
				if (partOcc.Type != PartType.Assembly)
				{
					ProcessPartPlanes(rootAssemblyReference, partOcc);
				}
			}
		}

		/// <summary>
		/// Nothing happens for filtered or suppressed planes; otherwise the frame origin and Z
		/// direction become the plane's position and normal, and the moniker's string form is
		/// passed alongside.
		/// </summary>
		public void CreatePlane(IMelmedexAssemblyReference rootAssemblyReference, IPlanarEvaluation plane)
		{
			if (IsFilteredPlane(plane))
			{
				return;
			}
			string planeName = StaticUtilities.GetEvaluationName(plane);
			// The unique name is reserved after the suppression check, so a suppressed plane
			// takes no name from the generator.
			if (SuppressAttributeHelper.IsSuppressed(plane))
			{
				return;
			}
			planeName = _modelManager.UniqueNameGenerator.GetUniqueName(planeName);
			IMelmedexPlaneReference newPlaneReference = _modelManager.ModelManagerEngine.CreatePlane(rootAssemblyReference, planeName, GetPlaneOriginVector(plane.Plane.Frame.Origin), GetPlaneNormalVector(plane.Plane.Frame.DirZ), plane.Moniker.ToString());
			// The moniker is set before the reference is stored so that GetExistingPlaneReference
			// can find this plane again by moniker.
			newPlaneReference.Moniker = plane.Moniker;
			_modelManager.ConnectivityManager.AssemblyPlaneReferencesDictionary.Add(rootAssemblyReference, newPlaneReference);
		}

		public void DeletePlane(IMelmedexAssemblyReference rootAssemblyReference, IPlanarEvaluation planeToDelete)
		{
			// When no reference matches the plane's moniker, nothing is released or removed.
			IMelmedexPlaneReference planeReferenceToDelete = GetExistingPlaneReference(planeToDelete);
			if (planeReferenceToDelete != null)
			{
				string oldName = planeReferenceToDelete.Name;
				_modelManager.UniqueNameGenerator.DeleteNameIfUnique(oldName);
				_modelManager.ModelManagerEngine.DeletePlane(rootAssemblyReference, planeReferenceToDelete);
				_modelManager.ConnectivityManager.AssemblyPlaneReferencesDictionary.Remove(rootAssemblyReference, planeReferenceToDelete);
			}
		}

		public void UpdatePlaneName(IPlanarEvaluation plane)
		{
			if (IsFilteredPlane(plane))
			{
				return;
			}
			string planeName = StaticUtilities.GetEvaluationName(plane);
			// A fresh unique name is drawn only when an unsuppressed plane has a reference to
			// rename.
			if (SuppressAttributeHelper.IsSuppressed(plane))
			{
				return;
			}
			IMelmedexPlaneReference planeReferenceToUpdateName = GetExistingPlaneReference(plane);
			if (planeReferenceToUpdateName != null)
			{
				// The old name is released first, so an unchanged name is not given a suffix.
				_modelManager.UniqueNameGenerator.DeleteNameIfUnique(planeReferenceToUpdateName.Name);
				planeName = _modelManager.UniqueNameGenerator.GetUniqueName(planeName);
				_modelManager.ModelManagerEngine.UpdatePlaneName(planeReferenceToUpdateName, planeName);
				planeReferenceToUpdateName.Name = planeName;
			}
		}

		/// <summary>
		/// There is no filter check here; a plane with no matching reference is passed over by the
		/// null test.
		/// </summary>
		public void UpdatePlaneTransform(IPlanarEvaluation plane)
		{
			if (SuppressAttributeHelper.IsSuppressed(plane))
			{
				return;
			}
			IMelmedexPlaneReference planeReferenceToUpdateTransform = GetExistingPlaneReference(plane);
			if (planeReferenceToUpdateTransform != null)
			{
				_modelManager.ModelManagerEngine.UpdatePlaneTransform(planeReferenceToUpdateTransform, GetPlaneOriginVector(plane.Plane.Frame.Origin), GetPlaneNormalVector(plane.Plane.Frame.DirZ));
			}
		}

		/// <summary>
		/// Only two of the four cases act: a suppressed plane with a reference is deleted, and an
		/// unsuppressed plane without one is created, both under RootAssembly rather than the
		/// assembly passed to ImportPlanes.
		/// </summary>
		public void UpdatePlaneSuppressionState(IPlanarEvaluation plane)
		{
			bool isSuppressed = SuppressAttributeHelper.IsSuppressed(plane);
			IMelmedexPlaneReference existingPlane = GetExistingPlaneReference(plane);
			if (existingPlane != null)
			{
				if (isSuppressed)
				{
					DeletePlane(_modelManager.RootAssembly, plane);
				}
			}
			else if (!isSuppressed)
			{
				CreatePlane(_modelManager.RootAssembly, plane);
			}
		}

		/// <summary>
		/// Each lookup scans every plane reference across all assemblies, and the first one whose
		/// moniker equals the plane's is returned.
		/// </summary>
		private IMelmedexPlaneReference GetExistingPlaneReference(IPlanarEvaluation plane)
		{
			ICollection<IMelmedexPlaneReference> planeReferences = _modelManager.ConnectivityManager.AssemblyPlaneReferencesDictionary.GetAllPlaneReferences();
			IMoniker moniker = plane.Moniker;
			foreach (IMelmedexPlaneReference reference in planeReferences)
			{
				if (reference.Moniker.Equals(moniker))
				{
					return reference;
				}
			}
			return null;
		}

		/// <summary>
		/// Components are copied in X, Y, Z order into a new three-element array, as is the
		/// direction below.
		/// </summary>
		private AnsPlaneVector GetPlaneOriginVector(Point3D origin)
		{
			return new AnsPlaneVector() { xyz = new double[] { origin.X, origin.Y, origin.Z } };
		}
		private AnsPlaneVector GetPlaneNormalVector(Direction dirZ)
		{
			return new AnsPlaneVector() { xyz = new double[] { dirZ.X, dirZ.Y, dirZ.Z } };
		}

		/// <summary>
		/// A plane is filtered only when it is also a datum whose type is not Unknown; a plane that
		/// is not a datum, or an Unknown datum, passes.
		/// </summary>
		private bool IsFilteredPlane(IPlanarEvaluation plane)
		{
			IDatum datum = plane as IDatum;
			if (datum == null)
			{
				return false;
			}
			if (datum.Type != DatumType.Unknown)
			{
				return true;
			}
			return false;
		}
	}
}
