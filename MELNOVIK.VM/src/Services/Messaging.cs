/*
 * Wraps the Xamarin.Forms MessagingCenter, using the MessageType enum name as the message string
 * and object as the sender type. A subscriber is reached only by sends with the same message type
 * and the same payload type, or no payload for the untyped overloads.
 */
using System;
using Xamarin.Forms;

namespace MELNOVIK.Services
{
    public static class Messaging
    {
        public static void Subscribe(object subscriber, MessageType messageType, Action<object> callback)
        {
            MessagingCenter.Subscribe(subscriber, messageType.ToString(), callback);
        }

        public static void Subscribe<TPayload>(object subscriber, MessageType messageType, Action<object, TPayload> callback)
        {
            MessagingCenter.Subscribe(subscriber, messageType.ToString(), callback);
        }

        public static void Unsubscribe(object subscriber, MessageType messageType)
        {
            MessagingCenter.Unsubscribe<object>(subscriber, messageType.ToString());
        }

        /// <summary>
        /// Must be called with the payload type used when subscribing, or the subscription is not
        /// removed.
        /// </summary>
        public static void Unsubscribe<TPayload>(object subscriber, MessageType messageType)
        {
            MessagingCenter.Unsubscribe<object, TPayload>(subscriber, messageType.ToString());
        }

        public static void Send(object sender, MessageType messageType)
        {
            MessagingCenter.Send(sender, messageType.ToString());
        }

        public static void Send<TPayload>(object sender, MessageType messageType, TPayload payload)
        {
            MessagingCenter.Send(sender, messageType.ToString(), payload);
        }
    }
}
