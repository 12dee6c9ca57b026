/*
 * Runs log output on a background thread. info, debug, warn and error append entries to a
 * synchronized queue, and the thread started by start() writes the oldest entry through the
 * subclass's logWrite, then removes it. end() sets the stop flag and waits until run has written
 * the remaining entries and called close(). Entries are accepted only between start() and end().
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Quarivex.lib.log
{
    public abstract class Logger
    {
        /// <summary>
        /// Queue shared between the calling threads and the logger thread. run always writes index
        /// 0 and then removes it, so entries go out in arrival order.
        /// </summary>
        protected SynchronizedCollection<LoggerInfo> logList;
        protected bool bTerminated;
        private Thread loggerThread;

        public abstract void logWrite(LoggerInfo loggerInfo);
        public abstract void close();

        public bool IsStart { get; private set; }

        public void info(string text)
        {
            if (!bTerminated)
            {
                LoggerInfo loggerInfo = new LoggerInfo(LogLevel.info, text);
                logList.Add(loggerInfo);
            }
        }
        public void debug(string text)
        {
            if (!bTerminated)
            {
                LoggerInfo loggerInfo = new LoggerInfo(LogLevel.debug, text);
                logList.Add(loggerInfo);
            }
        }
        public void warn(string text)
        {
            if (!bTerminated)
            {
                LoggerInfo loggerInfo = new LoggerInfo(LogLevel.warn, text);
                logList.Add(loggerInfo);
            }
        }
        /// <summary>
        /// Records only the stack trace, not the message or the exception type. For an exception
        /// that was never thrown the trace is null.
        /// </summary>
        public void error(Exception e)
        {
            if (!bTerminated)
            {
                LoggerInfo loggerInfo = new LoggerInfo(LogLevel.error, e.StackTrace);
                logList.Add(loggerInfo);
            }
        }

        public Logger()
        {
            logList = new SynchronizedCollection<LoggerInfo>();
            // Starts in the terminated state, so messages logged before start() are dropped.
            bTerminated = true;
            IsStart = false;
        }
        
        public void start()
        {
            bTerminated = false;
            loggerThread = new Thread(new ThreadStart(this.run));
            loggerThread.Start();

            IsStart = true;
        }
        public void run()
        {
            while (!bTerminated)
            {
                while (logList.Count > 0)
                {
                    try
                    {
                        // A failing logWrite is swallowed and its entry is still removed, so one
                        // bad entry cannot stall the queue.
                        logWrite(logList[0]);
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        logList.RemoveAt(0);
                    }
                    catch { }
                    // Leaves the inner loop promptly after end(), and the final loop below writes
                    // whatever remains.
                    if (bTerminated)
                        break;
                }
                // Polls every 100 ms, and DoEvents pumps Windows messages for this thread.
                Thread.Sleep(100);
                Application.DoEvents();
            }
            //scrapping前にログの取り残しがないかの確認
            while (logList.Count > 0)
            {
                try
                {
                    logWrite(logList[0]);
                }
                catch (Exception)
                { }
                try
                {
                    logList.RemoveAt(0);
                }
                catch {}
            }
            try
            {
                // close runs on the logger thread after the last entry. IsStart turns false only
                // after that, which is the signal end waits for.
                close();
            }
            catch { }

            IsStart = false;
        }
        /// <summary>
        /// Blocks the caller, polling every 100 ms and pumping messages, until the thread ends or
        /// IsStart turns false. If start was never called, it only clears IsStart.
        /// </summary>
        public void end()
        {
            if (loggerThread == null)
            {
                IsStart = false;
                return;
            }
            else
            {
                //中断
                if (!IsStart)
                    return;
                bTerminated = true;
                while (loggerThread.IsAlive && IsStart)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
        }
    }

    public class LoggerInfo
    {
        public DateTime logDate { get; private set; }
        public string content { get; set; }
        public LogLevel level { get; private set; }

        public LoggerInfo(LogLevel level, string content)
        {
            this.content = content;
            this.level = level;
            // The timestamp is local time at the moment of logging, not the time logWrite writes
            // the entry.
            logDate = DateTime.Now;
        }
    }
}
