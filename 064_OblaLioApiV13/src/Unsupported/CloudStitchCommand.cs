using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;
using OblaLio.UserInterface;
using System.Collections.Generic;
using SC = OblaLio.Api.V13;

namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Public entry point for sewing design bodies; each call is forwarded to a single lazily
    /// created remote static.
    /// </summary>
    public class CloudStichCommand : ICloudStichCommand
    {
        private static CloudStichCommandStatic factory;

        private static CloudStichCommandStatic Static
        {
            // Lazily creates the remote static on first use and reuses it on later calls.
            get { return factory ?? (factory = SingleCall.Create<CloudStichCommandStatic>()); }
        }

        public static bool Create(ICollection<DesignBody> bodiesToStitch, double stitchTolerance)
        {
            return Static.Create(bodiesToStitch,stitchTolerance);
        }
    }

    internal class CloudStichCommandStatic : RemoteStatic
    {
        public bool Create(ICollection<DesignBody> bodiesToStich, double stitchTolerance)
        {
            // Runs on the main thread with write access, because sewing changes the model.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    // An empty collection returns false and changes nothing.
                    if (bodiesToStich.Count > 0)
                    {
                        //get the nominal body and form we are sewing to
                        INominalBody firstBody = null;
                        //make a list of all the sewing nominal bodies
                        ICollection<INominalBody> bodiesToSew = new List<INominalBody>(bodiesToStich.Count);
                        //make a list of all the nominal solid bodies we will be sewing
                        ICollection<OblaLio.Modeler.ISolidBody> modBodiesToSew = new List<OblaLio.Modeler.ISolidBody>(bodiesToStich.Count);
                        //get the first solid modeler body 
                        OblaLio.Modeler.ISolidBody firstModBody = null;
                        //populate the lists
                        foreach (DesignBody m_desBody in bodiesToStich)
                        {
                            INominalBody nomBody = DesignBody.Unwrap("body", m_desBody);
                            // The first body in enumeration order becomes the body the others are
                            // sewn to, so the order of the collection decides which body survives.
                            if (firstBody == null)//first one gets added to firstBody
                            {
                                firstBody = nomBody;
                                firstModBody = ((IBodyForm)nomBody.Form).Body;
                            }
                            else//others get added to these lists
                            {
                                bodiesToSew.Add(nomBody);
                                modBodiesToSew.Add(((IBodyForm)nomBody.Form).Body);
                            }
                        }
                        // The tracker pairs the target body with the bodies sewn into it, so the
                        // nominal bodies stay matched to the result of the sew.
                        IBodyTracker tracker = new BodyTracker(firstBody, bodiesToSew);
                        // Sewing runs on the modeler body of the first body. With a single body
                        // the list to sew is empty.
                        firstModBody.Sew(modBodiesToSew, stitchTolerance, false, tracker, null);

                        //we need to interact with the graphics window so cast as design window
                        DesignWindow window = Window.ActiveWindow == null ? null : Window.Unwrap(nameof(window), Window.ActiveWindow) as DesignWindow;

                        //returns an instance of the window to update 
                        GraphicsWindow graphicwindow = window as GraphicsWindow;
                        //clears that window
                        if (graphicwindow != null)
                            graphicwindow.ClearRenderList();
                        // Returns true once the sew has been called; the render list is cleared
                        // only when a design window is active;
                        // the result of Sew itself is not checked.
                        return true;
                    }
                    return false;
                });
        }
    }
}
