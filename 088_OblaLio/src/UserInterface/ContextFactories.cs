/*
 * Decides which interaction context a command works in for a window, and how a window object is
 * translated into that context. The default factory always uses the root context. The native
 * factory uses a context of the requested type found from the selection and otherwise falls back
 * to the root. The third factory first searches the owner's defining evaluations, then the
 * selection, then optionally the last context it found, provided that context is still in the
 * window. A null window gives null or a failed try in every factory.
 */
using System;
using OblaLio.Collections;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  public sealed class DefaultCurrentContextFactory : IContextFactory
  {
    /// <summary>
    /// Private constructor; the single instance is obtained through Singleton&lt;T&gt;.
    /// </summary>
    DefaultCurrentContextFactory()
    {
    }
    public static DefaultCurrentContextFactory Instance
    {
      get { return Singleton<DefaultCurrentContextFactory>.Instance; }
    }

    public IInteractionContext GetCurrentContext(IInteractionWindow window)
    {
      if (window == null)
        return null;

      return window.RootContext;
    }

    public Boolean TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
    {
      if (window == null)
        return TryGetHelper.Failed(out contextObj, out context);

      context = window.RootContext;
      contextObj = windowObj;
      // The object passes through unchanged, so success only means that windowObj is not null.
      return contextObj != null;
    }
  }

  public sealed class NativeContextFactoryWithFallback<TInteractionContext> : IContextFactory
    where TInteractionContext : class, IInteractionContext
  {
    NativeContextFactoryWithFallback()
    {
    }

    public static NativeContextFactoryWithFallback<TInteractionContext> Instance
    {
      get { return Singleton<NativeContextFactoryWithFallback<TInteractionContext>>.Instance; }
    }

    public IInteractionContext GetCurrentContext(IInteractionWindow window)
    {
      if (window == null)
        return null;

      var rootContext = window.RootContext;
      var nativeContext = NativeContextHelper.GetNativeContextFromSelection<TInteractionContext>(rootContext);

      // Falls back to the root context when the selection yields no context of type
      // TInteractionContext.
      if (nativeContext != null)
        return nativeContext;
      return rootContext;
    }

    public Boolean TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
    {
      if (window == null )
        return TryGetHelper.Failed(out contextObj, out context);

      // Here the lookup is given the window, whereas GetCurrentContext passes the root context.
      TInteractionContext nativeContext = NativeContextHelper.GetNativeContextFromSelection<TInteractionContext>(window);

      if (nativeContext != null)
      {
        // Success depends on whether the native context can convert the object.
        contextObj = nativeContext.ConvertToContext(windowObj);
        context = nativeContext;
        return contextObj != null;
      }

      // Otherwise the context is derived from windowObj itself; the attempt fails unless that
      // context is a TInteractionContext and an object was produced.
      context = NativeContextHelper.GetNativeContextAndNativeEval<IEvaluation>(window.RootContext, windowObj, out contextObj) as TInteractionContext;
      return context != null && contextObj != null;
    }
  }

  public class NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback<TInteractionContext> : IContextFactory
    where TInteractionContext : class, IInteractionContext
  {
    private readonly IHasDefiningEvaluations hasEvaluations;
    /// <summary>
    /// When true, the context found is remembered and returned later, as long as it is still among
    /// the root's contexts.
    /// </summary>
    private readonly Boolean rememberLastContext;
    /// <summary>
    /// Assigned only in GetAlreadySelectedContext and never cleared.
    /// </summary>
    private TInteractionContext lastContext;

    public NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback(IHasDefiningEvaluations hasEvaluations, bool rememberLastContext)
    {
      this.hasEvaluations = hasEvaluations;
      this.rememberLastContext = rememberLastContext;
    }

    private TInteractionContext GetLastSelectedContext(IInteractionWindow window)
    {
      if (window == null)
        return null;

      var rootContext = window.RootContext;

      if (rootContext == null)
        return null;

      // The remembered context is returned only if walking the root's contexts still finds it, so
      // a context no longer under the root is not reused.
      if (rememberLastContext && lastContext != null)
      {
        foreach (var nativeContext in rootContext.WalkContexts<TInteractionContext>())
        {
          if (nativeContext == lastContext)
            return lastContext;
        }
      }

      return null;
    }

    /// <summary>
    /// GetCurrentContext passes true and TryConvertToPreferredContext passes false, so only
    /// GetCurrentContext reads or updates lastContext.
    /// </summary>
    private TInteractionContext GetAlreadySelectedContext(IInteractionWindow window, Boolean checkLastContext)
    {
      TInteractionContext context = DoGetAlreadySelectedContext(window);

      if (context == null && checkLastContext)
        context = GetLastSelectedContext(window);

      // Stores whichever context was found, including one from the defining evaluations, so it
      // becomes the fallback for later calls.
      if (context != null && rememberLastContext && checkLastContext)
        lastContext = context;

      return context;
    }

    private TInteractionContext DoGetAlreadySelectedContext(IInteractionWindow window)
    {
      if (window == null)
        return null;

      var rootContext = window.RootContext;

      // Defining evaluations are tried in order, and the first one with a native context of the
      // requested type wins over the selection.
      foreach (IEvaluation eval in hasEvaluations.WalkDefiningEvaluations)
      {
        TInteractionContext context = NativeContextHelper.GetNativeContext(rootContext, eval) as TInteractionContext;
        if (context != null)
          return context;
      }

      TInteractionContext nativeContext = NativeContextHelper.GetNativeContextFromSelection<TInteractionContext>(rootContext);
      if (nativeContext != null)
        return nativeContext;

      return null;
    }

    public IInteractionContext GetCurrentContext(IInteractionWindow window)
    {
      if (window == null)
        return null;
      TInteractionContext context = GetAlreadySelectedContext(window, true);
      if (context != null)
        return context;

      // With no native context from any source, the root context is used.
      return window.RootContext;
    }

    public Boolean TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
    {
      if (window == null)
        return TryGetHelper.Failed(out contextObj, out context);

      // Passes false, so conversion neither uses nor changes the remembered context.
      TInteractionContext nativeContext = GetAlreadySelectedContext(window, false);
      if (nativeContext != null)
      {
        contextObj = nativeContext.ConvertToContext(windowObj);
        context = nativeContext;
        return contextObj != null;
      }

      context = NativeContextHelper.GetNativeContextAndNativeEval<IEvaluation>(window.RootContext, windowObj, out contextObj) as TInteractionContext;
      return context != null && contextObj != null;
    }
  }

  /// <summary>
  /// Fixes the context type to IDesignContext; all behaviour comes from the base class.
  /// </summary>
  public class DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback :
    NativeContextFactoryWithDefiningEvaluationsSelectionsAndFallback<IDesignContext>
  {
    public DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback(IHasDefiningEvaluations hasEvaluations, bool rememberLastContext)
      : base(hasEvaluations, rememberLastContext)
    {
    }

  }
}
