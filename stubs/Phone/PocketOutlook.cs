// Stand-in for the phone's Microsoft.WindowsMobile.PocketOutlook: the SMS message and the
// MessageInterception types the program calls. MessageInterceptor.ReceiveSms plays the phone's
// part: an SMS arrives, and each live interceptor whose condition matches raises MessageReceived.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class Recipient
    {
        public Recipient(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
    }

    public abstract class Message
    {
    }

    public class SmsMessage : Message
    {
        public SmsMessage(Recipient from, string body)
        {
            From = from;
            Body = body;
        }

        public Recipient From { get; private set; }
        public string Body { get; private set; }
    }
}

namespace Microsoft.WindowsMobile.PocketOutlook.MessageInterception
{
    public enum InterceptionAction
    {
        Notify
    }

    public enum MessageProperty
    {
        Body
    }

    public enum MessagePropertyComparisonType
    {
        Contains
    }

    public class MessageCondition
    {
        public MessageProperty Property { get; set; }
        public MessagePropertyComparisonType ComparisonType { get; set; }
        public string ComparisonValue { get; set; }
    }

    public class MessageInterceptorEventArgs : EventArgs
    {
        public MessageInterceptorEventArgs(Message message)
        {
            Message = message;
        }

        public Message Message { get; private set; }
    }

    public delegate void MessageInterceptorEventHandler(object sender, MessageInterceptorEventArgs e);

    public class MessageInterceptor : IDisposable
    {
        static readonly List<MessageInterceptor> _live = new List<MessageInterceptor>();

        /// <summary>
        /// The action is ignored here; the phone's InterceptionAction also has NotifyAndDelete,
        /// which removes the matched message.
        /// </summary>
        public MessageInterceptor(InterceptionAction action)
        {
            lock (_live)
                _live.Add(this);
        }

        public MessageCondition MessageCondition { get; set; }

        public event MessageInterceptorEventHandler MessageReceived;

        public void Dispose()
        {
            lock (_live)
                _live.Remove(this);
        }

        /// <summary>
        /// The phone's part: an SMS from the sender with the body arrives. The only condition the
        /// program sets is Body Contains ComparisonValue.
        /// </summary>
        public static void ReceiveSms(string from, string body)
        {
            SmsMessage sms = new SmsMessage(new Recipient(from), body);
            MessageInterceptor[] live;
            lock (_live)
                live = _live.ToArray();
            foreach (MessageInterceptor interceptor in live)
            {
                MessageCondition condition = interceptor.MessageCondition;
                // Property and ComparisonType are not read: the body must contain ComparisonValue,
                // and a null condition matches every SMS, whereas the phone honours the property
                // and comparison that are set.
                if (interceptor.MessageReceived != null && (condition == null || body.Contains(condition.ComparisonValue)))
                    interceptor.MessageReceived(interceptor, new MessageInterceptorEventArgs(sms));
            }
        }
    }
}
