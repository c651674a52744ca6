/*
 * A WPF settings control that lets the user edit three lookup tables (payments, statuses and
 * discounts) in data grids, open a company editor and pick the application language. Each
 * expander's Expanded handler creates a new data-access object and refills that table's
 * collection; the grid handlers then use it to insert, update or delete rows. All three grids
 * share the addingNewItem and beginningEdit flags, which decide between insert and update and
 * block Delete handling during a cell edit. Every finished row edit resets both flags and reloads
 * the table from the store. Loaded sets the control as its own DataContext, so bindings read the
 * collections, LanguageList and LanguageCode from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ValdaTia.Helper;
using ValdaTia.Model;
using ValdaTia.SqlLinq;
using ValdaTia.WinView;

namespace ValdaTia.UserCtrl
{
  public partial class OptionUserControl : UserControl, System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Has no change notification, so it is filled in Loaded before DataContext is assigned;
    /// bindings then read it once.
    /// </summary>
    public List<Language> LanguageList { get; private set; }

    /// <summary>
    /// These instances are passed to SelectAll on every reload and are kept, so a binding attached
    /// once sees each refill. The public setters raise no PropertyChanged, so a replaced instance
    /// would not reach existing bindings.
    /// </summary>
    private ObservableCollection<Payment> _PaymentCollect = new ObservableCollection<Payment>();
    private ObservableCollection<Status> _StatusCollect = new ObservableCollection<Status>();
    private ObservableCollection<Discount> _DiscountCollect = new ObservableCollection<Discount>();

    /// <summary>
    /// Set by any grid's AddingNewItem and read in RowEditEnding: true means the row gets a new key
    /// and is inserted, false means it is updated. It is cleared after every row edit and after an
    /// applied discount check.
    /// </summary>
    private bool addingNewItem { get; set; }
    /// <summary>
    /// While true, the PreviewKeyDown handlers ignore Delete, so pressing Delete inside a cell does
    /// not trigger row deletion.
    /// </summary>
    private bool beginningEdit { get; set; }

    /// <summary>
    /// Each is null until its expander first expands, and each expansion replaces it with a new
    /// instance. After a call, a non-null Message signals a failed operation and is shown to the
    /// user.
    /// </summary>
    private PaymentSL paymentSL { get; set; }
    private StatusSL statusSL { get; set; }
    private DiscountSL discountSL { get; set; }

    public ObservableCollection<Payment> PaymentCollect
    {
      get
      {
        return _PaymentCollect;
      }
      set
      {
        _PaymentCollect = value;
      }
    }

    public ObservableCollection<Status> StatusCollect
    {
      get
      {
        return _StatusCollect;
      }
      set
      {
        _StatusCollect = value;
      }
    }

    public ObservableCollection<Discount> DiscountCollect
    {
      get
      {
        return _DiscountCollect;
      }
      set
      {
        _DiscountCollect = value;
      }
    }

    private string _LanguageCode;
    public string LanguageCode
    {
      get { return _LanguageCode; }
      set
      {
        // PropertyChanged is raised only on a real change, so assigning the same code again
        // notifies nobody.
        if ( value != _LanguageCode ) {
          _LanguageCode = value;
          OnPropertyChanged( "LanguageCode" );
        }
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged( string name )
    {
      // Copying to a local keeps the null check and the call on the same delegate, even if a
      // handler unsubscribes between them.
      System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
      if ( handler != null ) {
        handler( this, new System.ComponentModel.PropertyChangedEventArgs( name ) );
      }
    }

    public OptionUserControl()
    {
      InitializeComponent();
    }

    private void UserControl_Loaded( object sender, RoutedEventArgs e )
    {
      addingNewItem = false;
      beginningEdit = false;

      // Setting IsExpanded to true raises expaPayment_Expanded when it changes, which creates
      // paymentSL and loads the payment rows.
      expaPayment.IsExpanded = true;

      LanguageList = Auxiliary.LanguageList();
      LanguageCode = App.GParam.Language.Code;

      // Assigned last, so bindings first see LanguageList and LanguageCode already filled.
      DataContext = this;
    }

    #region WorkWith Payment
    private void LoadPaymentData()
    {
      paymentSL.SelectAll( PaymentCollect, null );
      if ( paymentSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", paymentSL.Message, this );
    }

    private void expaPayment_Expanded( object sender, RoutedEventArgs e )
    {
      // The payment and status sections close each other. The discount section is independent of
      // both.
      expaStatus.IsExpanded = false;

      paymentSL = new PaymentSL();
      LoadPaymentData();
    }

    /// <summary>
    /// Runs the same path however the row edit ends, since e.EditAction is not read. The title must
    /// be non-empty and no longer than Auxiliary.LenDefault; otherwise an input error is shown and
    /// nothing is saved. Either way the flags reset and the table reloads, so rejected values are
    /// replaced by the stored ones.
    /// </summary>
    private void dagPayment_RowEditEnding( object sender, DataGridRowEditEndingEventArgs e )
    {
      Payment src = e.Row.DataContext as Payment;
      string message = String.Empty;
      if ( String.IsNullOrEmpty( src.Title ) || src.Title.Length > Auxiliary.LenDefault ) message = "Payment Title";

      if ( message.Length > 0 )
        Auxiliary.ShowMessage( "Input Error", message + " is missing or invalid!\nMaybe too long or not the correct value.", this );
      else
      {
        if ( addingNewItem ) {
          // The key comes from NewPK before the insert, so the new row carries its Id into the
          // store.
          src.Id = paymentSL.NewPK();
          paymentSL.Insert( src );
          if ( paymentSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", paymentSL.Message, this );
        }
        else {
          paymentSL.Update( src );
          if ( paymentSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", paymentSL.Message, this );
        }
      }

      addingNewItem = false;
      beginningEdit = false;
      // Reloading also shows the Id just assigned to a newly inserted row.
      LoadPaymentData();
    }

    private void dagPayment_AddingNewItem( object sender, AddingNewItemEventArgs e )
    {
      addingNewItem = true;
    }

    private void dagPayment_BeginningEdit( object sender, DataGridBeginningEditEventArgs e )
    {
      beginningEdit = true;
    }

    /// <summary>
    /// Delete is handled only outside a cell edit. Each selected row is deleted by its Id; a failed
    /// call shows its SQL message before the loop moves on to the next row.
    /// </summary>
    private void dagPayment_PreviewKeyDown( object sender, KeyEventArgs e )
    {
      if ( e.Key == Key.Delete && !beginningEdit ) {
        DataGrid dg = (DataGrid) sender;
        // Only SelectedItem is compared with the blank new-row placeholder, which is not a
        // Payment.
        if ( dg.SelectedItems.Count > 0 && dg.SelectedItem != CollectionView.NewItemPlaceholder ) {
          bool delete = false;
          foreach ( var itm in dg.SelectedItems ) {
            var dtm = itm as Payment;

            paymentSL.Delete( dtm.Id );
            if ( paymentSL.Message != null ) {
              Auxiliary.ShowMessage( "SQL Error", paymentSL.Message, this );
              delete = true;
            }
          }

          if ( delete ) LoadPaymentData();
        }
      }
    }
    #endregion

    #region WorkWith Status
    private void LoadStatusData()
    {
      statusSL.SelectAll( StatusCollect, null );
      if ( statusSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", statusSL.Message, this );
    }

    private void expaStatus_Expanded( object sender, RoutedEventArgs e )
    {
      // Mirrors expaPayment_Expanded: it closes the payment section and starts a new StatusSL.
      expaPayment.IsExpanded = false;

      statusSL = new StatusSL();
      LoadStatusData();
    }

    private void dagStatus_RowEditEnding( object sender, DataGridRowEditEndingEventArgs e )
    {
      Status src = e.Row.DataContext as Status;
      string message = String.Empty;
      // Same title rule as payments: required and at most Auxiliary.LenDefault characters.
      if ( String.IsNullOrEmpty( src.Title ) || src.Title.Length > Auxiliary.LenDefault ) message = "Status Title";

      if ( message.Length > 0 )
        Auxiliary.ShowMessage( "Input Error", message + " is missing or invalid!\nMaybe too long or not the correct value.", this );
      else
      {
        if ( addingNewItem ) {
          src.Id = statusSL.NewPK();
          statusSL.Insert( src );
          if ( statusSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", statusSL.Message, this );
        }
        else {
          statusSL.Update( src );
          if ( statusSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", statusSL.Message, this );
        }
      }

      addingNewItem = false;
      beginningEdit = false;
      LoadStatusData();
    }

    private void dagStatus_AddingNewItem( object sender, AddingNewItemEventArgs e )
    {
      addingNewItem = true;
    }

    private void dagStatus_BeginningEdit( object sender, DataGridBeginningEditEventArgs e )
    {
      beginningEdit = true;
    }

    private void dagStatus_PreviewKeyDown( object sender, KeyEventArgs e )
    {
      if ( e.Key == Key.Delete && !beginningEdit ) {
        DataGrid dg = (DataGrid) sender;
        if ( dg.SelectedItems.Count > 0 && dg.SelectedItem != CollectionView.NewItemPlaceholder ) {
          bool delete = false;
          foreach ( var itm in dg.SelectedItems ) {
            var dtm = itm as Status;

            statusSL.Delete( dtm.Id );
            if ( statusSL.Message != null ) {
              Auxiliary.ShowMessage( "SQL Error", statusSL.Message, this );
              delete = true;
            }
          }

          if ( delete ) LoadStatusData();
        }
      }
    }
    #endregion

    #region WorkWith Discount
    private void LoadDiscountData()
    {
      discountSL.SelectAll( DiscountCollect, null );
      if ( discountSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", discountSL.Message, this );
    }

    private void expaDiscount_Expanded( object sender, RoutedEventArgs e )
    {
      // Unlike the other two sections, expanding this one collapses nothing.
      discountSL = new DiscountSL();
      LoadDiscountData();
    }

    private void dagDiscount_RowEditEnding( object sender, DataGridRowEditEndingEventArgs e )
    {
      Discount src = e.Row.DataContext as Discount;
      string message = String.Empty;
      // The checks run in order and each failing check overwrites message, so only the last
      // failing field is named. For example, with Offer = 150 and Step = 0, the user sees
      // "Discount Step". Offer and Limit are checked against 0 to 100, and Step against 1 to 60.
      if ( Auxiliary.ErrorString( src.Title, Auxiliary.LenDefault ) ) message = "Discount Title";
      if ( Auxiliary.ErrorFloat( src.Offer, 0f, 100f ) ) message = "Discount Offer";
      if ( Auxiliary.ErrorFloat( src.Limit, 0f, 100f ) ) message = "Discount Limit";
      if ( Auxiliary.ErrorInt( src.Step, 1, 60 ) ) message = "Discount Step";

      if ( message.Length > 0 )
        Auxiliary.ShowMessage( "Input Error", message + " is missing or invalid!\nMaybe too long or not the correct value.", this );
      else
      {
        if ( addingNewItem ) {
          src.Id = discountSL.NewPK();
          discountSL.Insert( src );
          if ( discountSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", discountSL.Message, this );
        }
        else {
          discountSL.Update( src );
          if ( discountSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", discountSL.Message, this );
        }
      }

      addingNewItem = false;
      beginningEdit = false;
      LoadDiscountData();
    }

    private void dagDiscount_AddingNewItem( object sender, AddingNewItemEventArgs e )
    {
      addingNewItem = true;
    }

    private void dagDiscount_BeginningEdit( object sender, DataGridBeginningEditEventArgs e )
    {
      beginningEdit = true;
    }

    /// <summary>
    /// Same Delete handling as the payment grid, applied to Discount rows through discountSL.
    /// </summary>
    private void dagDiscount_PreviewKeyDown( object sender, KeyEventArgs e )
    {
      if ( e.Key == Key.Delete && !beginningEdit ) {
        DataGrid dg = (DataGrid) sender;
        if ( dg.SelectedItems.Count > 0 && dg.SelectedItem != CollectionView.NewItemPlaceholder ) {
          bool delete = false;
          foreach ( var itm in dg.SelectedItems ) {
            var dtm = itm as Discount;

            discountSL.Delete( dtm.Id );
            if ( discountSL.Message != null ) {
              Auxiliary.ShowMessage( "SQL Error", discountSL.Message, this );
              delete = true;
            }
          }

          if ( delete ) LoadDiscountData();
        }
      }
    }

    /// <summary>
    /// Opens CheckDiscountWindow as a modal dialog, seeded with the selected discount's values.
    /// Nothing is saved unless the dialog sets EditChartData.Apply.
    /// </summary>
    private void btCheck_Click( object sender, RoutedEventArgs e )
    {
      if ( dagDiscount.SelectedItems.Count > 0 && dagDiscount.SelectedItem != CollectionView.NewItemPlaceholder ) {
        var dtm = (Discount) dagDiscount.SelectedItem;
        var win = new CheckDiscountWindow();
        win.EditChartData = new ChartData( dtm.Title, dtm.Offer, dtm.Limit, dtm.Step, 7 );
        win.Owner = Window.GetWindow( this );
        win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        win.ShowDialog();
        if ( win.EditChartData.Apply ) {
          // A new Discount is built with the original Id and Title and the dialog's Offer, Limit
          // and Step. The grid item itself is left unchanged and only shows the new values after
          // the reload.
          discountSL.Update( new Discount() { Id = dtm.Id, Title = dtm.Title, Offer = win.EditChartData.Offer, Limit = win.EditChartData.Limit, Step = win.EditChartData.Step } );
          if ( discountSL.Message != null ) Auxiliary.ShowMessage( "SQL Error", discountSL.Message, this );

          addingNewItem = false;
          beginningEdit = false;
          // The reload happens only when the update succeeded.
          if ( discountSL.Message == null ) LoadDiscountData();
        }
      }
    }
    #endregion

    #region WorkWith Company
    /// <summary>
    /// After the modal company dialog closes, LanguageCode is read again from App.GParam, so the
    /// control matches whatever language the global parameters hold at that point.
    /// </summary>
    private void btCompany_Click( object sender, RoutedEventArgs e )
    {
      EditCompanyWindow win = new EditCompanyWindow();
      win.Owner = Window.GetWindow( this );
      win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
      win.ShowDialog();
      LanguageCode = App.GParam.Language.Code;
    }
    #endregion

    #region WorkWith Language
    /// <summary>
    /// Looks up the language from LanguageCode rather than from the event arguments, stores it in
    /// App.GParam and refreshes the status bar from those parameters.
    /// </summary>
    private void cbxLanguage_SelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      App.GParam.Language = Auxiliary.GetLanguage( LanguageCode );
      Auxiliary.SetStatusBar( App.GParam );
    }
    #endregion
  }
}
