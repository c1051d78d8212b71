// Stand-in for the phone's Android.Graphics: bitmaps decoded and encoded with SkiaSharp, colours and
// typefaces, with the members the app calls.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        public static Color Black => new Color();
        public static Color White => new Color();
        public static Color Transparent => new Color();
    }

    public enum TypefaceStyle
    {
        Normal = 0,
    }

    public class Typeface : Java.Lang.Object
    {
        /// <summary>Throws when the font is not among the app's assets, as on a phone.</summary>
        public static Typeface CreateFromAsset(Content.Res.AssetManager mgr, string path)
        {
            if (!File.Exists(System.IO.Path.Combine(mgr.Root, path)))
                throw new FileNotFoundException("native typeface cannot be made", path);
            return new Typeface();
        }
    }

    public class Bitmap : Java.Lang.Object, IDisposable
    {
        internal SKBitmap pixels;

        internal Bitmap(SKBitmap pixels)
        {
            this.pixels = pixels;
        }

        public int Width => pixels.Width;

        public int Height => pixels.Height;

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            SKEncodedImageFormat encoded = format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg;
            return pixels.Encode(stream, encoded, quality);
        }

        public void Dispose() => pixels.Dispose();

        public enum CompressFormat
        {
            Jpeg,
            Png,
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        /// <summary>
        /// With InJustDecodeBounds only the size is read and null comes back; otherwise the picture is
        /// decoded, smaller by InSampleSize rounded down to a power of two. Null when the file is no image.
        /// </summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            using (SKCodec codec = SKCodec.Create(pathName))
            {
                if (codec == null)
                    return null;
                opts.OutWidth = codec.Info.Width;
                opts.OutHeight = codec.Info.Height;
                if (opts.InJustDecodeBounds)
                    return null;
                int sample = 1;
                while (sample * 2 <= opts.InSampleSize)
                    sample *= 2;
                SKBitmap full = SKBitmap.Decode(codec);
                if (sample == 1)
                    return new Bitmap(full);
                var size = new SKImageInfo(Math.Max(1, full.Width / sample), Math.Max(1, full.Height / sample));
                SKBitmap small = full.Resize(size, new SKSamplingOptions(SKFilterMode.Linear));
                full.Dispose();
                opts.OutWidth = small.Width;
                opts.OutHeight = small.Height;
                return new Bitmap(small);
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class BitmapDrawable : Java.Lang.Object
    {
    }
}
