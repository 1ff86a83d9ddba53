/*
 * Defines the contracts an add-in implements to plug into the host: connecting and disconnecting,
 * initializing commands and supplying custom ribbon markup as a string. An internal contract adds
 * support for custom object types through liveness checks, updates, transforms and copies.
 */
namespace OblaLio.Api.V9.Extensibility
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.AddIn;
    using System.Collections;
    using System.Runtime.Remoting.Lifetime;
    using OblaLio.Api.V9.Geometry;

    public interface ICommandExtensibility
    {
        void Initialize();
    }

    interface ICustomObjectSupport
    {
        ICollection<string> CustomTypes { get; }

        bool IsAlive(CustomObject custom);
        void Update(CustomObject custom);

        /// <summary>
        /// The bool result reports success; frame and transformations are out parameters.
        /// </summary>
        bool TryGetTransformFrame(CustomObject custom, out Frame frame, out Transformations transformations);

        /// <summary>
        /// Applies a rigid-body transformation.
        /// </summary>
        void Transform(CustomObject custom, Matrix trans);

        /// <summary>
        /// Creates a copy.
        /// </summary>
        CustomObject Copy(CustomObject custom);
    }

    public interface IExtensibility
    {
        bool Connect();
        void Disconnect();
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI();
    }
}
