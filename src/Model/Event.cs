/*
 * Describes a bookable event that extends the code/title/text model with an appointment time, a
 * member limit, a price and an UpdateTS flag, notifying views when these change. Id and DT are
 * assigned without notifications, so bindings on them do not refresh.
 */
using System;

namespace ValdaTia.Model
{
    public class Event : BaseNotifyCTT
    {
        private DateTime _Appointment;
        public DateTime Appointment
        {
            get { return _Appointment; }
            set { if (_Appointment != value) { _Appointment = value; OnPropertyChanged("Appointment"); } }
        }
        private int _MaxMember;
        public int MaxMember
        {
            get { return _MaxMember; }
            set { if (_MaxMember != value) { _MaxMember = value; OnPropertyChanged("MaxMember"); } }
        }
        private float _Price;
        public float Price
        {
            get { return _Price; }
            // Float inequality is exact, so even a tiny change in price raises a notification.
            set { if (value != _Price) { _Price = value; OnPropertyChanged("Price"); } }
        }
		private bool _UpdateTS;
		public bool UpdateTS
		{
			get { return _UpdateTS; }
			set { if (_UpdateTS != value) { _UpdateTS = value; OnPropertyChanged("UpdateTS"); } }
		}
        /// <summary>
        /// The backing field is named _EventId but is exposed as Id.
        /// </summary>
        private int _EventId;
        public int Id
        {
            get { return _EventId; }
            set { _EventId = value; }
        }
        private DateTime _DT;
        public DateTime DT
        {
            get { return _DT; }
            set { _DT = value; }
        }
    }
}
