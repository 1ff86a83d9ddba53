/*
 * Event delegate that adds a CancelStatus argument; since TEventArgs is contravariant, a handler
 * taking plain EventArgs can be assigned to a CancelHandler of any derived args type.
 */
using System;

namespace OblaLio.Api.V13;

public delegate void CancelHandler<in TEventArgs>(object sender, TEventArgs args, CancelStatus status) where TEventArgs : EventArgs;
