/*
 * Runs configured formulas on repeating schedules with one shared System.Timers.Timer.
 * StartIndependentThread replaces the task list with one IndependentThreadTask per entry and
 * starts the timer at the shortest task interval. Each tick stops the timer and runs every due
 * task whose daily window and weekend rule allow it. It reschedules each task it checks, restarts
 * the timer, and then sets the interval to the time left until the earliest next execution. Stop
 * signals cancellation, clears the tasks and stops the timer. The task list and timer are static
 * and are used from the timer's Elapsed thread.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.UI.Windows.Workstation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.UI.AppCode.Managers
{
    public static class IndependentThreadManager
    {
        /// <summary>
        /// Created once and reused by later StartIndependentThread calls, so the Elapsed handler is
        /// attached only once.
        /// </summary>
        public static System.Timers.Timer timer;
        private static IndependentThreadRepository independentThreadRepository = new IndependentThreadRepository();
        private static List<IndependentThreadTask> Tasks = new List<IndependentThreadTask>();

        public static dynamic mainWindow;
        public static void StartIndependentThread(object window, List<IndependentThread> independentThreadList)
        {
            mainWindow = window; // Store the reference

            // Earlier tasks are discarded, and each new task first becomes due one full interval
            // after this call.
            Tasks.Clear();
            foreach (var task in independentThreadList)
            {
                Tasks.Add(new IndependentThreadTask(task));
            }

            if (timer == null)
            {
                timer = new System.Timers.Timer();
                timer.Elapsed += PerformIndependentThread;
            }

            // Set the interval to the smallest task interval
            if (Tasks.Count > 0)
                timer.Interval = Tasks.Min(p => p.IntervalInMilliSecond);
            else
                timer.Interval = 1000;

            // With an empty list the timer still starts at 1 second; that first tick finds no
            // task, and SetTimerInterval stops it.
            timer.Start();
        }

        private static void PerformIndependentThread(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                LogHelper.LogMessage("Independent thread elapsed event is called. Due Tasked=" + Tasks.Count(p => p.IsDue()).ToString(), "", "PerformIndependentThread");
                // The timer stays stopped while due tasks run and is restarted in finally, even
                // when a formula throws.
                timer.Stop();
                var dueTasks = Tasks.Where(p => p.IsDue()).ToList();
                foreach (var task in dueTasks)
                {
                    DateTime now = DateTime.Now;
                    bool isWeekEnd = (now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday);
                    // The window is today's date joined with the StartTime and EndedTime strings.
                    // Example: 22:00 to 06:00 parses with an end earlier than the start, so the
                    // end moves to 06:00 tomorrow and a check at 23:00 falls inside the window.
                    var fromTime = now.ToShortDateString() + " " + task.IndependentThread.StartTime;
                    var toTime = now.ToShortDateString() + " " + task.IndependentThread.EndedTime;

                    DateTime fromDate;
                    DateTime.TryParse(fromTime, out fromDate);
                    DateTime toDate;
                    DateTime.TryParse(toTime, out toDate);

                    if (toDate < fromDate)
                        toDate = toDate.AddDays(1);
                    if (now < fromDate || now > toDate)
                    {
                        // A task outside its window is still rescheduled, so it is checked again
                        // one interval later rather than on every tick.
                        task.UpdateNextExecutionTime();
                        continue;
                    }
                    if (task.IndependentThread.IsExcludeWeekend && isWeekEnd)
                    {
                        task.UpdateNextExecutionTime();
                        continue;
                    }
                    // The formula runs by name with no arguments, on the timer thread, before the
                    // next task is checked.
                    ActionFormulaHelper.ExecuteFormula(task.IndependentThread.FormulaName, null, null, ActionFormulaType.IndependentThread);
                    task.UpdateNextExecutionTime();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception in Independent Thread: " + ex.ToString(), "", "PerformIndependentThread");
            }
            finally
            {
                timer.Start();
            }

            // Adjust interval for the next check
            SetTimerInterval();
        }
      

        /// <summary>
        /// Uses the earliest NextExecutionTime. Example: a task due in 90 s gives an interval of
        /// 90000 ms. If that time has already passed, the interval is left as it is. With no tasks,
        /// for example after Stop clears them during a tick, the timer is stopped. Setting Interval
        /// on a running System.Timers.Timer restarts its count.
        /// </summary>
        private static void SetTimerInterval()
        {
            
             var nextTask =  Tasks.OrderBy(t => t.NextExecutionTime).FirstOrDefault() ;
             if (nextTask != null ) {
              double timeToNextExecution = (nextTask.NextExecutionTime - DateTime.Now).TotalMilliseconds;
             if (timeToNextExecution > 0)
             {
             timer.Interval = timeToNextExecution;
                }
             } else
            {
                timer.Interval = 10000;
                timer.Stop();
            }
            
        }
        /// <summary>
        /// Sets Config.CancelIndependentThreadFormula before clearing the tasks. The null check
        /// covers a timer that was never started.
        /// </summary>
        public static void Stop()
        {
            Config.CancelIndependentThreadFormula.Set();
            Tasks.Clear();
            if (timer == null)
            {
                return;
            }
            timer.Stop();            
        }
    }

    /// <summary>
    /// Converts a configured interval into milliseconds and tracks when the task is next due.
    /// </summary>
    public class IndependentThreadTask
    {
        public IndependentThread IndependentThread { get; set; }        
        public long IntervalInMilliSecond { get; set; }
        public DateTime NextExecutionTime { get; private set; }

        public IndependentThreadTask(IndependentThread independentThread)
        {
            IndependentThread = independentThread;
            // IntervalInHrsMins must have a value, or .Value throws. Units other than "Hours" or
            // "Mins" are taken as seconds. Example: 2 Hours is 2×3600×1000 = 7,200,000 ms, and 15
            // Mins is 900,000 ms.
            IntervalInMilliSecond = independentThread.IntervalInHrsMins.Value;
            if (independentThread.Interval == "Hours")
            {
                IntervalInMilliSecond *= 3600; // Convert hours to seconds
            }
            else if (independentThread.Interval == "Mins")
            {
                IntervalInMilliSecond *= 60; // Convert minutes to seconds
            }
            IntervalInMilliSecond *= 1000; // Convert to milliseconds
            NextExecutionTime = DateTime.Now.AddMilliseconds(IntervalInMilliSecond);
        }

        public void UpdateNextExecutionTime()
        {
            // Measured from the moment of the call, not from the previous due time, so time spent
            // running formulas pushes later runs back.
            NextExecutionTime = DateTime.Now.AddMilliseconds(IntervalInMilliSecond);
        }

        public bool IsDue()
        {
            return DateTime.Now >= NextExecutionTime;
        }
    }
}
