using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Smallish in memory cache that eventually removes items based on aggregate #of get requests
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class Cache<TKey, TValue>
    {
        /// <summary>
        /// Default cache size
        /// </summary>
        public const int DEFAULT_CAPACITY = 10;

        /// <summary>
        /// Minimum allowed capacity
        /// </summary>
        public const int MIN_CAPACITY = 1;

        /// <summary>
        /// Each value is wrapped with its own read count, which drives eviction.
        /// </summary>
        private Dictionary<TKey, CachedItem<TValue>> cache;
        private int capacity;

        /// <summary>
        /// Constructor - default capacity
        /// </summary>
        public Cache()
            : this(DEFAULT_CAPACITY)
        {
        }

        // used to ensure thread safety
        private object lockObj = new object();

        /// <summary>
        /// Constructor - specify capacity
        /// </summary>
        /// <param name="capacity"></param>
        public Cache(int capacity)
        {
            // A capacity below 1 is raised to 1.
            this.capacity = Math.Max(capacity, MIN_CAPACITY);
            cache = new Dictionary<TKey, CachedItem<TValue>>(capacity);
        }

        /// <summary>
        /// Gets configured capacity
        /// </summary>
        public int Capacity
        {
            get
            {
                return capacity;
            }
        }

        /// <summary>
        /// Add item to the cache
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Put(TKey key, TValue value)
        {
            // Replacing an existing key resets its read count to zero.
            lock (lockObj)
            {
                // case where key already exists
                if (cache.ContainsKey(key))
                {
                    // get rid of it now - assumes updated value
                    cache.Remove(key);
                }

                // case where cache is too big
                if (cache.Count >= capacity)
                {
                    // A full cache evicts the least-read entry before adding. For example, with
                    // capacity 2 and counts 3 and 0, the entry with 0 goes. New items start at 0,
                    // so entries never read are evicted first.
                    Recycle();
                }

                // create new item to hold this value
                cache.Add(key, new CachedItem<TValue>(value));
            }
        }

        /// <summary>
        /// Gets value with given key from object cache
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TValue Get(TKey key)
        {
            TValue retValue;
            retValue = default(TValue);

            lock (lockObj)
            {
                // case where key already exists
                if (cache.ContainsKey(key))
                {
                    // Reading Value increments the item's count, so it must stay inside the lock.
                    retValue = cache[key].Value;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Clear the Cache
        /// </summary>
        public void Clear()
        {
            lock (lockObj)
            {
                cache.Clear();
            }
        }

        /// <summary>
        /// Called from Put under the lock. Ties go to whichever entry the dictionary enumerates
        /// first.
        /// </summary>
        internal virtual void Recycle()
        {
            // find object in cache that has been accessed the fewest number of times and free it
            int minNumOfAcceses = int.MaxValue;
            TKey keyToFree;
            keyToFree = default(TKey);
            foreach (KeyValuePair<TKey, CachedItem<TValue>> kv in cache)
            {
                int numOfAccesses = kv.Value.AccessCount;
                if (numOfAccesses < minNumOfAcceses)
                {
                    minNumOfAcceses = numOfAccesses;
                    keyToFree = kv.Key;
                }
            }

            if (keyToFree != null)
            {
                cache.Remove(keyToFree);
            }
        }
    }

    internal class CachedItem<TValue>
    {
        private TValue value;

        private int accessCount;

        internal CachedItem(TValue value)
        {
            this.value = value;
            this.accessCount = 0;
        }

        internal TValue Value
        {
            get
            {
                accessCount++;
                return value;
            }
        }


        internal int AccessCount
        {
            get
            {
                return accessCount;
            }
        }
    }
}
