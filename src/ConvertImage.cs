using System.Drawing;
using System.Windows.Forms;

namespace OutlookAddIn
{
    /// <summary>
    /// Turns an image into the IPictureDisp that ribbon image callbacks return. AxHost's protected
    /// GetIPictureDispFromPicture does the conversion, so the class derives from AxHost only to
    /// reach it.
    /// </summary>
    public class ConvertImage : AxHost
    {
        private ConvertImage()
            : base("90F6340B-D7DD-4438-B57E-9525299E806A")
        {
        }

        public static stdole.IPictureDisp Convert(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }
    }
}
