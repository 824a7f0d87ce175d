/*
 * Turns messages and exceptions into status entries carrying this import's plugin identifier and
 * code 0, at error, warning or info severity, and passes them to the reader plugin's log.
 */
using System;
using System.Windows.Forms;

using LANRITEC.Core;
using LANRITEC.Core.Runtime;



namespace LANRITEC.Import.ExcelAutoShapes
{
    public class LogHelper
    {
        public LogHelper()
        {
        }
        public static void Exception(Exception e)
        {
            // The parentheses are always added, so an exception with no inner exception reads like
            // Bad file() and one with an inner exception reads like Bad file(inner text).
            string inner = "";
            if (e.InnerException != null)
            {
                inner = e.InnerException.Message;
            }
            IStatus status = new Status(
                             StatusSeverities.Error,
                             "LANRITEC.Import.ExcelAutoShapes",
                              0,
                              e.Message + "(" + inner + ")", null);
            // Only the outer and the first inner message survive; deeper inner exceptions and the
            // stack trace are not passed on.
            LogHelper.Log(status);
        }

        public static void Log(IStatus status)
        {
            ExcelFlowReaderPlugin.Plugin.Log(status);
        }
        public static void Info(String message)
        {
            ExcelFlowReaderPlugin.Plugin.Log(new Status(
                             StatusSeverities.Info,
                             "LANRITEC.Import.ExcelAutoShapes",
                              0,
                              message, null));        
        }
        public static void Warning(String message)
        {
            ExcelFlowReaderPlugin.Plugin.Log(new Status(
                             StatusSeverities.Warning,
                             "LANRITEC.Import.ExcelAutoShapes",
                              0,
                              message, null));
        }
        public static void Error(String message)
        {
            ExcelFlowReaderPlugin.Plugin.Log(new Status(
                             StatusSeverities.Error,
                             "LANRITEC.Import.ExcelAutoShapes",
                              0,
                              message, null));
        }
    }
}
