using AVFoundation;
using Foundation;

[assembly: Xamarin.Forms.Dependency(typeof(MobileTMS.IOS.PhotoHandler))]

namespace MobileTMS.IOS
{
    /// <summary>
    /// Switches the camera's torch on when it is off, and off when it is on.
    /// </summary>
    public class PhotoHandler : IPhotoHandler
    {
        public void ToggleFlash()
        {
            AVCaptureDevice camera = AVCaptureDevice.GetDefaultDevice(AVMediaType.Video);
            camera.LockForConfiguration(out NSError error);
            camera.TorchMode = camera.TorchMode == AVCaptureTorchMode.On ? AVCaptureTorchMode.Off : AVCaptureTorchMode.On;
            camera.UnlockForConfiguration();
        }
    }
}
