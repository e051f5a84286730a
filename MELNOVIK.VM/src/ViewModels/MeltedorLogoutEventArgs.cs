/*
 * Event arguments that carry one event name string, given at construction and settable later.
 */
using System;
namespace MELNOVIK.ViewModels
{
    public class MeltedorLogoutEventArgs : EventArgs
    {
        public MeltedorLogoutEventArgs(string eventName)
        {
            EventName = eventName;
        }
        public string EventName { get; set; }
    }
}
