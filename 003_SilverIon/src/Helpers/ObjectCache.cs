/*
 * A process-wide object store keyed by string and reached through GetInstance. A single static
 * lock object guards both the lazy creation of the singleton and every access to the dictionary.
 */
using System;
using System.Collections.Generic;


namespace SilverIon.Helpers
{
    public class ObjectCache
    {
        //
        // Singleton implementation
        //
        private static ObjectCache s_Singleton = null;
        private static object s_LockObject = new object();

        private ObjectCache() { }
        
        // Singleton access method
        public static ObjectCache GetInstance()
        {
            // The lock is taken on every call, so two threads racing on first use still get the
            // same instance.
            lock (s_LockObject)
            {
                if (s_Singleton == null)
                {
                    s_Singleton = new ObjectCache();
                }
            }

            return s_Singleton;
        }

        //
        // Object cache implementation
        //
        private Dictionary<string, object> m_Cache = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                // A missing key returns null, so a stored null value and an absent key look the
                // same to the caller.
                object obj = null;

                lock (s_LockObject)
                {
                    if (m_Cache.ContainsKey(name))
                    {
                        obj = m_Cache[name];
                    }
                }

                return obj;
            }

            set
            {
                lock (s_LockObject)
                {
                    // Overwrites any existing entry. A null key makes the Dictionary throw
                    // ArgumentNullException.
                    m_Cache[name] = value;
                }
            }
        }

        /// <summary>
        /// Behaves exactly like the indexer setter: a duplicate name replaces the old object
        /// instead of throwing.
        /// </summary>
        public void Add(string name, object obj)
        {
            lock (s_LockObject)
            {
                m_Cache[name] = obj;
            }
        }

        /// <summary>
        /// Returns the removed object, or null when the name was not present.
        /// </summary>
        public object Remove(string name)
        {
            object obj = null;

            lock (s_LockObject)
            {
                if (m_Cache.ContainsKey(name))
                {
                    obj = m_Cache[name];
                    m_Cache.Remove(name);
                }
            }

            return obj;
        }
    }
}
