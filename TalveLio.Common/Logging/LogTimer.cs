/*
 * Carries one timing measurement for LogService.Timer and Title: a level, the process, class and
 * method names, a message, and a Stopwatch whose elapsed milliseconds are copied into milliseconds
 * on Stop. Start, Stop and SetMsg return the same object so calls can chain, e.g. passing
 * t.Stop("done") straight to Timer.
 */
namespace TalveLio.Common.Logging
{
    using System.Diagnostics;

    public class LogTimer
    {

        /// <summary>
        /// Accumulates across Start/Stop pairs; only Reset brings it back to zero.
        /// </summary>
        private Stopwatch sw = new Stopwatch();

        public short level = 0;

        public string processName = "";

        public string className = "";

        public string methodName = "";

        public string message = "";

        /// <summary>
        /// Set only by Stop, so it stays 0 until Stop has been called.
        /// </summary>
        public long milliseconds = 0;

        public LogTimer(short level, string processName, string className, string methodName)
        {
            this.level = level;
            // A null processName falls back to methodName so the title column is not empty.
            if( processName == null)
            {
                this.processName = methodName;
            }
            else
            {
               this.processName = processName;
            }
            this.className = className;
            this.methodName = methodName;
        }

        public string MethodName
        {
            get
            {
                return methodName;
            }
            set
            {
                methodName = value;
            }
        }
        public string ProcessName
        {
            get
            {
                return processName;
            }
            set
            {
                processName = value;
            }
        }
        public string ClassName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }

        public LogTimer SetMsg(string message)
        {
            this.message = message;
            return this;
        }
        public LogTimer Start(string message)
        {
            this.message = message;
            sw.Start();
            return this;
        }
        public LogTimer Start()
        {
            sw.Start();
            return this;
        }
        public LogTimer Stop()
        {
            // Passing null keeps the current message.
            return Stop(null);
        }
        public LogTimer Stop(string message)
        {
            sw.Stop();
            if( message != null )
            {
                this.message = message;
            }
            milliseconds = sw.ElapsedMilliseconds;
            return this;
        }

        public void Reset()
        {
            // Only the stopwatch is zeroed; milliseconds keeps its last value until the next Stop.
            sw.Reset();
        }

    }
}
