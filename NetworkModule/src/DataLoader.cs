/*
 * Wraps one unit of background work with an Activated flag that DataLoadingManager reads to decide
 * whether the loader still needs to run. The flag is set on construction and by SetActivateFlag,
 * and cleared once WorkLoading has run the work.
 */
using System.ComponentModel;

namespace NetworkModule
{
    public class DataLoader
    {
        public bool Activated { get; private set; }

        private event DoWorkEventHandler workTask;
        public System.Action OnCompleted;

        public DataLoader(DoWorkEventHandler work)
        {
            workTask = work;
            this.Activated = true;
        }

        public void WorkLoading(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (workTask != null)
                    workTask(sender, e);
            }
            finally
            {
                // Cleared only after the work returns or throws, so the manager treats the loader
                // as still running until then.
                Activated = false;
            }
        }

        public void SetActivateFlag()
        {
            Activated = true;
        }
    }

    //===================================================================================
    public class DataLoaderPack
    {
        public readonly DataLoader m_DataLoader;
        public bool bLoadCompleted { get; private set; }
        public DataLoaderPack(DataLoader dataloader)
        {
            this.m_DataLoader = dataloader;
        }
    }
}
