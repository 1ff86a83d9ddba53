using System;
using System.Linq;
using OblaLio.Scripting;

namespace OblaLio
{
    /// <summary>
    /// Radial menu settings
    /// </summary>
    public class RadialMenuSettings : SettingsBase
#if !CLAIM
        , IScripted
#endif
    {
        private bool showOnLeftMouseHold;


        // The minimum left click hold delay in milliseconds.
        private const int minLeftMouseHoldDelay = 100;

        // The min and max diameter
        private const int minDiameter = 200;
        private const int maxDiameter = 600;

        private bool enabled = true;

        /// <summary>
        /// Whether or not the radial menu is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }


        /// <summary>
        /// Whether or not the radial menu display is enabled through mouse hold.
        /// </summary>
        public bool ShowOnLeftMouseHold
        {
            get
            {
                return this.showOnLeftMouseHold;
            }
            set
            {
                this.showOnLeftMouseHold = value;
            }
        }



        private bool showOnRocker = true;


        /// <summary>
        /// Whether or not the radial menu display is enbled through secondary mouse button hold.
        /// </summary>
        public bool ShowOnRocker
        {
            get
            {
                return this.showOnRocker;
            }
            set
            {
                this.showOnRocker = value;
            }
        }



        private int leftMouseHoldDelay = 500;

        /// <summary>
        /// Miliseconds to hold down left-mouse button before the radial menu is brought up.  This value must pass PFS when used in options!
        /// </summary>
        /// <value>Delay in miliseconds.</value>
        public int LeftMouseHoldDelay
        {
            get
            {
                return leftMouseHoldDelay;
            }
            set
            {
                leftMouseHoldDelay = Math.Max(minLeftMouseHoldDelay, value);
            }
        }

        private int diameter = 250;
        /// <summary>
        /// The radial menu diameter.
        /// </summary>
        public int Diameter
        {
            get
            {
                return diameter;
            }
            set
            {
                diameter = Math.Min(maxDiameter, Math.Max(minDiameter, value));
            }
        }
    }
}
