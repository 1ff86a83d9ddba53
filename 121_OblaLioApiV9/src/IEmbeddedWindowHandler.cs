/*
 * Callbacks for an embedded window: creation with its ControlCaddy, then deletion and activation.
 */
using System.Windows.Forms;
using OblaLio.Api.V9.Internal;

namespace OblaLio.Api.V9
{
  internal interface IEmbeddedWindowHandler
  {
    void OnCreate(Window window, ControlCaddy caddy);
    void OnDelete(Window window);
    void OnActivate(Window window);
  }
}
