// Stand-in for the phone's Microsoft.WindowsMobile.Status: SystemState and the types around it that
// the program calls. SystemState.SetIncomingCallerNumber plays the phone's part: when the incoming
// caller number changes (also when it is emptied at the end of a call), each live SystemState
// that watches it raises Changed with the new value.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        PhoneIncomingCallerNumber
    }

    public class ChangeEventArgs : EventArgs
    {
        public ChangeEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; private set; }
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    public class SystemState : IDisposable
    {
        static readonly List<SystemState> _live = new List<SystemState>();
        static string _incomingCallerNumber = string.Empty;
        readonly SystemProperty _property;

        public SystemState(SystemProperty property)
        {
            _property = property;
            lock (_live)
                _live.Add(this);
        }

        public event ChangeEventHandler Changed;

        public void Dispose()
        {
            lock (_live)
                _live.Remove(this);
        }

        /// <summary>
        /// The phone's part: a call comes in from the number, or ends with an empty one.
        /// </summary>
        public static void SetIncomingCallerNumber(string number)
        {
            SystemState[] live;
            lock (_live)
            {
                if (number == _incomingCallerNumber)
                    return;
                _incomingCallerNumber = number;
                live = _live.ToArray();
            }
            foreach (SystemState state in live)
            {
                if (state._property == SystemProperty.PhoneIncomingCallerNumber && state.Changed != null)
                    state.Changed(state, new ChangeEventArgs(number));
            }
        }
    }
}
