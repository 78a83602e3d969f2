// Stand-in for iOS AVFoundation: the device's camera with its torch; switching the torch prints on the console.
using Foundation;

namespace AVFoundation
{
    public enum AVCaptureTorchMode
    {
        Off,
        On,
        Auto
    }

    public static class AVMediaType
    {
        public static readonly NSString Video = new NSString("vide");
    }

    public class AVCaptureDevice : NSObject
    {
        static readonly AVCaptureDevice camera = new AVCaptureDevice();
        AVCaptureTorchMode torchMode;

        public static AVCaptureDevice GetDefaultDevice(NSString mediaType) => camera;

        /// <summary>
        /// This stub always grants the lock and never sets an error; on iOS the lock can fail,
        /// returning false with an error.
        /// </summary>
        public bool LockForConfiguration(out NSError error)
        {
            error = null;
            return true;
        }

        public void UnlockForConfiguration()
        {
        }

        public AVCaptureTorchMode TorchMode
        {
            get => torchMode;
            set
            {
                torchMode = value;
                Console.WriteLine("[torch] " + value.ToString().ToLowerInvariant());
            }
        }
    }
}
