using System;
using WingSALD_II.SALDDefine;

namespace WingSALD_II.LowUtility
{
    /// <summary>
    /// Time zone formatting for logged readings.
    /// </summary>
    public static class TimeTool
    {
        /// <summary>
        /// Gives the UTC offset of the time as +09:00, -05:00 or +00:00.
        /// </summary>
        public static void GetTimezoneExtFmt(DateTimeOffset Date, out string TimezoneExt)
        {
            TimezoneExt = Date.ToString("zzz", SALDDefines.SALDFixedCulture);
        }
    }
}
