/*
 * Runs DataLoader jobs one at a time from a FIFO queue, through one shared instance and a fresh
 * BackgroundWorker for each job. AddLoadingQueue enqueues under a lock and then calls
 * ExecuteQueue, which starts the next activated loader only when the current one has finished. The
 * worker's completion handler calls the loader's OnCompleted, forwards the event and calls
 * ExecuteQueue again, so the queue drains itself. A loader counts as finished once its WorkLoading
 * clears Activated, and loaders still inactive when they reach the front of the queue are dropped
 * without running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace NetworkModule
{
    /// <summary>
    /// 여러개의 Thread Task를 서로 동시에 Run하지 못하게 각 Task를 실행한다. 
    /// 즉, 한번에 하나의 Task만 실행되도록 한다.
    /// </summary>
    public class DataLoadingManager
    {
        #region Singleton 패턴 관련

        private static DataLoadingManager _instance;

        public static DataLoadingManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DataLoadingManager();
                return _instance;
            }
        }
        #endregion

        private Queue<DataLoader> m_LoadingQueue = new Queue<DataLoader>();
        private System.ComponentModel.BackgroundWorker m_bgworker;
        private object m_QueueLocker = new object();

        private DataLoader m_CurrentLoader;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<RunWorkerCompletedEventArgs> WorkerCompleted;

        public bool IsBusy
        {
            get
            {
                // Counts queued loaders too, including ones that will later be dropped as
                // inactive.
                return (m_bgworker != null && m_bgworker.IsBusy) || 0 < m_LoadingQueue.Count;
            }
        }

        /// <summary>
        /// LoadingQueue에 추가한다.
        /// </summary>
        public void AddLoadingQueue(DataLoader loader, bool bReload)
        {
            Monitor.Enter(m_QueueLocker);
            try
            {
                // A loader that is already waiting or currently running is not queued twice. With
                // bReload, a loader that has finished is re-armed, so it runs again instead of
                // being dropped.
                if (!m_LoadingQueue.Contains(loader) && m_CurrentLoader != loader)
                {
                    if (bReload == true)
                    {
                        loader.SetActivateFlag();
                    }
                    m_LoadingQueue.Enqueue(loader);
                }
            }
            finally
            {
                Monitor.Exit(m_QueueLocker);
            }
            // Called after the lock is released; ExecuteQueue takes the lock again itself.
            ExecuteQueue();
        }

        public void ExecuteQueue()
        {
            DataLoader nextLoader = null;

            Monitor.Enter(m_QueueLocker);
            try
            {
                // 현재 실행 중인 LoadTask가 있으면 Return
                if (m_CurrentLoader != null && m_CurrentLoader.Activated == true)
                    return;

                // Queue에서 실행할 LoadTask를 찾는다
                while (0 < m_LoadingQueue.Count)
                {
                    // Loaders whose Activated flag is false are discarded here. The loop stops at
                    // the first active loader, or leaves nextLoader null once the queue is empty.
                    nextLoader = m_LoadingQueue.Peek();
                    m_LoadingQueue.Dequeue();

                    if (nextLoader != null)
                    {
                        if (nextLoader.Activated == true)
                            break;
                        else
                            nextLoader = null;
                    }
                }

                // m_CurrentLoader is set even when it is null, so the next call can go ahead
                // without waiting.
                m_CurrentLoader = nextLoader;

                if (nextLoader == null)
                    return;

                // The loader's WorkLoading runs as DoWork, so its work delegate receives this
                // worker as sender and can use it to report progress or to see a cancel request.
                m_bgworker = new BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
                m_bgworker.DoWork += new DoWorkEventHandler(nextLoader.WorkLoading);
                m_bgworker.ProgressChanged += new ProgressChangedEventHandler(dataloader_ProgressChanged);
                // The loader that ran on this worker is captured here, so its OnCompleted is called
                // even if another loader has become current by the time the worker completes.
                m_bgworker.RunWorkerCompleted += (s, args) =>
                {
                    if (nextLoader.OnCompleted != null)
                    {
                        nextLoader.OnCompleted();
                    }
                };
                m_bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(dataloader_RunWorkerCompleted);
                m_bgworker.RunWorkerAsync();
            }
            finally
            {
                Monitor.Exit(m_QueueLocker);
            }
        }

        public void CancelQueue()
        {
            if (m_bgworker != null && m_bgworker.IsBusy)
            {
                // Pending loaders are dropped, but the running one only gets a cancel request,
                // which its own work has to notice.
                lock (m_QueueLocker)
                {
                    m_LoadingQueue.Clear();
                }
                m_bgworker.CancelAsync();
            }
        }


        #region System
        void dataloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(sender, e);
            }
        }

        void dataloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (WorkerCompleted != null)
            {
                WorkerCompleted(sender, e);
            }

            // Starting the next loader here is what keeps the queue moving after each job.
            ExecuteQueue();
        }
        #endregion // End of System
    }
}
