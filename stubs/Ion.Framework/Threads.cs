// Stand-in for the Ion server's thread and CPU managers (Ion.Framework.Core): pool threads are plain
// background threads.
using System.Collections.Generic;
using System.Threading;

namespace Ion.Framework.Core
{
    public class ThreadManager
    {
        private static readonly ThreadManager s_Instance = new ThreadManager();
        private readonly Dictionary<int, Thread> m_Threads = new Dictionary<int, Thread>();
        private int m_NextId;

        public static ThreadManager GetInstance()
        {
            return s_Instance;
        }

        public int SystemThreadPoolId
        {
            get { return 0; }
        }

        public int GetPoolThread(int pool, string name, ThreadStart start)
        {
            return GetPoolThread(pool, name, start, false);
        }

        public int GetPoolThread(int pool, string name, ThreadStart start, bool autoStart)
        {
            int id = Add(new Thread(start) { Name = name, IsBackground = true });
            if (autoStart)
            {
                StartThread(id);
            }
            return id;
        }

        public int GetPoolThread(int pool, string name, ParameterizedThreadStart start)
        {
            return Add(new Thread(start) { Name = name, IsBackground = true });
        }

        public int GetPoolThread(int pool, string name, ParameterizedThreadStart start, bool autoStart, object state)
        {
            int id = GetPoolThread(pool, name, start);
            if (autoStart)
            {
                StartThread(id, state);
            }
            return id;
        }

        public void StartThread(int id)
        {
            Get(id).Start();
        }

        public void StartThread(int id, object state)
        {
            Get(id).Start(state);
        }

        /// <summary>Lets the thread end by itself for a moment, then aborts it (when blocked in a socket call, say).</summary>
        public void StopThread(int id)
        {
            Thread thread = Get(id);
            lock (m_Threads)
            {
                m_Threads.Remove(id);
            }
            if (thread.ThreadState != ThreadState.Unstarted && !thread.Join(300))
            {
                thread.Abort();
            }
        }

        private int Add(Thread thread)
        {
            lock (m_Threads)
            {
                m_Threads[++m_NextId] = thread;
                return m_NextId;
            }
        }

        private Thread Get(int id)
        {
            lock (m_Threads)
            {
                return m_Threads[id];
            }
        }
    }

    public class CpuManager
    {
        private static readonly CpuManager s_Instance = new CpuManager();

        public static CpuManager GetInstance()
        {
            return s_Instance;
        }
    }
}
