/*
 * Gathers the parts of one annotation: a plane, text items with their origins, a line height, a
 * font index, leaders, frames of any frame subclass, witness lines and a reference id. All of them
 * are set once in the constructor and exposed read-only. The lists are kept by reference, so later
 * edits the caller makes to those list objects remain visible through the properties.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class PMIDisplay
    {
        private IPlane plane;
        private IList<Text> texts;
        private double lineHeight;
        private int fontIndex;
        private IList<Leader> leaders;
        private IList<FrameType> frames;
        private WitnessLines witnessLines;
        private int referenceId;
        
        public PMIDisplay( IPlane plane, IList<Text> texts, double lineHeight, int fontIndex, IList<Leader> leaders, IList<FrameType> frames, WitnessLines witnessLines, int referenceId )
        {
            this.plane = plane;
            this.texts = texts;
            this.lineHeight = lineHeight;
            this.fontIndex = fontIndex;
            this.leaders = leaders;
            this.frames = frames;
            this.witnessLines = witnessLines;
            this.referenceId = referenceId;
        }
        
        public IPlane Plane => plane;
        public IList<Text> Texts => texts;
        public double LineHeight => lineHeight;
        public int FontIndex => fontIndex;
        public IList<Leader> Leaders => leaders;
        public IList<FrameType> Frames => frames;
        public WitnessLines WitnessLines => witnessLines;
        public int ReferenceId => referenceId;
    }
}
