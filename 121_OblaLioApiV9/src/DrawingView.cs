using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A drawing view: an instance on a drawing sheet that shows a part.
    /// </summary>
    public class DrawingView : Instance, IDrawingView
    {
        internal DrawingView(OblaLio.Drawing.IDrawingView subject) : base(subject) { }

        OblaLio.Drawing.IDrawingView Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static DrawingView Wrap(OblaLio.Drawing.IDrawingView subject)
        {
            return (DrawingView)Instance.Wrap(subject);
        }

        internal static ICollection<DrawingView> Wrap(ICollection<OblaLio.Drawing.IDrawingView> subjects)
        {
            return CollectionHelper.ToArray(subjects, new Converter<OblaLio.Drawing.IDrawingView, DrawingView>(Wrap));
        }

        internal static IList<DrawingView> Wrap(IList<OblaLio.Drawing.IDrawingView> subjects)
        {
            return CollectionHelper.ToArray((ICollection<OblaLio.Drawing.IDrawingView>)subjects, new Converter<OblaLio.Drawing.IDrawingView, DrawingView>(Wrap));
        }

        internal static OblaLio.Drawing.IDrawingView Unwrap(string argName, DrawingView wrapper)
        {
            return (OblaLio.Drawing.IDrawingView)Instance.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.Drawing.IDrawingView> Unwrap(string argName, ICollection<DrawingView> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DrawingView wrapper) { return Unwrap(argName, wrapper); });
        }

        #endregion

        #region IDrawingView Members

        public new Moniker<DrawingView> Moniker { get { return Moniker<DrawingView>.GetMoniker(Subject); } }

        Moniker<IDrawingView> IDrawingView.Moniker { get { return Moniker<IDrawingView>.GetMoniker(Subject); } }

        /// <summary>
        /// A view on a sheet is its own master.
        /// </summary>
        DrawingView IDrawingView.Master { get { return this; } }

        /// <summary>
        /// A view on a sheet is no occurrence, so it has no original.
        /// </summary>
        IDrawingView IDrawingView.Original { get { return null; } }

        public new IDrawingView GetOccurrence(IList<Instance> instancePath) { return (IDrawingView)base.GetOccurrence(instancePath); }

        public new IDrawingView GetOccurrence(Instance instance) { return (IDrawingView)base.GetOccurrence(instance); }

        public new IDrawingView GetOccurrence(IDocObject companionOcc) { return (IDrawingView)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The sheet on which the view is placed.
        /// </summary>
        public new DrawingSheet Parent { get { return (DrawingSheet)base.Parent; } }

        IDrawingSheet IDrawingView.Parent { get { return Parent; } }

        /// <summary>
        /// The part the view shows.
        /// </summary>
        public new IPart Content { get { return (IPart)base.Content; } }

        IPart IDrawingView.Content { get { return Content; } }

        #endregion

        /// <summary>
        /// The long name of the view, as the sheet's view labels show it.
        /// </summary>
        public string LongName
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Drawing.DrawingViewNameHelper.GetLongName(Subject); }); }
        }

        /// <summary>
        /// The short name of the view, as the sheet's view labels show it.
        /// </summary>
        public string ShortName
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Drawing.DrawingViewNameHelper.GetShortName(Subject); }); }
        }

        /// <summary>
        /// The detail-view aspect of the view; null when it is not a detail view.
        /// </summary>
        public DetailViewAspect DetailView
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DetailViewAspect.GetAspect(Subject); }); }
        }

        [Extension(typeof(OblaLio.Drawing.IDrawingView))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DrawingView((OblaLio.Drawing.IDrawingView)subject);
            }
        }
    }
}
