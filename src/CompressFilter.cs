/*
 * Wraps one DirectShow video compressor device so its name can be listed before any COM filter
 * exists. The moniker is bound to an IBaseFilter only when createBaseFilter is called.
 */
using System;
using DShowNET.Device;
using DShowNET;
using System.Runtime.InteropServices;

namespace com.bridenia.ARPLA
{
    class CompressFilter
    {
        private string name_;
        private DsDevice device_;
        private IBaseFilter baseFilter;

        public string Name { get { return name_; } }
        public IBaseFilter BaseFilter { get { return baseFilter; } }

        public CompressFilter(DsDevice device)
        {
            device_ = device;
            name_ = device.Name;
            baseFilter = null;
            if (name_ == null)
            {
                name_ = "CompressorFilter";
            }
        }

        /// <summary>
        /// Each call binds the moniker again and replaces BaseFilter. Until the first call,
        /// BaseFilter stays null.
        /// </summary>
        public void createBaseFilter()
        {
            Guid baseGuid = typeof(IBaseFilter).GUID;
            object objfilter = null;
            device_.Mon.BindToObject(null, null, ref baseGuid, out objfilter);
            baseFilter = (IBaseFilter)objfilter;
        }
    }
}
