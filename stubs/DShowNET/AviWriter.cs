// Stand-in for the file writer behind DirectShow's AVI mux, for the DShowNET / DirectShow stand-in: a plain
// RIFF AVI 1.0 file with one video stream (uncompressed bottom-up BGR24 or MJPG), its sizes patched on Close.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DShowNET
{
	internal class AviWriter
	{
		private const long MaxFileSize = 0x7F000000; // AVI 1.0: stay well below 2 GB
		private const int AVIF_HASINDEX = 0x10;
		private const int AVIIF_KEYFRAME = 0x10;

		private readonly FileStream file_;
		private readonly BinaryWriter w_;
		private readonly List<long> chunkPos_ = new List<long>();
		private readonly List<int> chunkSize_ = new List<int>();
		private readonly long avihPos_;
		private readonly long strhPos_;
		private readonly long moviPos_;
		private readonly int frameSize_;
		private int maxChunk_;

		public AviWriter(string path, int width, int height, long frameTicks, bool mjpeg)
		{
			frameSize_ = width * height * 3;
			file_ = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
			w_ = new BinaryWriter(file_);
			int rate = 10000000, scale = (int)frameTicks;
			double fps = 1e7 / frameTicks;
			if (Math.Abs(fps - Math.Round(fps)) < 0.001)
			{
				rate = (int)Math.Round(fps);
				scale = 1;
			}

			FourCC("RIFF"); w_.Write(0); FourCC("AVI ");
			long hdrl = BeginList("hdrl");
			FourCC("avih"); w_.Write(56);
			avihPos_ = file_.Position;
			w_.Write((int)(frameTicks / 10)); // dwMicroSecPerFrame
			w_.Write((int)(frameSize_ * fps)); // dwMaxBytesPerSec
			w_.Write(0); // dwPaddingGranularity
			w_.Write(AVIF_HASINDEX); // dwFlags
			w_.Write(0); // dwTotalFrames (patched)
			w_.Write(0); // dwInitialFrames
			w_.Write(1); // dwStreams
			w_.Write(frameSize_); // dwSuggestedBufferSize
			w_.Write(width);
			w_.Write(height);
			w_.Write(new byte[16]); // dwReserved[4]
			long strl = BeginList("strl");
			FourCC("strh"); w_.Write(56);
			strhPos_ = file_.Position;
			FourCC("vids");
			if (mjpeg) FourCC("MJPG"); else w_.Write(0); // fccHandler
			w_.Write(0); // dwFlags
			w_.Write((short)0); w_.Write((short)0); // wPriority, wLanguage
			w_.Write(0); // dwInitialFrames
			w_.Write(scale);
			w_.Write(rate);
			w_.Write(0); // dwStart
			w_.Write(0); // dwLength (patched)
			w_.Write(frameSize_); // dwSuggestedBufferSize
			w_.Write(-1); // dwQuality
			w_.Write(0); // dwSampleSize
			w_.Write((short)0); w_.Write((short)0); w_.Write((short)width); w_.Write((short)height);
			FourCC("strf"); w_.Write(40); // BITMAPINFOHEADER
			w_.Write(40);
			w_.Write(width);
			w_.Write(height); // bottom-up
			w_.Write((short)1);
			w_.Write((short)24);
			if (mjpeg) FourCC("MJPG"); else w_.Write(0); // biCompression: BI_RGB
			w_.Write(frameSize_);
			w_.Write(0); w_.Write(0); w_.Write(0); w_.Write(0);
			EndList(strl);
			EndList(hdrl);
			moviPos_ = BeginList("movi");
		}

		// Returns false (and writes nothing) when the file would grow too large for AVI 1.0.
		public bool WriteFrame(byte[] data)
		{
			if (file_.Position + data.Length + 8 + 16L * (chunkPos_.Count + 1) + 8 > MaxFileSize)
			{
				return false;
			}
			chunkPos_.Add(file_.Position);
			chunkSize_.Add(data.Length);
			maxChunk_ = Math.Max(maxChunk_, data.Length);
			FourCC("00dc");
			w_.Write(data.Length);
			w_.Write(data);
			if ((data.Length & 1) != 0)
			{
				w_.Write((byte)0);
			}
			return true;
		}

		public void Close()
		{
			EndList(moviPos_);
			FourCC("idx1");
			w_.Write(16 * chunkPos_.Count);
			long moviFourCC = moviPos_ + 8; // offsets count from the 'movi' fourcc
			for (int i = 0; i < chunkPos_.Count; i++)
			{
				FourCC("00dc");
				w_.Write(AVIIF_KEYFRAME);
				w_.Write((int)(chunkPos_[i] - moviFourCC));
				w_.Write(chunkSize_[i]);
			}
			long end = file_.Position;
			Patch(4, (int)(end - 8));
			Patch(avihPos_ + 16, chunkPos_.Count);
			Patch(strhPos_ + 32, chunkPos_.Count);
			if (maxChunk_ > 0)
			{
				Patch(strhPos_ + 36, maxChunk_);
				Patch(avihPos_ + 28, maxChunk_);
			}
			w_.Flush();
			file_.Close();
		}

		private void FourCC(string code)
		{
			w_.Write(Encoding.ASCII.GetBytes(code));
		}

		private long BeginList(string type)
		{
			long pos = file_.Position;
			FourCC("LIST");
			w_.Write(0);
			FourCC(type);
			return pos;
		}

		private void EndList(long pos)
		{
			Patch(pos + 4, (int)(file_.Position - pos - 8));
		}

		private void Patch(long pos, int value)
		{
			long here = file_.Position;
			file_.Position = pos;
			w_.Write(value);
			file_.Position = here;
		}
	}
}
