// Stand-in for DShowNET.Device (DsDev, DsDevice) over DirectShow's system device enumerator, for the DShowNET /
// DirectShow stand-in: the video input devices are the picture files in the folder $DSHOW_CAMERAS (by default
// "cameras" beside DShowNET.dll), the video compressors are a JPEG one and an uncompressed one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace DShowNET.Device
{
	public static class DsDev
	{
		static DsDev()
		{
			NativeStubs.Register();
		}

		public static bool GetDevicesOfCat(Guid category, out ArrayList devices)
		{
			devices = new ArrayList();
			if (category == FilterCategory.VideoInputDevice)
			{
				string folder = Environment.GetEnvironmentVariable("DSHOW_CAMERAS");
				if (string.IsNullOrEmpty(folder))
				{
					folder = Path.Combine(Path.GetDirectoryName(typeof(DsDev).Assembly.Location), "cameras");
				}
				if (Directory.Exists(folder))
				{
					List<string> files = new List<string>(Directory.GetFiles(folder));
					files.RemoveAll(f => Array.IndexOf(new[] { ".png", ".bmp", ".jpg" }, Path.GetExtension(f).ToLowerInvariant()) < 0);
					files.Sort((x, y) => string.CompareOrdinal(Path.GetFileName(x), Path.GetFileName(y)));
					foreach (string file in files)
					{
						string path = file;
						string name = Path.GetFileNameWithoutExtension(path);
						devices.Add(new DsDevice(name, new DsMoniker(delegate { return new CameraFilter(path, name); })));
					}
				}
			}
			else if (category == FilterCategory.VideoCompressorCategory)
			{
				devices.Add(new DsDevice(CompressorFilter.MjpegName, new DsMoniker(delegate { return new CompressorFilter(true); })));
				devices.Add(new DsDevice(CompressorFilter.RawName, new DsMoniker(delegate { return new CompressorFilter(false); })));
			}
			return devices.Count > 0;
		}
	}

	public class DsDevice
	{
		private readonly string name_;
		private readonly IMoniker mon_;

		public DsDevice(string name, IMoniker mon)
		{
			name_ = name;
			mon_ = mon;
		}

		public string Name { get { return name_; } }
		public IMoniker Mon { get { return mon_; } }
	}

	// A moniker whose BindToObject makes a new filter of its device; nothing else of IMoniker is used.
	internal class DsMoniker : IMoniker
	{
		private readonly Func<object> create_;

		public DsMoniker(Func<object> create)
		{
			create_ = create;
		}

		public void BindToObject(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riidResult, out object ppvResult)
		{
			// pbc, pmkToLeft and riidResult are ignored here, and a new filter object is returned
			// whatever interface is asked for. A real device moniker returns the interface named
			// by riidResult and fails when the filter lacks it.
			ppvResult = create_();
		}

		public void GetClassID(out Guid pClassID) { throw new NotImplementedException(); }
		public int IsDirty() { throw new NotImplementedException(); }
		public void Load(IStream pStm) { throw new NotImplementedException(); }
		public void Save(IStream pStm, bool fClearDirty) { throw new NotImplementedException(); }
		public void GetSizeMax(out long pcbSize) { throw new NotImplementedException(); }
		public void BindToStorage(IBindCtx pbc, IMoniker pmkToLeft, ref Guid riid, out object ppvObj) { throw new NotImplementedException(); }
		public void Reduce(IBindCtx pbc, int dwReduceHowFar, ref IMoniker ppmkToLeft, out IMoniker ppmkReduced) { throw new NotImplementedException(); }
		public void ComposeWith(IMoniker pmkRight, bool fOnlyIfNotGeneric, out IMoniker ppmkComposite) { throw new NotImplementedException(); }
		public void Enum(bool fForward, out IEnumMoniker ppenumMoniker) { throw new NotImplementedException(); }
		public int IsEqual(IMoniker pmkOtherMoniker) { throw new NotImplementedException(); }
		public void Hash(out int pdwHash) { throw new NotImplementedException(); }
		public int IsRunning(IBindCtx pbc, IMoniker pmkToLeft, IMoniker pmkNewlyRunning) { throw new NotImplementedException(); }
		public void GetTimeOfLastChange(IBindCtx pbc, IMoniker pmkToLeft, out FILETIME pFileTime) { throw new NotImplementedException(); }
		public void Inverse(out IMoniker ppmk) { throw new NotImplementedException(); }
		public void CommonPrefixWith(IMoniker pmkOther, out IMoniker ppmkPrefix) { throw new NotImplementedException(); }
		public void RelativePathTo(IMoniker pmkOther, out IMoniker ppmkRelPath) { throw new NotImplementedException(); }
		public void GetDisplayName(IBindCtx pbc, IMoniker pmkToLeft, out string ppszDisplayName) { throw new NotImplementedException(); }
		public void ParseDisplayName(IBindCtx pbc, IMoniker pmkToLeft, string pszDisplayName, out int pchEaten, out IMoniker ppmkOut) { throw new NotImplementedException(); }
		public int IsSystemMoniker(out int pdwMksys) { throw new NotImplementedException(); }
	}
}
