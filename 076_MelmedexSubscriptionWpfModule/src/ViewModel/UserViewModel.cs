/*
 * Holds a user's display name and picture, and turns the picture into a WPF ImageSource; when no
 * picture is given, it uses a bundled default profile image.
 */
using System.Drawing;
using System.IO;
using System.Windows.Media;
using Melmedex.Subscription.Wpf.Module.Properties;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace Melmedex.Subscription.Wpf.Module.ViewModel
{
    public class UserViewModel : ViewModelBase
    {
        public string GivenName { get; private set; }

        private Image _userPhoto;

        public UserViewModel(string userEmail, Image userPhoto = null)
        {
            this._userPhoto = userPhoto;
            GivenName = userEmail;
        }

        public ImageSource Photo
        {
            get
            {
                // Each read encodes the GDI+ image as BMP into a fresh memory stream and builds a
                // new BitmapImage from it.
                var src = _userPhoto ?? Resources.UserProfile_144x;
                var memoryStream = new MemoryStream();
                src.Save(memoryStream, ImageFormat.Bmp);
                // The stream is rewound after saving; otherwise BitmapImage would start reading at
                // its end.
                memoryStream.Seek(0, SeekOrigin.Begin);

                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = memoryStream;
                bitmap.EndInit();

                return bitmap;
            }
        }
    }
}
