namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Tracks the UIDimensions this scheme adds to the root object and takes them off the root
    /// again on dispose.
    /// </summary>
    public abstract class DimensioningScheme : DisposableWithNotify
    {
        protected RootUIObject rootObject;
        private readonly List<UIDimension> dimensions = new List<UIDimension>();

        protected DimensioningScheme(RootUIObject rootObject)
        {
            this.rootObject = rootObject;
            new UIObjectCollection<UIDimension>(rootObject).Clear();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Dimensions are removed from the root only on explicit disposal and are not
                // disposed here. base.Dispose sits in finally, so it runs even if a Remove throws.
                if (disposing)
                {
                   foreach (var d in dimensions)
                   {
                       rootObject.Remove(d);
                   }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Handles the SetValue event for this dimension; see the documentation of UIDimension.SetValue.
        /// </summary>
        protected virtual void SetValue(object senderObject, UIDimension.DimensionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the SetObjectValue event for this dimension; see the documentation of UIDimension.SetObjectValue.
        /// </summary>
        protected virtual void SetObjectValue(object senderObject, UIDimension.DimensionChangedEventArgs<object> e)
        {
        }

        /// <summary>
        /// Adds a dimension to the collection of dimensions stored for this scheme.
        /// Adds its UIObject to the root object, and provides handlers for SetValue and Disposed.
        /// </summary>
        protected virtual void AddDimension(UIDimension dimension)
        {
            // A null dimension is ignored, so it never reaches the root object or the list.
            if (dimension == null)
            {
                return;
            }

            rootObject.Add(dimension);
            dimension.SetValue += SetValue;
            dimension.SetObjectValue += SetObjectValue;
            // Once a dimension is disposed, it stops calling back into this scheme.
            dimension.Disposed += ((object sender, EventArgs e) =>
            {
                dimension.SetValue -= SetValue;
                dimension.SetObjectValue -= SetObjectValue;
            });

            // Dimensions exposes this same live list, so outside callers can add to it or clear
            // it.
            Dimensions.Add(dimension);
        }

        public IList<UIDimension> Dimensions
        {
            get { return dimensions; }
        }

        /// <summary>
        /// Removes the dimensions from the root object
        /// and clears the dimension list.
        /// </summary>
        protected void RemoveAllDimensions()
        {
            // Avoids touching the window once the root object has been disposed.
            if (rootObject.IsDisposed)
            {
                return;
            }

            // IMPORTANT: Accessing the rootObject.Window during shutdown will cause crashes since the scene is semi-shut down.
            foreach (UIDimension dimension in Dimensions)
            {
                // we need to cancel the tool when a dimension is removed which is entered (containing the interactionHandler)
                if (rootObject.Window.InteractionHandler is UIObject && dimension.DimensionText.UIObjects.Contains(rootObject.Window.InteractionHandler as UIObject))
                {
                    rootObject.Window.ActiveTool.InteractionHandler = null;
                }

                rootObject.Remove(dimension);
                // Disposing the dimension fires its Disposed handler, which detaches it from this
                // scheme.
                dimension.Dispose();
            }
            // The list is cleared after the loop, because removing entries while enumerating would
            // throw.
            Dimensions.Clear();
        }
    }
}
