/*
 * Keeps TransporterState objects under string keys. Storing under a key already in use throws,
 * reading a missing key throws, and removing a missing key does nothing.
 */
using System;
using System.Collections.Generic;

namespace Dalrenex.Transport
{
    public class TransporterStateStorage
    {
        private readonly Dictionary<string, TransporterState> _storage = new Dictionary<string, TransporterState>();

        public void StoreTransporterState(TransporterState state, string key)
        {
            if (ContainsKey(key))
            {
                throw new TransportException("State already saved with key: " + key);
            }
            // The state object itself is stored, not a copy, so later changes made to it show
            // through GetTransporterState.
            _storage.Add(key, state);
        }

        public TransporterState GetTransporterState(string key)
        {
            if (_storage.ContainsKey(key))
            {
                return _storage[key];
            }
            // A missing key throws ArgumentException here, while a duplicate key on store throws
            // TransportException.
            throw new ArgumentException("There is no state saved with key: " + key);
        }

        public void Remove(string key)
        {
            if (_storage.ContainsKey(key))
            {
                _storage.Remove(key);
            }
        }
        public bool ContainsKey(string key)
        {
            return _storage.ContainsKey(key);
        }

        public void Clear()
        {
            _storage.Clear();
        }
    }
}
