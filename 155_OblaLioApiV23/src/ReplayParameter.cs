using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Interface to a parameter in the replay service: a parameter block of the document's feature
    /// track and the view that shows it (Document.GetReplayParameterById).
    /// </summary>
    public class ReplayParameter : RemoteObject
    {
        private readonly IFeatureTrackBlockViewBase _vm;
        private readonly IBlockBase item;
        private readonly bool _isReadonly;

        /// <summary>
        /// A parameter is read-only when other blocks depend on it; the flag is given once, when
        /// DocumentStatic first wraps the block.
        /// </summary>
        internal ReplayParameter(IBlockBase item, IFeatureTrackBlockViewBase vm, bool isReadonly, bool canReadonlyChange)
        {
            _vm = vm;
            this.item = item;
            _isReadonly = isReadonly;
        }

        /// <summary>
        /// Gets the internal identifier of this parameter
        /// </summary>
        public string Id => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => item.__Name);

        /// <summary>
        /// Gets the display name of this parameter
        /// </summary>
        public string Name => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => $"({_vm.Block.__Name}) {_vm.BlockTitle}");

        public bool IsReadonly => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => _isReadonly);
    }
}
