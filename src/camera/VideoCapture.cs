/*
 * Converts between a Bitmap and a packed pixel array in the layout described below. Both
 * directions lock the whole bitmap as Format32bppArgb and copy row by row. In the bitmap, each row
 * starts Stride bytes after the last. In the array, rows lie back to back at exactly width*4
 * bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace com.bridenia.IO.Camera
{
    /// <summary>
    /// Bitmap と バイト配列(32bpp ARGB: 1画素4バイト, B,G,R,A の順, 上の行から)の変換
    /// </summary>
    public static class VideoCapture
    {
        public static byte[] BitmapToByteArray(Bitmap bitmap)
        {
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // Asking for Format32bppArgb makes GDI+ hand back converted pixels even when the
            // bitmap is stored in another format.
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] byteArray = new byte[bitmap.Width * bitmap.Height * 4];
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // Row y starts at Scan0 + y*Stride in the bitmap but at y*width*4 in the
                    // array; with width 3, row 2 lands at array index 24.
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), byteArray, y * bitmap.Width * 4, bitmap.Width * 4);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return byteArray;
        }

        /// <summary>
        /// byteArray must hold at least width*height*4 bytes from index 0, or Marshal.Copy throws
        /// once a row runs past its end.
        /// </summary>
        public static Bitmap ByteArrayToBitmap(byte[] byteArray, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(byteArray, y * width * 4, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width * 4);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
