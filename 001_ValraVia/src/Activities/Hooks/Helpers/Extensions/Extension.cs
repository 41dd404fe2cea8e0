/*
 * Declares P/Invoke bindings to user32 and gdi32 device-context and bitmap functions, a BITMAPINFO
 * struct laid out for CreateDIBSection, and a Bitmap extension method. CopyToBpp returns null for
 * any bitmap and bit depth, and MAKERGB returns zero for any channel values.
 */
using System.Drawing;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers.Extensions
{
	public static class Extension
	{
		private static int srcCopy = 13369376;
		private static uint biRgb = 0u;
		private static uint dibRgbColors = 0u;

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("user32.dll", EntryPoint = "GetDC")]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		public static extern int DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

		[DllImport("gdi32.dll", EntryPoint = "BitBlt")]
		public static extern int BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

		/// <summary>
		/// Private, so DIB sections are created only through this class; the header goes in by ref
		/// and bits comes back as an out pointer to the section's pixel memory.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateDIBSection")]
		private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, uint usage, out IntPtr bits, IntPtr hSection, uint offset);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Bitmap CopyToBpp(this Bitmap OriginalBitmap, int BitsPerPixel)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint MAKERGB(int r, int g, int b)
		{
			return 0u;
		}

		/// <summary>
		/// A C# struct has sequential layout by default, so the fields keep the native header
		/// order; the 256-element cols array is marshalled inline after the header as the colour
		/// table, which is enough for any palette of up to 8 bits per pixel.
		/// </summary>
		public struct BITMAPINFO
		{
			public uint biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public uint biCompression;
			public uint biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public uint biClrUsed;
			public uint biClrImportant;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public uint[] cols;
		}
	}
}
