/*
 * Backs the unsupported note operations: the application-wide HideAnnotationPlane flag, plus a
 * note's computed and override selection boxes on its annotation plane. Every member runs on the
 * main thread, reading in Read blocks and writing in PermittedWrite blocks. Each note argument is
 * unwrapped and resolved to its master note, so passing an occurrence reads or writes the master's
 * data.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio;
using AnnotationHelper = OblaLio.Annotations.AnnotationHelper;

namespace OblaLio.Api.V19.Unsupported
{
	internal class UnsupportedNoteMethodsStatic : RemoteStatic
	{
		public bool HideAnnotationPlane
		{
			get
			{
				return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
				{
					return UserInterface.Session.ApplicationContext.HideAnnotationPlane;
				});
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate
				{
					UserInterface.Session.ApplicationContext.HideAnnotationPlane = value;
				});
			}
		}
		public BoxUV GetSelectionBox(INote note)
		{
			return RemoteObject.Result<BoxUV>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
			{
				return Geometry.BoxUV.Wrap(AnnotationHelper.GetPlaneBox(Occurrence.GetMaster<Annotations.INote>(NoteGeneral.Unwrap("note", note))));
			});
		}
		public BoxUV? GetOverrideSelectionBox(INote note)
		{
			return RemoteObject.Result<BoxUV?>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
			{
				global::OblaLio.Geometry.BoxUV? overridePlaneBox = Occurrence.GetMaster<Annotations.INote>(NoteGeneral.Unwrap("note", note)).Definition.OverridePlaneBox;
				// A missing override stays null in both directions: here a box without a value
				// returns default, which is null, and the setter below clears the override when
				// box is null.
				BoxUV? nullable = (overridePlaneBox.HasValue ? new BoxUV?(Geometry.BoxUV.Wrap(overridePlaneBox.GetValueOrDefault())) : default);
				return nullable;
			});
		}
		public void SetOverrideSelectionBox(INote note, BoxUV? box)
		{
			RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate
			{
				Occurrence.GetMaster<Annotations.INote>(NoteGeneral.Unwrap("note", note)).Definition.OverridePlaneBox = box == null ? null : new global::OblaLio.Geometry.BoxUV?(Geometry.BoxUV.Unwrap("box", box.Value));
			});
		}
	}
}
