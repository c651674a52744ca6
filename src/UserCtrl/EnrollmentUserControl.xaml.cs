/*
 * Lists the enrollments of the active customer in a sortable ListView and opens dialogs to edit,
 * search, print, invoice or delete them. The selected row is mirrored into
 * App.GParam.EditEnrollment. That shared slot also carries a new enrollment to the event view and
 * back: btNew_Click stores it and sets GotoEvent before switching tabs, and Unloaded keeps it only
 * while GotoEvent is set. Loaded reopens the edit dialog when the enrollment returns with an event
 * chosen. After a dialog reports an event id, the sort is reset to the event-code column and the
 * list is reloaded with that row selected.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ValdaTia.Helper;
using ValdaTia.Model;
using ValdaTia.WinView;
using ValdaTia.SqlLinq;

namespace ValdaTia.UserCtrl
{
  public partial class EnrollmentUserControl : UserControl, INotifyPropertyChanged
  {
    #region Property
    /// <summary>
    /// Copied from App.GParam.Currency in Loaded and exposed for bindings, which resolve against
    /// this control once DataContext is set.
    /// </summary>
    public Currency Currency { get; private set; }

    /// <summary>
    /// Selected enrollment, kept in step by liviCollect_SelectionChanged; the edit, delete, print
    /// and invoice handlers act only when it is not null.
    /// </summary>
    private Enrollment enrollment                 { get; set; }
    /// <summary>
    /// Header currently sorted by; SortCollect reads it together with liviHeaderMark to remove the
    /// old arrow and to choose the next direction.
    /// </summary>
    private GridViewColumnHeader liviColHeader            { get; set; }
    private HeaderMark liviHeaderMark                     { get; set; }
    /// <summary>
    /// Created in Loaded only when a customer is active; LoadData and btDelete_Click use it.
    /// </summary>
    private EnrollmentSL enrollmentSL                     { get; set; }
    private EventSL eventSL                               { get; set; }

    /// <summary>
    /// LoadData passes this collection to SelectAll to fill, and btDelete_Click removes a deleted
    /// row from it.
    /// </summary>
    public ObservableCollection<Enrollment> EnrollmentCollect
    {
      get { return _EnrollmentCollect; }
      set { _EnrollmentCollect = value; }
    }
    ObservableCollection<Enrollment> _EnrollmentCollect = new ObservableCollection<Enrollment>();

    private string _TitleFilter;
    public string TitleFilter
    {
      get { return this._TitleFilter; }
      set
      {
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

    /// <summary>
    /// Raised by the TitleFilter setter only when the value actually changes.
    /// </summary>
    protected void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
    #endregion INotifyPropertyChanged implementation
    /// <summary>
    /// Constructor
    /// </summary>
    public EnrollmentUserControl()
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
      // The header's Tag names the property to sort by. Repeated clicks on one header toggle: the
      // first gives Ascending, the second Descending (the mark was Ascending), the third Ascending
      // again; another header or reset=true starts at Ascending.
      string colHeadTag = colHeader.Tag.ToString();
      // Only one sort key is kept, so the previous arrow adorner and all sort descriptions are
      // removed before the new one is added.
      if (reset || liviColHeader != null)
      {
        if (liviHeaderMark != null)
          AdornerLayer.GetAdornerLayer(liviColHeader).Remove(liviHeaderMark);
        this.liviCollect.Items.SortDescriptions.Clear();
      }
      // Forgetting the previous header makes the toggle test below fail, so a reset always sorts
      // ascending.
      if (reset)
        liviColHeader = null;
      ListSortDirection lsd = ListSortDirection.Ascending;
      // liviHeaderMark is set together with liviColHeader below, so it is not null when the same
      // header is clicked again.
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
      // Header clicks never reset, which lets repeated clicks on one header toggle its direction.
      this.SortCollect(false, sender as GridViewColumnHeader);
    }
    /// <summary>
    /// UserControl_Loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Without an active customer nothing is loaded and the parent tab control is switched to
      // index 1.
      if (App.GParam.ActCustomer == null)
      {
        Auxiliary.ShowMessage("Warning", "Please activate a Customer before using \nthe Enrollment Menu !", this);
        App.GParam.ParentTabC.SelectedIndex = 1; // goto kunden liste
      }
      else
      {
        this.Currency = App.GParam.Currency;
        this.enrollmentSL = new EnrollmentSL();
        // Selecting a row in LoadData replaces App.GParam.EditEnrollment, so the pending one is kept
        // aside and put back.
        Enrollment pending = App.GParam.EditEnrollment;
        // Passing -1 asks for no particular row, so the first row is selected unless SelectAll
        // returns an index.
        this.LoadData(-1);
        // The pending enrollment is reopened only if it belongs to the active customer and has an
        // event (IdEvent above 0). One from btNew_Click starts at -1, so it passes only after the
        // event view wrote an Id into it.
        if (pending != null && pending.IdCustomer == App.GParam.ActCustomer.Id && pending.IdEvent > 0)
        {
          App.GParam.EditEnrollment = pending;
          this.eventSL = new EventSL();
          // Event code, title and price are copied onto the enrollment for the dialog to show; on
          // a query error the dialog is not opened.
          Event actevent = this.eventSL.SelectId(App.GParam.EditEnrollment.IdEvent);
          if (this.eventSL.Message != null)
          {
            Auxiliary.ShowMessage("SQL Error", this.eventSL.Message, this);
            return;
          }
          App.GParam.EditEnrollment.EventCode = actevent.Code;
          App.GParam.EditEnrollment.EventTitle = actevent.Title;
          App.GParam.EditEnrollment.EventPrice = actevent.Price;
          // Passing null leaves IsUpdate and App.GParam.EditEnrollment untouched, so the dialog
          // works on the restored pending enrollment.
          this.ShowEdit(null);
        }
        this.DataContext = this;
      }
    }
    /// <summary>
    /// LoadData
    /// </summary>
    private void LoadData(int id)
    {
      // SelectAll fills EnrollmentCollect for the active customer and returns a row index for id;
      // an error is shown, but selection still proceeds on whatever rows are present.
      int idx = this.enrollmentSL.SelectAll(id, App.GParam.ActCustomer.Id, this.EnrollmentCollect);
      if (this.enrollmentSL.Message != null)
        Auxiliary.ShowMessage("SQL Error", this.enrollmentSL.Message, this);
      if (this.EnrollmentCollect.Count > 0)
      {
        // Setting SelectedIndex raises liviCollect_SelectionChanged, which republishes the row
        // into App.GParam.EditEnrollment.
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
      // On an empty list only the field is cleared; App.GParam.EditEnrollment keeps its previous
      // value.
      if (this.EnrollmentCollect.Count > 0)
      {
        this.enrollment = (Enrollment)((ListView)sender).SelectedItem;
        // With rows present but nothing selected, the first row is used, so a non-empty list
        // always yields a current enrollment.
        if (this.enrollment == null)
          this.enrollment = this.EnrollmentCollect[0];
        App.GParam.EditEnrollment = this.enrollment;
      }
      else
        this.enrollment = null;
    }
    /// <summary>
    /// Show EditEnrollment
    /// </summary>
    /// <param name="bEdit"></param>
    private void ShowEdit(bool? bEdit)
    {
      EditEnrollmentWindow editWindow = new EditEnrollmentWindow();
      // true edits the selected enrollment and false starts a new one for the active customer with
      // IdEvent -1. null, used by Loaded, keeps whatever is already in App.GParam.EditEnrollment.
      if (bEdit != null)
      {
        editWindow.IsUpdate = (bool)bEdit;
        App.GParam.EditEnrollment = (bool)bEdit ? this.enrollment : new Enrollment { IdEvent = -1, IdCustomer = App.GParam.ActCustomer.Id };
      }
      editWindow.Owner = Window.GetWindow(this);
      editWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      editWindow.ShowDialog();
      // result
      if (editWindow.IdEvent > -1)
      {
        // An IdEvent above -1 from the dialog resets sorting to the event-code column, ascending,
        // then reloads the list selecting the row for that event id.
        this.SortCollect(true, this.colHeadEventCode);
        this.LoadData(editWindow.IdEvent);
      }
    }
    /// <summary>
    /// btNew_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btNew_Click(object sender, RoutedEventArgs e)
    {
      // A new enrollment goes to the event view (tab index 2) so an event can be chosen. GotoEvent
      // keeps this pending enrollment alive through Unloaded.
      App.GParam.EditEnrollment = new Enrollment { IdEvent = -1, IdCustomer = App.GParam.ActCustomer.Id };
      App.GParam.ParentTabC.SelectedIndex = 2;
      // One-shot flag: UserControl_Unloaded resets it to false, so only the next unload is spared
      // from clearing EditEnrollment.
      App.GParam.GotoEvent = true;
    }
    /// <summary>
    /// btEdit_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btEdit_Click(object sender, RoutedEventArgs e)
    {
      if (this.enrollment != null)
        this.ShowEdit(true);
      else
        Auxiliary.ShowMessage("Warning", "No Enrollment, which can be edited !", this);
    }
    /// <summary>
    /// btDelete_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btDelete_Click(object sender, RoutedEventArgs e)
    {
      if (this.enrollment != null)
      {
        // An enrollment is identified by its event and customer id pair; the row leaves the
        // collection only when the delete sets no error message.
        this.enrollmentSL.Delete(this.enrollment.IdEvent, this.enrollment.IdCustomer);
        if (this.enrollmentSL.Message != null)
          Auxiliary.ShowMessage("SQL Error", this.enrollmentSL.Message, this);
        else
          this.EnrollmentCollect.Remove(this.enrollment);
      }
      else
        Auxiliary.ShowMessage("Warning", "No Enrollment, which can be deleted !", this);
    }
    /// <summary>
    /// btSearch_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btSearch_Click(object sender, RoutedEventArgs e)
    {
      SearchEnrollmentWindow searchenroll = new SearchEnrollmentWindow();
      searchenroll.Owner = Window.GetWindow(this);
      searchenroll.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      searchenroll.ShowDialog();
      // result
      if (searchenroll.IdEvent > -1)
      {
        // Same result handling as ShowEdit: an IdEvent above -1 resorts by event code and reloads
        // with that row selected.
        this.SortCollect(true, this.colHeadEventCode);
        this.LoadData(searchenroll.IdEvent);
      }
    }
    /// <summary>
    /// btPrint_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btPrint_Click(object sender, RoutedEventArgs e)
    {
      if (this.enrollment != null)
      {
        CompanySL compsl = new CompanySL();
        // As for invoices, the company record with id 1 supplies the data printed with the
        // enrollment; a query error aborts printing.
        CompanyTbl comp = compsl.SelectId(1);
        if (compsl.Message != null)
        {
          Auxiliary.ShowMessage("SQL Error", compsl.Message, this);
          return;
        }
        PrintJob.PrintEnrollment(comp, this.enrollment);
      }
      else
        Auxiliary.ShowMessage("Warning", "No Enrollment, which can be printed !", this);

    }
    /// <summary>
    /// miInvoice_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void miInvoice_Click(object sender, RoutedEventArgs e)
    {
      if (this.enrollment != null)
      {
        CompanySL compsl = new CompanySL();
        // The invoice always uses the company record with id 1.
        CompanyTbl comp = compsl.SelectId(1);
        if (compsl.Message != null)
        {
          Auxiliary.ShowMessage("SQL Error", compsl.Message, this);
          return;
        }
        PrintJob.PrintInvoice(comp, this.enrollment);
      }
      else
        Auxiliary.ShowMessage("Warning", "No Enrollment, which can be invoiced !", this);
    }
    /// <summary>
    /// UserControl_Unloaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      // Without GotoEvent, leaving the view discards the pending enrollment; with it, the flag is
      // cleared and the enrollment survives for the event view.
      if (!App.GParam.GotoEvent)
        App.GParam.EditEnrollment = null;
      else
        App.GParam.GotoEvent = false;
    }
  }
}
