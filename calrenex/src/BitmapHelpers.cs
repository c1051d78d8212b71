using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Widget;

namespace calrenex
{
    public static class BitmapHelpers
    {
        /// <summary>
        /// This extension method decodes an image file down-sampled so that it roughly fits the
        /// requested size, which avoids loading the full-resolution pixels into memory.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            // With InJustDecodeBounds set, only the width and height are read and no pixel memory
            // is allocated.
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                // The ratio is taken on the shorter side. Example: a 1200x1600 photo with a
                // 300x300 target gives 1200 / 300 = 4, which decodes to about 300x400.
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            // This must be reset, or the second decode would again return only the bounds and no
            // bitmap.
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(fileName, options);
           
        }
    }
}
