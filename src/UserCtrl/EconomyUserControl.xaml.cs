/*
 * Lists economy records for a date window and a type filter, shows their summed totals with a VAT
 * share, and lets the user sort and print them. On load it builds the type list, creates the
 * data-access object and resets the filters, which loads the data. It then sets itself as
 * DataContext so bindings read its properties. Most setters raise PropertyChanged only when the
 * value really changes, and the two filter ids also set the private run flag that lets the
 * combo-box handlers reload. The date buttons store their Tag in buttonTag, and the calendar
 * handler reads it to decide which bound of the window to change.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Collections.Generic;
using System.Collections.ObjectModel;

using ValdaTia.Model;
using ValdaTia.Helper;
using ValdaTia.SqlLinq;

namespace ValdaTia.UserCtrl
{
    /// <summary>
    /// Interaction logic for EconomyUserControl.xaml
    /// </summary>
    public partial class EconomyUserControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Handed to economySL.SelectAll on every load and to PrintJob.PrintBalance when printing;
        /// the list view's sort descriptions act on it.
        /// </summary>
        private ObservableCollection<Economy> _EconomyCollect
            = new ObservableCollection<Economy>();
        public ObservableCollection<Economy> EconomyCollect 
        {
            get { return _EconomyCollect; }
            // Raises no PropertyChanged, so replacing the collection after binding is not seen by
            // the view.
            set { _EconomyCollect = value; }
        } 

        /// <summary>
        /// Entry Id 0 is "&lt; All &gt;", and Id i+1 stands for EconomyTypes[i]; IdTypeFilter holds
        /// one of these Ids.
        /// </summary>
        private List<Record> _TypeList = new List<Record>();
        public List<Record> TypeList
        { 
            get { return _TypeList; }
            set { _TypeList = value; }
        } 

        private EconomySum _EconomySum;
        public EconomySum EconomySum
        {
            get { return _EconomySum; }
            set
            {
                // Compares references, so assigning a new instance with equal totals still
                // notifies the bindings.
                if (!object.ReferenceEquals(_EconomySum, value))
                {
                    _EconomySum = value;
                    OnPropertyChanged("EconomySum");
                }
            }
        }

        private DateTime _Onset;
        public DateTime Onset
        {
            get { return _Onset; }
            set
            {
                if (!_Onset.Equals(value))
                {
                    _Onset = value;
                    OnPropertyChanged("Onset");
                } 
            }
        }

        /// <summary>
        /// Year, VatText and Currency raise no change events; they are set in UserControl_Loaded
        /// before DataContext is assigned, so bindings read them once.
        /// </summary>
        public string Year { get; set; }


        #region Filter
        private DateTime _Until;
        public DateTime Until
        {
            get { return _Until; }
            set
            {
                if (!_Until.Equals(value))
                {
                    _Until = value;
                    OnPropertyChanged("Until");
                } 
            }
        }

        private float _SumVatStake;
        public float SumVatStake 
        {
            get { return _SumVatStake; }
            set
            {
                if (_SumVatStake != value)
                {
                    _SumVatStake = value;
                    OnPropertyChanged("SumVatStake");
                }
            }
        }

        private int _IdTypeFilter;
        public int IdTypeFilter
        {
            get { return _IdTypeFilter; }
            set
            {
                if (!_IdTypeFilter.Equals(value))
                {
                    _IdTypeFilter = value;
                    OnPropertyChanged("IdTypeFilter");
                    // Arms reloading only on a real change; setting the same id again leaves run
                    // untouched.
                    run = true;
                }
            }
        }

        private int _IdTimeRange;
        /// <summary>
        /// 0 means the default window of today plus or minus 30 days, 1 the current year, 2 the
        /// quarter, 3 the month, 4 the week (see coboTimeRange_SelectionChanged).
        /// </summary>
        public int IdTimeRange
        {
            get { return _IdTimeRange; }
            set
            {
                if (!_IdTimeRange.Equals(value))
                {
                    _IdTimeRange = value;
                    OnPropertyChanged("IdTimeRange");
                    run = true;
                }
            }
        }
        #endregion

        public string VatText { get; set; }
        public Currency Currency { get; private set; }

        // Notify UI

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }


        /// <summary>
        /// Header of the column currently sorted, and the adorner that draws its direction mark.
        /// </summary>
        private GridViewColumnHeader liviColHeader { get; set; }
        private HeaderMark liviHeaderMark { get; set; }
        private EconomySL economySL { get; set; }

        private string buttonTag { get; set; }

        /// <summary>
        /// Gates the SelectionChanged handlers so they call LoadData only after a filter id setter
        /// has armed it.
        /// </summary>
        private bool run { get; set; }

        public EconomyUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps only one sort column at a time: the old adorner is removed and the sort
        /// descriptions are cleared before the new ones are added.
        /// </summary>
        private void SortCollect(bool reset, GridViewColumnHeader colHeader)
        {
            // The header's Tag must hold the name of the Economy property to sort by, since it
            // becomes the SortDescription path.
            var header = colHeader.Tag.ToString();

            if (reset || liviColHeader != null)
            {
                if (liviHeaderMark != null)
                    AdornerLayer.GetAdornerLayer(liviColHeader).Remove(liviHeaderMark);

                liviCollect.Items.SortDescriptions.Clear();
            }

            // Forgetting the header makes the next sort start ascending.
            if (reset) liviColHeader = null;

            var direction = ListSortDirection.Ascending;
            // Toggling rule: the first click on a header sorts ascending. A second click on the
            // same header finds the mark Ascending and switches to Descending. A third click finds
            // the mark Descending and goes back to Ascending.
            if (liviColHeader == colHeader && liviHeaderMark.LSD == direction)
                direction = ListSortDirection.Descending;

            liviColHeader = colHeader;

            liviHeaderMark 
                = new HeaderMark(liviColHeader, direction);
            AdornerLayer.GetAdornerLayer(liviColHeader).Add(liviHeaderMark);

            liviCollect.Items.SortDescriptions.Add(
                new SortDescription(header, direction));
        }

        private void liviColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            SortCollect(false, sender as GridViewColumnHeader);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Currency = App.GParam.Currency;
            // "##.#" drops a zero decimal, so a VAT of 7.5 gives "(7.5 % VAT stake)" and 19 gives
            // "(19 % VAT stake)".
            VatText = String.Format("({0:##.#} % VAT stake)", App.GParam.Vat);
            Year = DateTime.Today.Year.ToString();

            // Type Filter
            TypeList.Add(new Record { Id = 0, Title = "< All >" });
            // The loop starts Ids at 1 so Id 0 stays reserved for the "< All >" entry.
            for (int i = 0; i < Auxiliary.EconomyTypes.Length; i++)
                TypeList.Add(
                    new Record { Id = (i + 1), Title = Auxiliary.EconomyTypes[i] });

            economySL = new EconomySL();

            // Data is loaded before DataContext is set on the next line, so the first binding
            // already sees the filled collection and sums.
            ResetFilter();

            this.DataContext = this;
        }

        private void ResetDate()
        {
            // The window spans 30 days on each side of today, 60 days in all.
            TimeSpan days = new TimeSpan(30, 0, 0, 0);
            Onset = DateTime.Today.Subtract(days);
            Until = DateTime.Today.Add(days);
        }

        private void ResetFilter()
        {
            ResetDate();
            IdTypeFilter = 0;
            IdTimeRange = 0;

            // Loads explicitly rather than relying on the setters, since run does not trigger
            // loading by itself.
            LoadData();
        }

        private void LoadData()
        {
            // EconomySum is replaced even when an error follows.
            EconomySum = economySL.SelectAll(Onset, Until, IdTypeFilter, EconomyCollect);

            if (economySL.Message != null)
            {
                Auxiliary.ShowMessage("SQL Error",
                    economySL.Message, this);
                // Returning early leaves SumVatStake at its previous value.
                return;
            }

            // The VAT share is a percentage of the total, e.g. SumTotalPrice 200 with Vat 19 gives
            // 200 * 19 / 100 = 38.
            SumVatStake = EconomySum.SumTotalPrice * App.GParam.Vat / 100;
        }

        private void btReset_Click(object sender, RoutedEventArgs e)
        {
            // Setting run to false first means it is set again only if resetting IdTypeFilter or
            // IdTimeRange to 0 actually changes one of them.
            run = false;
            ResetFilter();
        }

        private void coboFilterState_SelectionChanged(object sender, 
            SelectionChangedEventArgs e)
        {
            if (run) LoadData();
        }

        private void btOnset_Click(object sender, RoutedEventArgs e)
        {
            ButtonDateClick(sender);
        }

        private void btUntil_Click(object sender, RoutedEventArgs e)
        {
            ButtonDateClick(sender);
        }

        private void ButtonDateClick(object sender)
        {
            // The Tag is expected to be "Onset" or "Until"; calendar_SelectedDatesChanged compares
            // against these exact strings.
            buttonTag = (sender as Button).Tag.ToString();
            poupCalendar.IsOpen = true;
        }

        private void calendar_SelectedDatesChanged(object sender,
                SelectionChangedEventArgs e)
        {
            poupCalendar.IsOpen = false;

            // A cleared selection only closes the popup.
            if (calendar.SelectedDate == null) return;

            DateTime chosenDate = ((DateTime)calendar.SelectedDate).Date;

            if (buttonTag.Equals("Onset"))
            {
                // Both dates are truncated to midnight, so Days counts whole days; the start must
                // lie at least one day before Until, and an equal date is rejected.
                if (Until.Date.Subtract(chosenDate).Days > 0)
                {
                    Onset = chosenDate;
                    LoadData();
                }
                else
                {
                    Auxiliary.ShowMessage("Input Error",
                        "The Starting Date is wrong, it's after / equal the Retour Date", this);
                    return;
                }
            }

            if (buttonTag.Equals("Until"))
            {
                // Same rule from the other side: Until must be at least one whole day after Onset.
                if (chosenDate.Subtract(Onset.Date).Days > 0)
                {
                    Until = chosenDate;
                    LoadData();
                }
                else
                {
                    Auxiliary.ShowMessage("Input Error",
                        "The Retour Date is wrong, it's before / equal the Starting Date", this);
                }
            }
        }

        private void btCalCancel_Click(object sender, RoutedEventArgs e)
        {
            poupCalendar.IsOpen = false;
        }

        private void coboTimeRange_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            DateTime date = DateTime.Today;
            DateTime[] dates = null;

            // Each helper returns the first and last date of the period containing today, at index
            // 0 and 1; any id outside 1 to 4 falls back to the 30-day window.
            switch (IdTimeRange)
            {
                case 1:
                    dates = Auxiliary.FirstLastDateOfYear(date);
                    Onset = dates[0];
                    Until = dates[1];
                    break;
                case 2:
                    dates = Auxiliary.FirstLastDateOfQuarter(date);
                    Onset = dates[0];
                    Until = dates[1];
                    break;
                case 3:
                    dates = Auxiliary.FirstLastDateOfMonth(date);
                    Onset = dates[0];
                    Until = dates[1];
                    break;
                case 4:
                    dates = Auxiliary.FirstLastDateOfWeek(date);
                    Onset = dates[0];
                    Until = dates[1];
                    break;
                default:
                    ResetDate();
                    break;
            }

            // The dates are updated even when run is false, but the list reloads only when the
            // handler is armed.
            if (run) LoadData();
        }

        private void btPrint_Click(object sender, RoutedEventArgs e)
        {
            // Prints whatever the collection and sums hold now, with the current window as its
            // range.
            PrintJob.PrintBalance(EconomyCollect, EconomySum, Onset, Until);
        }
    }
}
