using System.Diagnostics;

namespace WingSALD_II.Logger.Loggers
{
    /// <summary>
    /// Writes the service's diagnostic messages through System.Diagnostics.Trace.
    /// </summary>
    public static class ServiceLogger
    {
        public static void Debug(string Message)
        {
            Trace.WriteLine(Message, "Debug");
        }
    }
}
