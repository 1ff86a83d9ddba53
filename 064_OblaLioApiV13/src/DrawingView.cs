namespace OblaLio.Api.V13
{
    /// <summary>
    /// A view placed on a drawing sheet (IDrawingView.Master).
    /// </summary>
    public class DrawingView : Instance
    {
        internal DrawingView(OblaLio.Drawing.IDrawingView subject)
            : base(subject)
        {
        }

        OblaLio.Drawing.IDrawingView Subject { get { return (OblaLio.Drawing.IDrawingView)DocObject.Unwrap("this", this); } }

        /// <summary>
        /// The long name of the view, as the sheet's view labels show it (LongDisplayName reads it).
        /// </summary>
        public string LongName
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Drawing.DrawingViewNameHelper.GetLongName(Subject); }); }
        }

        /// <summary>
        /// The short name of the view, as the sheet's view labels show it (ShortDisplayName reads it).
        /// </summary>
        public string ShortName
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Drawing.DrawingViewNameHelper.GetShortName(Subject); }); }
        }
    }
}
