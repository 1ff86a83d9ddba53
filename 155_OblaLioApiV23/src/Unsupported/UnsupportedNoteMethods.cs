/*
 * Gives static access to note selection boxes and to the application's annotation-plane visibility
 * flag, and each call forwards to one UnsupportedNoteMethodsStatic created on first use. That
 * class runs every operation on the main thread, reading with Read access and writing with
 * PermittedWrite. Each note operation first turns the API note into its internal note and then
 * into its master through Occurrence.GetMaster. As a result, reading or setting a box on an
 * occurrence acts on the master rather than on the occurrence. The override box is nullable: a
 * missing override comes back as null, and setting null stores no override.
 */
using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
  public class NoteMethods
  {
    static private UnsupportedNoteMethodsStatic factory;
    static private UnsupportedNoteMethodsStatic Static
    {
      get
      {
        if (factory == null)
          factory = SingleCall.Create<UnsupportedNoteMethodsStatic>();
        return factory;
      }
    }

    /// <summary>
    /// Both the getter and the setter go straight to the shared static instance.
    /// </summary>
    public static bool HideAnnotationPlane
    {
      get { return Static.HideAnnotationPlane; }
      set { Static.HideAnnotationPlane = value; }
    }

    public static OblaLio.Api.V23.Geometry.BoxUV GetSelectionBox(OblaLio.Api.V23.INote note)
    {
      return Static.GetSelectionBox(note);
    }

    public static System.Nullable<OblaLio.Api.V23.Geometry.BoxUV> GetOverrideSelectionBox(OblaLio.Api.V23.INote note)
    {
      return Static.GetOverrideSelectionBox(note);
    }

    public static void SetOverrideSelectionBox(OblaLio.Api.V23.INote note, System.Nullable<OblaLio.Api.V23.Geometry.BoxUV> box)
    {
      Static.SetOverrideSelectionBox(note, box);
    }
  }

  internal class UnsupportedNoteMethodsStatic : RemoteStatic
  {
    #region ApplicationContext
    public bool HideAnnotationPlane
    {
      get
      {
        return RemoteObject.Result<bool>(
          RemoteObject.Access.Read, RemoteObject.UseThread.Main,
          delegate()
          {
            return OblaLio.UserInterface.Session.ApplicationContext.HideAnnotationPlane;
          });
      }
      set
      {
        RemoteObject.Execute(
          RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
          delegate()
          {
            OblaLio.UserInterface.Session.ApplicationContext.HideAnnotationPlane = value;
          });
      }
    }
    #endregion

    #region Note
    public OblaLio.Api.V23.Geometry.BoxUV GetSelectionBox(OblaLio.Api.V23.INote note)
    {
      return RemoteObject.Result<OblaLio.Api.V23.Geometry.BoxUV>(
        RemoteObject.Access.Read, RemoteObject.UseThread.Main,
        delegate()
        {
          // Returns the plane box that AnnotationHelper computes for the master note, which is
          // separate from the stored OverridePlaneBox.
          return OblaLio.Api.V23.Geometry.BoxUV.Wrap(OblaLio.Annotations.AnnotationHelper.GetPlaneBox(Occurrence.GetMaster<OblaLio.Annotations.INote>(NoteGeneral.Unwrap("note", note))));
        });
    }

    public System.Nullable<OblaLio.Api.V23.Geometry.BoxUV> GetOverrideSelectionBox(OblaLio.Api.V23.INote note)
    {
      return RemoteObject.Result<System.Nullable<OblaLio.Api.V23.Geometry.BoxUV>>(
        RemoteObject.Access.Read, RemoteObject.UseThread.Main,
        delegate()
        {
          OblaLio.Geometry.BoxUV? val = Occurrence.GetMaster<OblaLio.Annotations.INote>(NoteGeneral.Unwrap("note", note)).Definition.OverridePlaneBox;
          // Wrap needs a real value, so HasValue is checked first and a missing override passes
          // through as null.
          return val.HasValue ? new System.Nullable<OblaLio.Api.V23.Geometry.BoxUV>(OblaLio.Api.V23.Geometry.BoxUV.Wrap(val.Value)) : null;
        });
    }

    public void SetOverrideSelectionBox(OblaLio.Api.V23.INote note, System.Nullable<OblaLio.Api.V23.Geometry.BoxUV> box)
    {
      RemoteObject.Execute(
        RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
        delegate()
        {
          // The master is resolved inside the delegate, so unwrapping and lookup run on the main
          // thread under write permission.
          OblaLio.Annotations.INote target = Occurrence.GetMaster<OblaLio.Annotations.INote>(NoteGeneral.Unwrap("note", note));
          // The cast to BoxUV? gives both branches of the conditional one nullable type; a value
          // is unwrapped under the argument name "box".
          OblaLio.Geometry.BoxUV? val = box.HasValue ? OblaLio.Api.V23.Geometry.BoxUV.Unwrap("box", box.Value) : (OblaLio.Geometry.BoxUV?)null;
          target.Definition.OverridePlaneBox = val;
        });
    }
    #endregion

  }
}
