namespace OblaLio
{
    public partial class AmfFileSettings
    {
        public AmfFileSettings()
        {
        }

        /// <summary>
        /// A preset: mesh deviation and angle, the resolution it stands for, what the file is read
        /// into, and whether faces are merged and the file is written compressed.
        /// </summary>
        public AmfFileSettings(double deviation, double angle, AmfResolutionType resolutionType, AmfInputOptions importType, bool mergeFaces, bool compressFile)
        {
            this.deviation = deviation;
            this.angle = angle;
            this.resolutionType = resolutionType;
            this.importType = importType;
            this.mergeFaces = mergeFaces;
            this.compressFile = compressFile;
        }
    }
}
