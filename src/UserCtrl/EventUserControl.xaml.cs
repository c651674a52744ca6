/*
 * Lists events in a sortable ListView whose default collection view is filtered by a
 * case-insensitive title substring, and opens a dialog to create or edit them. When
 * App.GParam.EditEnrollment holds a pending enrollment, its customer id is passed to the event
 * query. On Unloaded, the selected event's Id is written into that enrollment if the enrollment
 * tab (index 3) is being shown; otherwise the pending enrollment is cleared. Sorting follows the
 * same header-adorner scheme as the enrollment view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using ValdaTia.Helper;
using ValdaTia.Model;
using ValdaTia.WinView;
using ValdaTia.SqlLinq;

namespace ValdaTia.UserCtrl
{
  public partial class EventUserControl : UserControl, INotifyPropertyChanged
  {
    #region Property
    public Currency Currency { get; private set; }

    /// <summary>
    /// Selected event, kept in step by liviCollect_SelectionChanged; null when the list is empty.
    /// </summary>
    private Event evend                       { get; set; }
    private GridViewColumnHeader liviColHeader{ get; set; }
    private HeaderMark liviHeaderMark         { get; set; }
    private EventSL eventSL                   { get; set; }
    /// <summary>
    /// Default view of EventCollect, set in Loaded; Filter is attached to it and
    /// tbFilterTitle_TextChanged refreshes it.
    /// </summary>
    private CollectionView view               { get; set; }

    public ObservableCollection<Event> EventCollect
    {
      get {  return _EventCollect; }
      set {  _EventCollect = value; }
    }
    ObservableCollection<Event> _EventCollect = new ObservableCollection<Event>();

    private string _TitleFilter;
    public string TitleFilter
    {
        get { return this._TitleFilter; }
        set
        {
            // Equal values raise no PropertyChanged.
            if (value != this._TitleFilter)
            {
                this._TitleFilter = value;
                this.OnPropertyChanged("TitleFilter");
            }
        }
    }
    #endregion

    #region INotifyPropertyChanged implementation
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
    #endregion INotifyPropertyChanged implementation

    private bool Filter(object obj)
    {
        // An empty or null TitleFilter passes every event. Otherwise the title must contain it,
        // ignoring case, so "yoga" matches "Morning Yoga".
        Event prop = obj as Event;

        if (string.IsNullOrEmpty(TitleFilter))
            return true;
        else
            return (prop.Title.IndexOf(TitleFilter, StringComparison.OrdinalIgnoreCase) >= 0);
    }

    private void btResetFilterTitle_Click(object sender, RoutedEventArgs e)
    {
      // An empty filter lets Filter pass every event on the next refresh.
      this.TitleFilter = string.Empty;
    }
    private void tbFilterTitle_TextChanged(object sender, TextChangedEventArgs e)
    {
      // The predicate is re-run only on Refresh, so each text change re-evaluates every event.
      this.view.Refresh();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public EventUserControl()
    {
      this.InitializeComponent();
    }
    /// <summary>
    /// SortCollect
    /// </summary>
    /// <param name="reset"></param>
    /// <param name="colHeader"></param>
    private void SortCollect(bool reset, GridViewColumnHeader colHeader)
    {
      // Works as in the enrollment view: Tag names the sort property, only one key is kept,
      // clicking the same header toggles Ascending and Descending, and reset starts again at
      // Ascending.
      string colHeadTag = colHeader.Tag.ToString();
      if (reset || liviColHeader != null)
      {
        if (liviHeaderMark != null)
          AdornerLayer.GetAdornerLayer(liviColHeader).Remove(liviHeaderMark);
        this.liviCollect.Items.SortDescriptions.Clear();
      }
      if (reset)
        liviColHeader = null;
      ListSortDirection lsd = ListSortDirection.Ascending;
      if (liviColHeader == colHeader && (liviHeaderMark.LSD == lsd))
        lsd = ListSortDirection.Descending;
      liviColHeader = colHeader;
      liviHeaderMark = new HeaderMark(liviColHeader, lsd);
      AdornerLayer.GetAdornerLayer(liviColHeader).Add(liviHeaderMark);
      this.liviCollect.Items.SortDescriptions.Add(new SortDescription(colHeadTag, lsd));
    }
    /// <summary>
    /// liviColumnHeader_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void liviColumnHeader_Click(object sender, RoutedEventArgs e)
    {
      // Header clicks never reset, so repeated clicks on one header toggle its direction.
      this.SortCollect(false, sender as GridViewColumnHeader);
    }
    /// <summary>
    /// UserControl_Loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      this.Currency = App.GParam.Currency;
      this.eventSL = new EventSL();
      // The filter is attached before the first load, so loaded events are already filtered.
      view = (CollectionView)CollectionViewSource.GetDefaultView(EventCollect);
      view.Filter += Filter;
      this.LoadData(-1);
      this.DataContext = this;
    }
    /// <summary>
    /// LoadData
    /// </summary>
    private void LoadData(int id)
    {
      // The pending enrollment's customer id is passed when one exists, else -1.
      int cuId = App.GParam.EditEnrollment != null ? App.GParam.EditEnrollment.IdCustomer : -1;
      int idx = this.eventSL.SelectAll(id, this.EventCollect, cuId);
      if (this.eventSL.Message != null)
        Auxiliary.ShowMessage("SQL Error", this.eventSL.Message, this);
      if (this.EventCollect.Count > 0)
      {
        // Setting SelectedIndex raises liviCollect_SelectionChanged, which updates evend.
        if (idx > -1)
          this.liviCollect.SelectedIndex = idx;
        else
          this.liviCollect.SelectedIndex = 0;
      }
    }
    /// <summary>
    /// liviCollect_SelectionChanged
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void liviCollect_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.EventCollect.Count > 0)
      {
        this.evend = (Event)((ListView)sender).SelectedItem;
        // With rows present but nothing selected, the first event is used.
        if (this.evend == null)
          this.evend = this.EventCollect[0];
      }
      else
        this.evend = null;
    }
    /// <summary>
    /// Show EditEvent
    /// </summary>
    /// <param name="bEdit"></param>
    private void ShowEdit(bool bEdit)
    {
      EditEventWindow editWindow = new EditEventWindow();
      // null puts the dialog in create mode.
      editWindow.EditEvent = bEdit ? this.evend : null;
      editWindow.Owner = Window.GetWindow(this);
      editWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      editWindow.ShowDialog();
      // result
      if (editWindow.Id > -1)
      {
        // An Id above -1 resets sorting to the Id column, ascending, clears the title filter and
        // reloads with that event selected.
        this.SortCollect(true, this.colHeadId);
        this.TitleFilter = string.Empty;
        this.LoadData(editWindow.Id);
      }
    }
    /// <summary>
    /// btNew_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btNew_Click(object sender, RoutedEventArgs e)
    {
      this.ShowEdit(false);
    }
    /// <summary>
    /// btEdit_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btEdit_Click(object sender, RoutedEventArgs e)
    {
      if (this.evend != null)
        this.ShowEdit(true);
      else
        Auxiliary.ShowMessage("Warning", "No Event, which can be edited !", this);
    }
    /// <summary>
    /// btDelete_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btDelete_Click(object sender, RoutedEventArgs e)
    {
      if (this.evend != null)
      {
        // Deletes by Id; the event leaves the collection only when no error message is set.
        this.eventSL.Delete(this.evend.Id);
        if (this.eventSL.Message != null)
          Auxiliary.ShowMessage("SQL Error", this.eventSL.Message, this);
        else
          this.EventCollect.Remove(this.evend);
      }
      else
        Auxiliary.ShowMessage("Warning", "No Event, which can be deleted !", this);
    }
    /// <summary>
    /// UserControl_Unloaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      // Leaving while tab index 3 is selected with a pending enrollment writes the selected
      // event's Id into it; the enrollment view's Loaded uses it when it is above 0. Any other
      // exit discards the pending enrollment.
      Event evd = (Event)this.liviCollect.SelectedItem;
      // wenn Enrllment (3) holen Event  wieder eintragen
      if (App.GParam.ParentTabC.SelectedIndex == 3 && App.GParam.EditEnrollment != null && evd != null)
          App.GParam.EditEnrollment.IdEvent = evd.Id;
      else
        App.GParam.EditEnrollment = null;
    }
  }
}
