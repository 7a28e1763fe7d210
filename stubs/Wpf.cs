// Stand-in for the WPF bitmap frame (System.Windows.Media.Imaging), which Mono lacks: it keeps
// the image read from the stream for the About dialog.
using System.Drawing;
using System.IO;

namespace System.Windows.Media.Imaging
{
    public class BitmapFrame
    {
        private BitmapFrame(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }

        public static BitmapFrame Create(Stream stream)
        {
            return new BitmapFrame(Image.FromStream(stream));
        }
    }
}
