/*
 * iOS implementation of IOrientationService that forces the device orientation by writing the
 * UIDevice orientation key through key-value coding.
 */
using Foundation;
using Zalvalia.Mobile.Interfaces;
using UIKit;

namespace Zalvalia.Mobile.iOS
{
    public class Orientation : IOrientationService
    {
        public void Landscape()
        {
            // Two writes are made in order, and the last value set is LandscapeRight.
            UIDevice.CurrentDevice.SetValueForKey(NSNumber.FromNInt((int)UIInterfaceOrientation.LandscapeLeft), new NSString("orientation"));
            UIDevice.CurrentDevice.SetValueForKey(NSNumber.FromNInt((int)UIInterfaceOrientation.LandscapeRight), new NSString("orientation"));
        }

        public void Portrait()
        {
            UIDevice.CurrentDevice.SetValueForKey(NSNumber.FromNInt((int)UIInterfaceOrientation.Portrait), new NSString("orientation"));
        }
    }
}
