/*
 * Two context factories find the interaction context for a window and convert a window-level
 * evaluation object into that context. Both take the window's root context and ask
 * NativeContextHelper for its native sketching context. The first returns only that context, while
 * the second falls back to the root context when none is found. A separate SafeBuffer subclass
 * owns a block of unmanaged memory, allocated on construction and freed when its handle is
 * released.
 */
namespace OblaLio.UserInterface
{
	public sealed class NativeSketchingContextFactory : IContextFactory
	{
		private NativeSketchingContextFactory()
		{
		}

		public static NativeSketchingContextFactory Instance => Singleton<NativeSketchingContextFactory>.Instance;

		public IInteractionContext GetCurrentContext(IInteractionWindow window)
		{
			if (window == null)
			{
				return null;
			}
			// The cast throws InvalidCastException for a window that does not implement
			// IHasRootContext, and a null from the helper passes straight through.
			return NativeContextHelper.GetNativeSketchingContext(((IHasRootContext)window).RootContext);
		}

		public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
		{
			context = GetCurrentContext(window);
			if (context == null)
			{
				// Both out values are filled by the helper, and false is returned.
				return TryGetHelper.Failed<IEvaluation, IInteractionContext>(out contextObj, out context);
			}
			contextObj = ((IHasSelection)context).ConvertToContext<IEvaluation>(windowObj);
			// The context stays assigned even when the conversion yields null and false is
			// returned.
			return contextObj != null;
		}
	}

	public sealed class NativeSketchingContextFactoryWithFallback : IContextFactory
	{
		private NativeSketchingContextFactoryWithFallback()
		{
		}

		public static NativeSketchingContextFactoryWithFallback Instance => Singleton<NativeSketchingContextFactoryWithFallback>.Instance;

		public IInteractionContext GetCurrentContext(IInteractionWindow window)
		{
			if (window == null)
			{
				return null;
			}
			IInteractionContext rootContext = ((IHasRootContext)window).RootContext;
			IInteractionContext nativeSketchingContext = NativeContextHelper.GetNativeSketchingContext(rootContext);
			// Casting to object forces a plain reference comparison, bypassing any overloaded
			// equality operator.
			if ((object)nativeSketchingContext != null)
			{
				return nativeSketchingContext;
			}
			return rootContext;
		}

		public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
		{
			context = GetCurrentContext(window);
			if (context == null)
			{
				return TryGetHelper.Failed<IEvaluation, IInteractionContext>(out contextObj, out context);
			}
			contextObj = ((IHasSelection)context).ConvertToContext<IEvaluation>(windowObj);
			return contextObj != null;
		}
	}
}

namespace OblaLio.UserInterface
{
    internal class FontResourceProxy : System.Runtime.InteropServices.SafeBuffer
    {
		public FontResourceProxy(int size) : base(true)
		{
			SetHandle(System.Runtime.InteropServices.Marshal.AllocHGlobal(size));
			// Sets the buffer's byte length, so SafeBuffer's bounds checks cover exactly size
			// bytes.
			Initialize((ulong)size);
		}
		protected override bool ReleaseHandle()
		{
			// SafeHandle calls this once on dispose or finalization, and returning true reports a
			// successful release.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(handle);
			return true;
		}
    }
}
