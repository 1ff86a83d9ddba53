/*
 * A single shared holder for the foreground and background colours of special results. Both
 * colours raise PropertyChanged, so bindings to Instance update when either colour is assigned.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace RalvoLio.Controls.SpecialResults
{
    public class SrColorManager :  INotifyPropertyChanged
    {
        /// <summary>
        /// Created on first access to Instance and reused after that.
        /// </summary>
        private static SrColorManager instance;
        public static SrColorManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SrColorManager();
                }
                return instance;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

       
        private Color _foreground;
        public Color Foreground
        {
            get => _foreground;
            set
            {
                // The comparison means PropertyChanged is raised only when the colour really
                // changes; assigning the same value again notifies no one.
                if (_foreground != value)
                {
                    _foreground = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Foreground)));
                }
            }
        }
        private Color _background;
        public Color Background
        {
            get => _background;
            set
            {
                if (_background != value)
                {
                    _background = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Background)));
                }
            }
        }
    }
}
