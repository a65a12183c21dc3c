/*
 * Holds a list of messages and exposes it newest first, with TopMessage as the most recently
 * modified one.
 */
using System.Collections.Generic;
using System.Linq;
using GalmeRex.Models.API;


namespace GalmeRex.UserControls.ViewModels
{
    public class MessagesMV : ViewModelBase
    {
        public MessagesMV()
        {

        }
        public MessagesMV(List<Message> pMessages)
        {
            Messages = pMessages;
        }
        List<Message> _messages;
        public List<Message> Messages
        {
            // Returns a fresh sorted copy on every read, so changing the returned list does not
            // touch the stored one; Remove edits the stored list.
            get { return _messages.OrderByDescending(m => m.Modified).ToList(); }
            set { _messages = value; NotifyPropertyChanged("Messages"); NotifyPropertyChanged("TopMessage"); }
        }

        public Message TopMessage
        {
            // Null when the list is empty.
            get { return Messages.FirstOrDefault(); }
        }

        public void Remove(Message pMessage)
        {
            _messages.Remove(pMessage);
            NotifyPropertyChanged("Messages");
            NotifyPropertyChanged("TopMessage");
        }
    }
}
