/*
 * Runs a caller-supplied callback on a worker thread while a borderless form shows progress from a
 * shared ProgressInfo. Begin resets progress and the finished flag, queues execute_task on
 * MultiThreadManager and starts timer1. The callback receives the form and updates progress
 * through it. execute_task stores the callback's return value in OutputParam, then sets finished.
 * Each timer tick copies Max, Cur and Message into the controls, and closes the form once IsOver
 * and finished are both true.
 */
using System;
using Obremex.CommonLib.App;

namespace Obremex.LuckyDraw.UI
{
    /// <summary>
    /// Written by the callback on the worker thread and read by the timer on the UI thread. IsOver
    /// alone does not close the form.
    /// </summary>
    public class ProgressInfo
    {
        public bool IsOver { get; set; }

        public int Max { get; set; }

        public int Cur { get; set; }

        public string Message { get; set; }
    }

    public partial class WaitForm : System.Windows.Forms.Form
    {
        private MultiThreadManager mtmExecute = new MultiThreadManager();


        public WaitForm()
        {
            InitializeComponent();
        }

        public ProgressInfo progress { get; set; }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The form closes only once the callback has returned and OutputParam holds its result.
            if (progress.IsOver && finished)
            {
                Close();
                timer1.Stop();
            }

            progressBar.Maximum = progress.Max;

            progressBar.Value = progress.Cur;

            lblText.Text = progress.Message;
        }

        public object InputParam { get; set; }

        public object OutputParam { get; set; }

        /// <summary>
        /// Set on the worker thread and polled by the timer, so it is volatile to make the write
        /// visible to the UI thread.
        /// </summary>
        private volatile bool finished;

        public delegate object CallbackFunction(WaitForm form);

        public CallbackFunction Function { get; set; }

        public void Begin(CallbackFunction function)
        {
            progress = new ProgressInfo();
            finished = false;

            Function = function;

            mtmExecute.UseSingleThread = true;
            // Runs execute_task once with this form as its parameter, on the manager's single
            // thread.
            mtmExecute.AddThread(execute_task, this, 1, null, this);
            mtmExecute.Start();

            timer1.Start();
        }

        public bool execute_task(object param)
        {
            WaitForm form = param as WaitForm;
            // OutputParam is assigned before finished, so once the timer sees finished the result
            // is already in place.
            OutputParam = form.Function(form);
            finished = true;

            return false;
        }
    }
}
