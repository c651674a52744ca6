/*
 * Edits the one company record, the row with Id 1, through CompanySL. On load it reads that row
 * and either updates it or builds a new record whose language, currency and VAT come from
 * App.GParam. Confirm checks every field, then inserts or updates according to IsUpdate. After a
 * successful write it copies language, currency and VAT back into App.GParam, refreshes the status
 * bar and closes. Window_Loaded must run first, since it creates companySL and NewRecord.
 */
using System.Collections.Generic;
using System.Windows;

using ValdaTia.Helper;
using ValdaTia.Model;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for EditCompanyWindow.xaml
    /// </summary>
    public partial class EditCompanyWindow : Window {

        #region Standard Properties for Input Window
        /// <summary>
        /// Set together with IsUpdate in Window_Loaded: "Update" when row 1 already exists, else
        /// "New".
        /// </summary>
        public string EditMode {get; private set;}

        public bool IsUpdate {get; private set;}

        /// <summary>
        /// Created once in Window_Loaded and reused for the save; after each call a non-null
        /// Message means that call failed.
        /// </summary>
        private SqlLinq.CompanySL companySL {get; set;}
        #endregion

        #region Specific Properties for Company Window
        public List<Language> LanguageList {get; private set;}

        public List<Record> ThemeList {get; private set;}

        /// <summary>
        /// The program keeps one company, the row with Id 1.
        /// </summary>
        public CompanyTbl NewRecord {get; private set;}
        #endregion

        public EditCompanyWindow() {
            InitializeComponent();
        }

        // System Functions
        private void Window_Loaded(object sender, RoutedEventArgs e) {

            LanguageList = Auxiliary.LanguageList();
            ThemeList = Auxiliary.ThemeList();
            companySL = new SqlLinq.CompanySL();
            // A null result with no Message means no company exists yet; a Message means the read
            // failed, and loading stops before DataContext is set.
            NewRecord = companySL.SelectId(1);
            if(companySL.Message != null) {
                Auxiliary.ShowMessage("SQL Error", companySL.Message, this);
                return;
            }

            if(NewRecord != null) {
                EditMode = "Update";
                IsUpdate = true;
            }
            else {
                EditMode = "New";
                // Language, currency and VAT start from the current global settings, and the theme
                // starts at 1.
                NewRecord = new CompanyTbl {
                    Id = 1,
                    LangCode = App.GParam.Language.Code,
                    Currency = App.GParam.Currency.Cur,
                    Vat = App.GParam.Vat,
                    IdTheme = 1
                };
                IsUpdate = false;
            }

            // Set last: the properties above raise no change notice, so bindings read them only
            // once all of them hold their values.
            this.DataContext = this;
        }

        #region EVENT HANDLER of the CONTROLS

        private void btConfirm_Click(object sender, RoutedEventArgs e) {
            // Each failing check overwrites errMsgPart, so only the last failing field in this
            // order is named: with Name and City both empty, the message names "Company City".
            string errMsgPart = string.Empty;

            if(Auxiliary.ErrorString(NewRecord.Name, Auxiliary.LenDefault))           errMsgPart = "Company Name";
            if(Auxiliary.ErrorString(NewRecord.Slogan, Auxiliary.LenText))            errMsgPart = "Company Slogan";
            if(Auxiliary.ErrorString(NewRecord.Street, Auxiliary.LenDefault))         errMsgPart = "Company Street";
            if(Auxiliary.ErrorString(NewRecord.HouseNumber, Auxiliary.LenShort))      errMsgPart = "Company House No.";
            if(Auxiliary.ErrorString(NewRecord.ZipCode, Auxiliary.LenShort))          errMsgPart = "Company Zip code";
            if(Auxiliary.ErrorString(NewRecord.City, Auxiliary.LenDefault))           errMsgPart = "Company City";
            if(Auxiliary.ErrorString(NewRecord.Phone, Auxiliary.LenDefault))          errMsgPart = "Company Phone";
            if(Auxiliary.ErrorString(NewRecord.Fax, Auxiliary.LenDefault))            errMsgPart = "Company Fax";
            if(Auxiliary.ErrorString(NewRecord.Email, Auxiliary.LenDefault))          errMsgPart = "Company Email";
            if(Auxiliary.ErrorString(NewRecord.Web, Auxiliary.LenDefault))            errMsgPart = "Company Web";
            if(Auxiliary.ErrorString(NewRecord.TradeId, Auxiliary.LenDefault))        errMsgPart = "Company Trade ID";
            if(Auxiliary.ErrorString(NewRecord.LangCode, Auxiliary.LenLanguage))      errMsgPart = "Company Language";
            if(Auxiliary.ErrorString(NewRecord.Currency, Auxiliary.LenCurrency))      errMsgPart = "Company Currency";
            // VAT is checked against the bounds 0 and 100.
            if(Auxiliary.ErrorFloat(NewRecord.Vat, 0f, 100f))                         errMsgPart = "Company VAT";

            if(errMsgPart.Length > 0) {
                Auxiliary.ShowMessage("Input Error", errMsgPart + " is missing or invalid!\nMaybe too long or not the correct value.", this);
                return;
            }

            // Store the input data
            if(IsUpdate) companySL.Update(NewRecord);
            else companySL.Insert(NewRecord);
            // Checked after either write; on failure the window stays open and App.GParam is left
            // as it was.
            if(companySL.Message != null) {
                Auxiliary.ShowMessage("SQL Error", companySL.Message, this);
                return;
            }

            // The saved language, currency and VAT apply at once.
            App.GParam.Language = Auxiliary.GetLanguage(NewRecord.LangCode);
            // The currency object is rebuilt from the stored code, and the status bar is refreshed
            // only after all three globals hold the new values.
            App.GParam.Currency = new Currency(NewRecord.Currency);
            App.GParam.Vat = NewRecord.Vat;
            Auxiliary.SetStatusBar(App.GParam);
            Close();
        }

        /// <summary>
        /// Closes without writing, so App.GParam keeps its values.
        /// </summary>
        private void btCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        #endregion
    }
}
