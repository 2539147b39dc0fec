using System;
using WingSALD_II.SALDDefine;

namespace WingSALD_II.LowUtility
{
    /// <summary>
    /// Date and time formatting for logged readings.
    /// </summary>
    public static class DateTimeUtil
    {
        /// <summary>
        /// The written forms of a measurement time.
        /// </summary>
        public enum MeasDateTimeType
        {
            /// <summary>yyyy/MM/dd HH:mm:ss</summary>
            MeasDateTime,
            /// <summary>yyyyMMddHHmmss</summary>
            STKF
        }

        /// <summary>
        /// Gives the time's own clock time, not converted to another zone, in the fixed culture.
        /// </summary>
        public static string MeasDateTimeStr(DateTimeOffset Date, MeasDateTimeType Type)
        {
            string format = Type == MeasDateTimeType.STKF ? "yyyyMMddHHmmss" : "yyyy/MM/dd HH:mm:ss";
            return Date.ToString(format, SALDDefines.SALDFixedCulture);
        }
    }
}
