// Stand-in for iOS CoreGraphics: a picture's pixels (held by SkiaSharp) and its size.
using SkiaSharp;

namespace CoreGraphics
{
    public struct CGSize
    {
        public CGSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    public class CGImage
    {
        internal CGImage(SKBitmap bitmap) => Bitmap = bitmap;

        internal SKBitmap Bitmap { get; }

        public int Width => Bitmap.Width;
        public int Height => Bitmap.Height;
    }
}
