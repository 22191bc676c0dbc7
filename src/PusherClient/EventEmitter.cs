/*
 * Keeps listeners for named events and catch-all listeners, and calls them when an event arrives.
 * Bind and BindAll only register. EmitEvent deserializes the data once and passes that same object
 * first to every catch-all listener, then to the listeners bound to that event name, each group in
 * registration order.
 */
using System;
using System.Collections.Generic;

namespace PusherClient
{
    public class EventEmitter
    {
        private Dictionary<string, List<Action<object>>> _eventListeners = new Dictionary<string, List<Action<object>>>();
        private List<Action<string, object>> _generalListeners = new List<Action<string, object>>();

        /// <summary>
        /// Binding the same listener twice to one name stores it twice, so it is then called twice
        /// per event.
        /// </summary>
        public void Bind(string eventName, Action<object> listener)
        {
            if (_eventListeners.ContainsKey(eventName))
                _eventListeners [eventName].Add (listener);
            else
            {
                List<Action<object>> listeners = new List<Action<object> > ();
                listeners.Add(listener);
                _eventListeners.Add(eventName, listeners);
            }
        }

        public void BindAll(Action<string, object> listener)
        {
            _generalListeners.Add(listener);
        }

        internal void EmitEvent(string eventName, string data)
        {
            object dataObj = JsonHelper.Deserialize<object>(data);

            foreach (Action<string, object> listener in _generalListeners)
                listener.Invoke(eventName, dataObj);

            if (_eventListeners.ContainsKey(eventName))
            {
                foreach (Action<object> listener in _eventListeners[eventName])
                    listener.Invoke(dataObj);
            }
        }
    }
}
