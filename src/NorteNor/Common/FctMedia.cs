using FilesFunction.Common;
using System.Drawing;
using System.Drawing.Imaging;

namespace NorteNor.Common
{
    class FctMedia
    {
        // //////////////
        // Taille d'une image
        // return => True si traitement ok
        // E : Chemin Image
        // S : Hauteur
        // S : Largeur
        // S : Format des pixels
        // //////////////
        public static bool GetImageSize(string imagePath, out int Hauteur, out int Largeur, out PixelFormat formatPix)
        {
            Hauteur = 0;
            Largeur = 0;
            formatPix = PixelFormat.Undefined;

            try
            {
                using (Image img = new Bitmap(imagePath))
                {
                    Hauteur = img.Height;
                    Largeur = img.Width;
                    formatPix = img.PixelFormat;
                }

                return true;
            }
            catch
            {
                // An unreadable or non-image file returns false with both sizes at 0 and the
                // format Undefined.
                return false;
            }
        }
    }
}
