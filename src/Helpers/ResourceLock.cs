/*
 * Named exclusive lock held from construction until Dispose. Instances with the same name,
 * compared case-insensitively, share one monitor object from a static table, so a second thread
 * constructing the same name blocks until the first disposes.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace SymeRo.AutoMAG.API.Helpers {
    public sealed class ResourceLock : IDisposable {
        // Locks are reference-counted so short-lived operation names cannot
        // accumulate in the process for the lifetime of the service.
        private static readonly ConcurrentDictionary<string, LockItem> Locks =
            new ConcurrentDictionary<string, LockItem>(StringComparer.OrdinalIgnoreCase);

        private readonly string _name;
        private readonly LockItem _item;
        private bool _disposed;

        public ResourceLock(string name) {
            if (String.IsNullOrWhiteSpace(name)) {
                throw new ArgumentException("Lock name cannot be null or empty.", nameof(name));
            }

            _name = name;
            // Taking the entry and counting it is one step under the table lock, so Dispose
            // cannot remove an entry that another thread has just taken.
            lock (Locks) {
                _item = Locks.GetOrAdd(_name, _ => new LockItem());
                Interlocked.Increment(ref _item.RefCount);
            }
            // Monitor ownership is per thread, so Dispose must run on the thread that constructed
            // the lock, or Monitor.Exit throws.
            Monitor.Enter(_item.SyncRoot);
        }

        public void Dispose() {
            // Repeated Dispose calls do nothing, so the monitor is exited and the count dropped
            // only once.
            if (_disposed) {
                return;
            }

            _disposed = true;

            try {
                Monitor.Exit(_item.SyncRoot);
            } finally {
                lock (Locks) {
                    if (Interlocked.Decrement(ref _item.RefCount) == 0) {
                        Locks.TryRemove(_name, out _);
                    }
                }
            }
        }

        private sealed class LockItem {
            public int RefCount;
            public readonly object SyncRoot = new object();
        }
    }
}
