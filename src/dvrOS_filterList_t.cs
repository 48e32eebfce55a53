/*
 * Describes a fixed-layout block for native interop that holds a filter count, an error code and
 * sixteen filter entries.
 */
using System;
using System.Runtime.InteropServices;

namespace PelnoVo
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class dvrOS_filterList_t
    {
        public Int64 nFilters;
        public Int64 errCode;
        /// <summary>
        /// The marshaller copies exactly 16 inline entries, so the array length must stay 16.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public dvrOS_filter_t[] filterArray = new dvrOS_filter_t[16];
    }
}
