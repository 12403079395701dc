/*
 * Wraps one message string as event data, fixed once constructed.
 */
using System;

namespace PriraRix
{
    internal class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given; null is not rejected.
        /// </summary>
        internal string Message { get; private set; }

        public MessageEventArgs(string message)
        {
            Message = message;
        }
    }
}
