/*
 * Loads an image file and, when it is wider than it is tall, rewrites it as a JPEG that carries
 * the Right orientation. It reports whether the file loaded and whether the image was landscape.
 */
using MobileTMS.Interfaces;
using UIKit;
using CoreGraphics;

namespace MobileTMS.IOS
{
    public class ImageRotationService : IImageRotationService
    {
        public ImageRotationService()
        {
        }

        /// <summary>
        /// A landscape picture is turned a quarter upright and saved over the file; a portrait one is left as it is.
        /// </summary>
        public RotationResult Rotate(string path)
        {
            UIImage image = UIImage.FromFile(path);
            // A file that cannot be loaded gives Success false and leaves IsLandscape unset.
            if (image == null)
                return new RotationResult { Success = false };

            CGSize size = image.Size;
            // Equal sides count as portrait, so an 800 by 800 image is not rewritten.
            bool landscape = size.Width > size.Height;
            // The same pixels are reused with only the orientation flag changed. Save's second
            // argument asks for an atomic write over the source file.
            if (landscape)
                UIImage.FromImage(image.CGImage, image.CurrentScale, UIImageOrientation.Right).AsJPEG().Save(path, true);

            return new RotationResult { Success = true, IsLandscape = landscape };
        }
    }
}
