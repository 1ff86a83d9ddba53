/*
 * A handler that receives the InputEventWatch filter and the event arguments of an input event.
 */
using System;
using OblaLio.UserInterface.Implementation;

namespace OblaLio.UserInterface
{
    public delegate void ReflectInputEventHandler(InputEventWatch filter, EventArgs e);
}
