namespace ValdaTia.Model
{
    /// <summary>
    /// Shared Id and Title for bindable rows. The setters notify only when the value differs.
    /// </summary>
    public abstract class BaseIT : BaseNotify
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { if (value != _Id) { _Id = value; OnPropertyChanged("Id"); } }
        }
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { if (value != _Title) { _Title = value; OnPropertyChanged("Title"); } }
        }
    }
}
