/*
 * Read-only metrics and outline of one glyph: origin, size, advance, command bytes and vertices.
 */
using System;

namespace OblaLio.Fonts
{
    public interface IGlyph
    {
        double OriginX { get;}

        double OriginY { get;}

        double Width { get;}
        
        double Height { get;}
        
        double IncX { get;}

        double IncY { get;}
        
        byte[] Flags { get;}
        
        double[] Vertices { get;}
    }
}
