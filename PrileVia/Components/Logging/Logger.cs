// Logging function library. 
#region Using directives

using System;

using Microsoft.Practices.EnterpriseLibrary.Logging;

using System.Diagnostics;
using System.Reflection;

#endregion

namespace PrileVia.Components.Logging
{
    /// <summary>
    /// Writes log entries through the Enterprise Library logger. Each public method can format its
    /// message with string.Format, finds the calling method from the stack, and passes both to
    /// LogMessage. LogMessage tags the entry with a title and a priority: 0 for info, 1 for warning
    /// and 2 for error. LogEnter and LogLeave go through LogInfo with fixed titles. Exceptions
    /// raised while LogMessage builds or writes an entry are caught there and go only to the debug
    /// output.
    /// </summary>
    public sealed class Logger
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, since all members are
        /// static.
        /// </summary>
        private Logger() { }

        /// <summary>
        /// Unlike the public methods, this overload takes the method name from its caller instead
        /// of reading the stack.
        /// </summary>
        private static void LogMessage(string method, int priority, string title, string message, params object[] values)
        {
            if (null != values)
            {
                message = string.Format(message, values);
            }
            LogMessage(method, priority, title, message);

        }

        /// <summary>
        /// The stored message has the form "Method: (Namespace.Type.Name) - text". Debug.Write runs
        /// only in debug builds, so elsewhere a failed write leaves no trace.
        /// </summary>
        private static void LogMessage(string method, int priority, string title, string message)
        {
            try 
            {
                LogEntry logevent = new LogEntry();
                string fmsg = string.Format("Method: ({0}) - {1}", method, message);
                logevent.Title = title;
                logevent.Priority = priority;
                logevent.Message = fmsg;
         
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(logevent);
            }
            catch (Exception ex)
            {
                Debug.Write("Error " + ex.Message);
            }

        }

        /// <summary>
        /// Frame 0 is this method and frame 1 is the public Log method that called it, so frame 2
        /// is the code that called that Log method. The result is that frame's declaring type full
        /// name, a dot and the method name.
        /// </summary>
        private static string GetCallingMethodName()
        {
            StackFrame stackFrame = new StackFrame(2);
            MethodBase methodBase = stackFrame.GetMethod();
            Type type = methodBase.DeclaringType;
            return string.Format("{0}.{1}"
                                    , type.FullName
                                    , methodBase.Name);
        }

        public static void LogEnter()
        {
            // Here GetCallingMethodName runs inside LogEnter, so it yields LogEnter's caller.
            // LogInfo then reads the stack again and finds LogEnter, so the entry's Method part
            // names Logger.LogEnter while the message text names the entered method.
            LogInfo("ENTERING", "Entering {0}", GetCallingMethodName());

        }
        public static void LogLeave()
        {
            LogInfo("LEAVING", "Leaving {0}", GetCallingMethodName());
        }
        public static void LogInfo(string title, string message, params object[] values)
        {
            // With no extra arguments, params passes an empty array rather than null, so the
            // message still goes through string.Format and any braces in it are parsed as format
            // items.
            if (null != values)
            {
                message = string.Format(message, values);
            }
            LogMessage(GetCallingMethodName(), 0, title, message);
        }
        public static void LogWarning(string title, string message, params object[] values)
        {
            if (null != values)
            {
                message = string.Format(message, values);
            }
            LogMessage(GetCallingMethodName(), 1, title, message);
        }
        public static void LogError(string title, string message, params object[] values)
        {
            if (null != values)
            {
                message = string.Format(message, values);
            }
            LogMessage(GetCallingMethodName(), 2, title, message);
        }
    }
}
