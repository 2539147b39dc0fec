using System.Globalization;

namespace WingSALD_II.SALDDefine
{
    /// <summary>
    /// Definitions shared across the application.
    /// </summary>
    public static class SALDDefines
    {
        /// <summary>
        /// The culture numbers and dates are written in, whatever the machine's locale.
        /// </summary>
        public static readonly CultureInfo SALDFixedCulture = CultureInfo.InvariantCulture;
    }
}
