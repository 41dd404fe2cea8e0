/*
 * A result activity that takes a source path, an image name, and the running BackgroundWorker with
 * its DoWork arguments. Its Execute returns a Boolean, which LogoEditView stores as the worker
 * result and treats as success or failure.
 */
using System;
using System.ComponentModel;
using System.Timers;
using ValraVia.Activities.Support;

namespace ValraVia.Tool
{
    public class CopyImageFileActivity : IResultActivity<Boolean>
    {
        /// <summary>
        /// Assigned by the caller before Execute; LogoEditView's DoWork handler passes its own
        /// worker and event arguments here.
        /// </summary>
        public BackgroundWorker backgroundWorker;
        public DoWorkEventArgs doWorkEventArgs;

        public String FileToCopy { get; set; }
        public String ImageName { get; set; }

        public Boolean Execute()
        {
            return true;
        }

        /// <summary>
        /// Returns true for any arguments.
        /// </summary>
        private Boolean WaitUntilUnlocked(string fileName, string imageName, bool IsFileLock)
        {
            return true;
        }
    }
}
