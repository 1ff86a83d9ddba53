/*
 * Part of UnsupportedWindowMethodsStatic that manages subscriptions to two window events and
 * temporary display transforms on design bodies. Each event has Add_ and Remove_ methods that hand
 * a shim handler to a forwarder created on first use. Because these fields are static, each
 * forwarder is shared by every instance. SetTemporaryDesignBodyTransform sets a display override
 * transform on each given body, ResetTemporaryDesignBodyTransform puts each back to identity, and
 * both then refresh the scenes of InteractionWindow.ActiveWindow. Any exception in those two stops
 * the loop silently, so bodies handled before it keep their new transform and the refresh is
 * skipped. AddLayoutCurvesToDatum runs a layout-curve command under write access.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23;
using OblaLio.Api.V23;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Drawing;

namespace OblaLio.Api.V23.Unsupported
{
  partial class UnsupportedWindowMethodsStatic
  {
    public void Add_WindowMouseDoubleClick(EventHandlerShim<SubjectEventArgs<Window>> handler)
    {
      WindowMouseDoubleClick.AddShim(handler);
    }

    public void Remove_WindowMouseDoubleClick(EventHandlerShim<SubjectEventArgs<Window>> handler)
    {
      WindowMouseDoubleClick.RemoveShim(handler);
    }

    /// <summary>
    /// Static, so a single forwarder and its underlying subscription serve all handlers added
    /// through any instance.
    /// </summary>
    static private WindowMouseDoubleClickForwarder windowMouseDoubleClickForwarder;
    static private WindowMouseDoubleClickForwarder WindowMouseDoubleClick
    {
      get
      {
        if (windowMouseDoubleClickForwarder == null)
          windowMouseDoubleClickForwarder = new WindowMouseDoubleClickForwarder();
        return windowMouseDoubleClickForwarder;
      }
    }

    public void Add_WindowActiveToolDatumCreated(EventHandlerShim<SubjectEventArgs<DatumPlane>> handler)
    {
      WindowActiveToolDatumCreated.AddShim(handler);
    }

    public void Remove_WindowActiveToolDatumCreated(EventHandlerShim<SubjectEventArgs<DatumPlane>> handler)
    {
      WindowActiveToolDatumCreated.RemoveShim(handler);
    }

    static private WindowActiveToolDatumCreatedForwarder windowActiveToolDatumCreatedForwarder;
    static private WindowActiveToolDatumCreatedForwarder WindowActiveToolDatumCreated
    {
      get
      {
        if (windowActiveToolDatumCreatedForwarder == null)
          windowActiveToolDatumCreatedForwarder = new WindowActiveToolDatumCreatedForwarder();
        return windowActiveToolDatumCreatedForwarder;
      }
    }

    /// <summary>
    /// Unlike AddLayoutCurvesToDatum, this and the reset method run directly on the calling thread
    /// with no RemoteObject dispatch.
    /// </summary>
    public void SetTemporaryDesignBodyTransform(Window window, IDictionary<IDesignBody, Matrix> desBodyTransforms)
    {
      Window.Unwrap("window", window);
      try
      {
        // For each pair, the key is unwrapped as a design body and the value as a geometry matrix
        // before the override is applied.
        foreach (KeyValuePair<IDesignBody, Matrix> kvp in desBodyTransforms)
        {         
          OblaLio.IDesignBody desBody = (OblaLio.IDesignBody)DesignBodyGeneral.Unwrap("desBody", kvp.Key);
          OblaLio.Geometry.Matrix trans = Matrix.Unwrap("trans", kvp.Value);
          // The override changes only that body's display object, looked up through
          // GraphicsSceneContext.
          OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(desBody).SetOverrideTransform(trans);
        }
        ((OblaLio.UserInterface.IHostWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow).UpdateScenes(OblaLio.UserInterface.UpdateSceneType.Standard, false, true);
      }
      catch { }
    }

    public void ResetTemporaryDesignBodyTransform(Window window, ICollection<IDesignBody> desBodies)
    {
      Window.Unwrap("window", window);
      try
      {
        foreach (IDesignBody designBody in desBodies)
        {
          // Resetting sets the identity matrix as the override rather than removing the override.
          OblaLio.Geometry.Matrix trans = OblaLio.Geometry.Matrix.Identity;
          OblaLio.IDesignBody desBody = (OblaLio.IDesignBody)DesignBodyGeneral.Unwrap("desBody", designBody);
          OblaLio.UserInterface.GraphicsSceneContext.GetBodyDisplay(desBody).SetOverrideTransform(trans);
        }
        ((OblaLio.UserInterface.IHostWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow).UpdateScenes(OblaLio.UserInterface.UpdateSceneType.Standard, false, true);
      }
      catch { }
    }

    public void AddLayoutCurvesToDatum( Window window, IDatumPlane datum, bool enable)
    {
      RemoteObject.Execute(
        RemoteObject.Access.Write,
        RemoteObject.UseThread.Any,
        delegate()
        {
          // The datum is converted with "as", so an IDatumPlane that is not a DatumPlane reaches
          // Unwrap as null.
          OblaLio.Commands.AddLayoutCurvesCommand.Execute(
            Window.Unwrap("window", window),
            DatumPlane.Unwrap("datumPlane", datum as DatumPlane),
            enable
            ); 
        });
    }
  }
}
