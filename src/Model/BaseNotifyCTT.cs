/*
 * Adds the Code, Title and Text string properties shared by derived models. Each setter stores the
 * new value and notifies only when it differs from the old one.
 */
namespace ValdaTia.Model
{
    public abstract class BaseNotifyCTT : BaseNotify
    {
        private string _Code;
        public string Code
        {
            get { return _Code; }
            // String inequality compares content, so assigning an equal string raises no event.
            set { if (value != _Code) { _Code = value; OnPropertyChanged("Code"); } }
        }
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { if (value != _Title) { _Title = value; OnPropertyChanged("Title"); } }
        }
        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { if (value != _Text) { _Text = value; OnPropertyChanged("Text"); } }
        }
    }
}
