namespace OblaLio
{
  /// <summary>
  /// Provides convenient access to commonly accessed root/master parts.
  /// </summary>
  public static class CurrentPartHelper
  {
    /// <summary>
    /// Retrieves the current part for the root context.
    /// </summary>
    /// <param name="rootContext">The root context.</param>
    /// <returns>The considered part.</returns>
    public static IPart GetCurrentPart(UserInterface.IRootContext rootContext)
    {
      if (rootContext == null)
        return null;
      // The part is converted to window space, so callers get the part as the window sees it, not
      // as the design context stores it.
      UserInterface.IDesignContext context = rootContext.GetActiveContext<UserInterface.IDesignContext>();
      return context == null ? null : context.ConvertToWindow(context.CurrentPart);
    }

    /// <summary>
    /// Retrieves the current part for the current window.
    /// </summary>
    /// <param name="window">The considered window.</param>
    /// <returns>The considered part.</returns>
    public static IPart GetCurrentPart(this UserInterface.IHostWindow window)
    {
      return window == null ? null : GetCurrentPart(window.RootContext);
    }

    /// <summary>
    /// Makes the root part current when there is a current part, returning the previous current part.
    /// </summary>
    /// <param name="window">The considered window.</param>
    /// <param name="saveCurrentPart">The current part before the change.</param>
    public static void TrySetCurrentPartRootPart(UserInterface.IHostWindow window, out IPart saveCurrentPart)
    {
      // Cleared first so that every early return leaves the out value null.
      saveCurrentPart = null;
      if (window == null)
        return;

      var docContext = window.RootContext.GetActiveContext<UserInterface.IDesignContext>();
      if (docContext == null)
        return;

      // Returns with the root part unchanged when nothing is current, so callers can treat a null
      // out value as nothing to restore.
      saveCurrentPart = CurrentPartHelper.GetCurrentPart(window);
      if (saveCurrentPart == null)
        return;

      // The previous part is still reported even if there is no root part and no change is made.
      var rootPart = CurrentPartHelper.GetRootPart(window);
      if (rootPart != null)
      {
        CurrentPartHelper.SetCurrentPart(window, rootPart);
      }
    }

    /// <summary>
    /// Sets the current part of the current window.
    /// </summary>
    /// <param name="window">The considered window.</param>
    /// <param name="part">The considered part.</param>
    public static void SetCurrentPart(UserInterface.IHostWindow window, IPart part)
    {
      if (window == null)
        return;
      UserInterface.IDesignContext context = window.RootContext.GetActiveContext<UserInterface.IDesignContext>();
      if (context != null)
        context.CurrentPart = context.ConvertToContext(part);
    }

    /// <summary>
    /// Retrieves the current master part for the current window.
    /// </summary>
    /// <param name="window">The considered window.</param>
    /// <returns>The considered part.</returns>
    public static IPart GetMasterPart(UserInterface.IHostWindow window)
    {
      // A null window, or no current part, is passed straight on to GetMaster.
      return Occurrence.GetMaster(GetCurrentPart(window));
    }

    /// <summary>
    /// Retrieves the root part for the current window.
    /// </summary>
    /// <param name="window">The considered window</param>
    /// <returns>The root part.</returns>
    public static IPart GetRootPart(this UserInterface.IHostWindow window)
    {
      if (window == null)
        return null;
      UserInterface.IDesignContext context = window.RootContext.GetActiveContext<UserInterface.IDesignContext>();
      if (context == null)
        return null;
      IPart rootPart = context.RootPart;
      // A root context already holds the root part in window space, so only other contexts need
      // converting.
      return context is UserInterface.IRootContext ? rootPart : context.ConvertToWindow(rootPart);
    }

    /// <summary>
    /// Retrieves the root master part for the current window.
    /// </summary>
    /// <param name="window">The considered window</param>
    /// <returns>The root master part.</returns>
    public static IPart GetRootPartMaster(this UserInterface.IHostWindow window)
    {
      return Occurrence.GetMaster(GetRootPart(window));
    }
  }
}
