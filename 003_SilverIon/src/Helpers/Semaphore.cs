/*
 * A counting semaphore built on Monitor. m_Count holds the free units, kept between zero and
 * m_MaxCount and guarded by m_SyncLock. Acquire waits on m_SyncLock until a unit is free, while
 * Release, TryRelease and ReleaseAll add units and wake all waiters. A second monitor,
 * m_StarvationLock, is pulsed when the count reaches zero so that WaitForStarvation can block
 * until every unit is taken. AcquireAll takes the units one by one under a shared deadline and
 * returns them on failure.
 */
using System;
using System.Threading;


namespace SilverIon.Helpers
{
    public sealed class Semaphore
    {
        // member definitions
        private int m_Count;
        /// <summary>
        /// Set once in the constructor and never changed, so it is read without locking.
        /// </summary>
        private int m_MaxCount;
        private readonly object m_SyncLock;
        private readonly object m_StarvationLock;

        // C'tors
        public Semaphore(int maxCount) : this(maxCount, maxCount) { }

        /// <summary>
        /// initialCount must lie between 0 and maxCount, and maxCount must be at least 1.
        /// </summary>
        public Semaphore(int initialCount, int maxCount)
        {
            if (initialCount < 0)
            {
                throw new ArgumentOutOfRangeException("initialCount must be >= 0.");
            }

            if (maxCount < 1)
            {
                throw new ArgumentOutOfRangeException("maxCount must be > 1.");
            }

            if (initialCount > maxCount)
            {
                throw new ArgumentOutOfRangeException("initialCount must be <= maxCount.");
            }

            m_Count = initialCount;
            m_MaxCount = maxCount;
            m_SyncLock = new object();
            m_StarvationLock = new object();
        }

        // Properties
        public int Count
        {
            get
            {
                // Read under the lock so that the value is current with respect to Acquire and
                // Release.
                lock (m_SyncLock)
                {
                    return m_Count;
                }
            }
        }

        public int MaxCount
        {
            get
            {
                return m_MaxCount;
            }
        }

        // Methods
        public bool Acquire()
        {
            // makes the wait indefinite
            return Acquire(Timeout.Infinite);
        }

        /// <summary>
        /// The timeout is in milliseconds; Timeout.Infinite (-1) waits without limit.
        /// </summary>
        public bool Acquire(int millisecondsTimeout)
        {
            lock (m_SyncLock)
            {
                // The loop rechecks after every wake-up, because PulseAll wakes all waiters and
                // another thread may take the freed unit first.
                while (m_Count == 0)
                {
                    try
                    {
                        // Monitor.Wait returns false on timeout, and the method then returns false
                        // without taking a unit.
                        if (!Monitor.Wait(m_SyncLock, millisecondsTimeout))
                        {
                            return false;
                        }
                    }
                    catch
                    {
                        // Before rethrowing, passes a pulse on to another waiter so that a wake-up
                        // this thread received is not lost.
                        Monitor.Pulse(m_SyncLock);
                        throw;
                    }
                }

                --m_Count;

                // m_StarvationLock is taken while m_SyncLock is held; reaching zero wakes any
                // thread in WaitForStarvation.
                if (m_Count == 0)
                {
                    lock (m_StarvationLock)
                    {
                        Monitor.PulseAll(m_StarvationLock);
                    }
                }

                return true;
            }
        }

        public bool AcquireAll()
        {
            // makes the wait indefinite
            return AcquireAll(Timeout.Infinite);
        }

        public bool AcquireAll(int millisecondsTimeout)
        {
            int unitsAcquired = 0;
            int msElapsed = 0;

            DateTime dtStart = DateTime.Now;

            int timeout = millisecondsTimeout;

            // Loops m_MaxCount times, taking one unit per pass through Acquire.
            for (int i = 0; i < m_MaxCount; ++i)
            {
                try
                {
                    if (!Acquire(timeout))
                    {
                        // On timeout, every unit already taken is returned so that a partial
                        // acquisition is not kept.
                        if (unitsAcquired > 0)
                        {
                            Release(unitsAcquired);
                        }

                        return false;
                    }

                    // The remaining budget shrinks with elapsed time. For example, 1000 ms with
                    // 300 ms gone leaves 700 ms for the next unit, and a negative remainder
                    // becomes 0, which means no waiting.
                    msElapsed = (int)(DateTime.Now - dtStart).TotalMilliseconds;
                    timeout = millisecondsTimeout - msElapsed;
                    // Without this check, -1 minus the elapsed time would be clamped to 0 and an
                    // infinite wait would turn into an immediate timeout.
                    if (millisecondsTimeout == Timeout.Infinite)
                    {
                        timeout = Timeout.Infinite;
                    }
                    else if (timeout < 0)
                    {
                        timeout = 0;
                    }

                    ++unitsAcquired;
                }
                catch
                {
                    // An exception from Acquire also returns the units taken so far before it is
                    // rethrown.
                    if (unitsAcquired > 0)
                    {
                        Release(unitsAcquired);
                    }

                    throw;
                }
            }

            // Pulses again after all units are held, in addition to the pulse Acquire sent when
            // the count reached zero.
            lock (m_StarvationLock)
            {
                Monitor.PulseAll(m_StarvationLock);
            }

            return true;
        }
       
        public void Release()
        {
            // releases one unit
            Release(1);
        }
       
        public void Release(int releaseCount)
        {
            if (releaseCount < 1)
            {
                throw new ArgumentOutOfRangeException("releaseCount must be >= 1.");
            }

            lock (m_SyncLock)
            {
                // The count is left unchanged when the release would exceed the maximum.
                if (m_Count + releaseCount > m_MaxCount)
                {
                    throw new ArgumentOutOfRangeException("releaseCount would cause the semaphore's count to exceed maxCount.");
                }

                m_Count += releaseCount;
                // Wakes all waiters, since more than one unit may have become free.
                Monitor.PulseAll(m_SyncLock);
            }
        }
       
        public bool TryRelease()
        {
            return TryRelease(1);
        }
       
        public bool TryRelease(int releaseCount)
        {
            // Unlike Release, bad counts return false instead of throwing.
            if (releaseCount <= 0)
            {
                return false;
            }

            lock (m_SyncLock)
            {
                if (m_Count + releaseCount > m_MaxCount)
                {
                    return false;
                }

                m_Count += releaseCount;
                Monitor.PulseAll(m_SyncLock);
                return true;
            }
        }
       
        public void ReleaseAll()
        {
            lock (m_SyncLock)
            {
                // Refills to the maximum whatever the current count is, so units still held by
                // callers are counted as free.
                m_Count = m_MaxCount;
                Monitor.PulseAll(m_SyncLock);
            }
        }

        public void WaitForStarvation()
        {
            lock (m_StarvationLock)
            {
                // CompareExchange with 0 and 0 reads the count atomically without taking
                // m_SyncLock. Because the check and the wait both happen under m_StarvationLock,
                // which Acquire needs in order to pulse, a pulse cannot slip in between them. The
                // method returns after a single pulse, without rechecking the count.
                if (Interlocked.CompareExchange(ref m_Count, 0, 0) != 0)
                {
                    Monitor.Wait(m_StarvationLock);
                }
            }
        }

    } // end of class Semaphore
} // end of namespace SilverIon.Helpers
