/*
 * Supplies the current cell temperature log file path that JulaboMELogUtility reads.
 */
namespace WingSALD_II.JMEUtility
{
    public interface IJulaboMESpec
    {
        string CellTempLogFileCurrentPath { get; }
    }
}
