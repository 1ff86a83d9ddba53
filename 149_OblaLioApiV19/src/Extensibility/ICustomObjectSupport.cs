using OblaLio.Api.V19.Geometry;
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio.Api.V19.Extensibility
{
    /// <summary>
    /// Callbacks an add-in implements for its custom objects. Update returns false on errors, and
    /// UpdateAsync should honour the token. The Try methods return false when the output is not
    /// provided. GetValidationData is only handed back to Update. GetDecoration is called once per
    /// type, for the first item in a multi-selection.
    /// </summary>
    internal interface ICustomObjectSupport
    {
        /// <summary>
        /// Return a collection of all the types of custom objects that this add-in provides
        /// </summary>
        ICollection<string> CustomTypes { get; }

        /// <summary>
        /// Is this custom object still valid
        /// </summary>
        bool IsAlive(CustomObject custom);

        /// <summary>
        /// Return a collection of the determinants of the CustomObject
        /// </summary>
        ICollection<IDocObject> GetDeterminants(CustomObject custom);

        /// <summary>
        /// Manages updating a custom object.
        /// </summary>
        /// <param name="custom">The custom object to be updated.</param>
        /// <param name="token"> Cancellation token to handle cancellation requests.</param>
        void UpdateAsync(CustomObject custom, RemoteCancellationToken token);

        /// <summary>
        /// Manages updating a custom object.
        /// </summary>
        /// <param name="custom">The custom object to be updated.</param>
        /// <returns>True if update didn't encounter any errors. False otherwise.</returns>
        bool Update(CustomObject custom);

        /// <summary>
        /// This allows you to extract user friendly data you can use to update the node
        /// in the UI.
        /// </summary>
        /// <remarks>In free-action mode, use Invoke to switch between the UI thread
        /// and the background thread as required.</remarks>
        void UpdateWrapperData(CustomObject custom);

        /// <summary>
        /// Fill in the frame and transformations for use in the manipulator.
        /// Only one of these is required - they can be used when you want a preferred
        /// order of movement or when you want a particular manipulator to be featured.
        /// You can also use the return value to indicate whether the manipulator should
        /// be shown on its own or with the regular one too.
        /// </summary>
        bool TryGetTransformFrame(CustomObject custom, out Frame frame, out Transformations transformations);

        /// <summary>
        /// This gets the transform origin from custom if there is one
        /// </summary>
        bool TryGetPositionOrigin(CustomObject custom, out Point origin);

        /// <summary>
        /// This transforms the CustomObject, as well as any interior data that
        /// needs special handling - such as user-placed reference points.
        /// </summary>
        void Transform(CustomObject custom, Matrix trans, bool final);

        /// <summary>
        /// If the object can also be transformed by moving it along a path, then
        /// this should return true and set the path.  This adds an additional
        /// manipulator
        /// </summary>
        bool TryGetTransformPath(CustomObject custom, out ITrimmedCurve trimmedCurve);

        /// <summary>
        /// Gather the data to be passed to the custom properties window
        /// </summary>
        /// <remarks>This is only passed back to the Update method and never
        /// altered by Oblalio.</remarks>
        IDictionary<string, object> GetValidationData(CustomObject custom);

        /// <summary>
        /// Validate any changes to properties in the properties window
        /// </summary>
        bool Validate(CustomObject custom, string name, object value);

        /// <summary>
        /// Copy a custom object to the same place
        /// </summary>
        /// <remarks>Called when copy paste or delete undo is invoked</remarks>
        CustomObject Copy(CustomObject custom);

        /// <summary>
        /// Return a tuple of the data for the decoration (icon name, caption and optional images)
        /// </summary>
        /// <remarks>This is called to be consistent under multi-select and only called with
        /// a particular type (the first one)</remarks>
        Tuple<string, string, MemoryStream[]> GetDecoration(string customType);

        /// <summary>
        /// Returns a pick filter value for the object.
        /// </summary>
        int GetPickBoxFilter(CustomObject custom);
    }
}
