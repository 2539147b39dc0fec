using System;
using WingSALD_II.SALDDefine;

namespace WingSALD_II.JMEUtility.Example
{
    /// <summary>
    /// Logs one reading and shows the message for a status code, as a calling program does:
    /// Example.exe TEMPERATURE SETPOINT STATUS [LOGFILE]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The spec a calling program hands in, supplying the log's location.
        /// </summary>
        private class LogFileSpec : IJulaboMESpec
        {
            public string CellTempLogFileCurrentPath { get; set; }
        }

        private static void Main(string[] args)
        {
            double Temperature = double.Parse(args[0], SALDDefines.SALDFixedCulture);
            double SetPoint = double.Parse(args[1], SALDDefines.SALDFixedCulture);
            int Status = int.Parse(args[2], SALDDefines.SALDFixedCulture);
            // Without LOGFILE no spec is set, and the log goes beside the executable.
            if (args.Length > 3)
            {
                JulaboMELogUtility.SetSettingsSpec(new LogFileSpec { CellTempLogFileCurrentPath = args[3] });
            }

            bool Logged = JulaboMELogUtility.LogOutputTempratureCell(Temperature, DateTimeOffset.Now, SetPoint);
            Console.WriteLine(Logged ? "Reading logged." : "Reading not logged.");

            string Message;
            if (JulaboMEStatusUtility.Instance.JMELUStatus.StatusMessageDic.TryGetValue(Status, out Message))
            {
                Console.WriteLine("Status: " + Message);
            }
            else
            {
                Console.WriteLine("Status: unknown code " + Status);
            }
        }
    }
}
