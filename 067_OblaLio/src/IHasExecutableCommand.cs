/*
 * A single Execute method returning a Boolean.
 */
using System;

namespace OblaLio
{
    public interface IHasExecutableCommand
    {
        Boolean Execute();
    }

}
