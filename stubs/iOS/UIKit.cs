// Stand-in for iOS UIKit: the application and its delegate, appearance settings, the device and pictures (pixels
// held by SkiaSharp). UIApplication.Main starts the device, see Xamarin.Forms.Platform.iOS.Phone.
using System.Reflection;
using CoreGraphics;
using Foundation;
using SkiaSharp;

namespace UIKit
{
    public class UIApplication : NSObject
    {
        /// <summary>
        /// Unlike UIKit, args and principalClassName are ignored here: the delegate is the type in
        /// the calling assembly whose Register name equals delegateClassName, and First throws if
        /// no type has that name.
        /// </summary>
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var type = Assembly.GetCallingAssembly().GetTypes().First(t => t.GetCustomAttribute<RegisterAttribute>()?.Name == delegateClassName);
            Xamarin.Forms.Platform.iOS.Phone.Run(new UIApplication(), () => (UIApplicationDelegate)Activator.CreateInstance(type));
        }
    }

    public class UIApplicationDelegate : NSObject
    {
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;

        public virtual void OnActivated(UIApplication application)
        {
        }

        public virtual void WillEnterForeground(UIApplication application)
        {
        }

        public virtual void WillTerminate(UIApplication application)
        {
        }
    }

    public class UIColor : NSObject
    {
        /// <summary>
        /// The colour components are dropped and nothing is kept, unlike UIKit's UIColor, which
        /// holds them.
        /// </summary>
        public UIColor(double red, double green, double blue, double alpha)
        {
        }
    }

    public class UINavigationBar
    {
        public static UINavigationBar Appearance { get; } = new UINavigationBar();

        public UIColor BarTintColor { get; set; }
        public UIColor TintColor { get; set; }
        public bool PrefersLargeTitles { get; set; }
    }

    public class UITableView
    {
        public static UITableView Appearance { get; } = new UITableView();

        public double EstimatedRowHeight { get; set; }
        public double EstimatedSectionFooterHeight { get; set; }
        public double EstimatedSectionHeaderHeight { get; set; }
    }

    public enum UIInterfaceOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeRight,
        LandscapeLeft
    }

    public class UIDevice : NSObject
    {
        public static UIDevice CurrentDevice { get; } = new UIDevice();

        // The stand-in runs iOS 14.0.
        public bool CheckSystemVersion(int major, int minor) => new Version(14, 0) >= new Version(major, minor);
    }

    public enum UIImageOrientation
    {
        Up,
        Down,
        Left,
        Right
    }

    public class UIImage : NSObject
    {
        UIImage(CGImage image, double scale, UIImageOrientation orientation)
        {
            CGImage = image;
            CurrentScale = scale;
            Orientation = orientation;
        }

        public CGImage CGImage { get; }
        public double CurrentScale { get; }
        public UIImageOrientation Orientation { get; }

        public CGSize Size => Orientation == UIImageOrientation.Left || Orientation == UIImageOrientation.Right
            ? new CGSize(CGImage.Height, CGImage.Width) : new CGSize(CGImage.Width, CGImage.Height);

        public static UIImage FromFile(string path) => File.Exists(path) ? new UIImage(new CGImage(SKBitmap.Decode(path)), 1, UIImageOrientation.Up) : null;

        public static UIImage FromImage(CGImage image, double scale, UIImageOrientation orientation) => new UIImage(image, scale, orientation);

        // The JPEG holds the pixels turned as the orientation says.
        public NSData AsJPEG()
        {
            var turned = new SKBitmap((int)Size.Width, (int)Size.Height);
            using (var canvas = new SKCanvas(turned))
            {
                canvas.Translate(turned.Width / 2f, turned.Height / 2f);
                canvas.RotateDegrees(Orientation == UIImageOrientation.Right ? 90 : Orientation == UIImageOrientation.Left ? -90 : Orientation == UIImageOrientation.Down ? 180 : 0);
                canvas.DrawBitmap(CGImage.Bitmap, -CGImage.Width / 2f, -CGImage.Height / 2f);
            }
            using var jpeg = SKImage.FromBitmap(turned).Encode(SKEncodedImageFormat.Jpeg, 90);
            return new NSData(jpeg.ToArray());
        }
    }
}
