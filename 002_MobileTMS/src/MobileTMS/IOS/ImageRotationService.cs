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
    }
}
