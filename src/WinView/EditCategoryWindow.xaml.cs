/*
 * A dialog for a new or an existing category. Window_Loaded copies the given EditCategory into
 * NewRecord, which the controls edit, so the caller's object is not changed. On confirm, the
 * lengths are checked; a new code is also checked against existing ones. The record is then
 * inserted or updated through CategorySL, and Code is set only when that succeeds. Callers read
 * Code after the dialog closes to learn whether a record was saved and which one. EditCategory
 * must be set before the window loads.
 */
using System.Windows;

using ValdaTia.Model;

namespace ValdaTia.WinView {
    /// <summary>
    /// Interaction logic for EditCategoryWindow.xaml
    /// </summary>
    public partial class EditCategoryWindow : Window {

        #region Standard Properties for Input Window
        /// <summary>
        /// Set to "Update" or "New" in Window_Loaded; it stays null before that.
        /// </summary>
        public string EditMode {get; private set;}

        /// <summary>
        /// True when EditCategory was given; the Code, which is the key, is then read-only.
        /// </summary>
        public bool IsUpdate {get; private set;}

        /// <summary>
        /// Stays empty unless Insert or Update succeeds.
        /// </summary>
        public string Code {get; private set;}

        public Category EditCategory {get; set;}

        /// <summary>
        /// Created in Window_Loaded, so the button handlers depend on loading having run.
        /// </summary>
        private SqlLinq.CategorySL categorySL {get; set;}
        #endregion

        #region Specific Properties for Category Window
        public Category NewRecord {
            get {return _NewRecord;}
            set {_NewRecord = value;}
        }

        /// <summary>
        /// Each window starts with its own new Category, which Window_Loaded fills in.
        /// </summary>
        private Category _NewRecord = new Category();
        #endregion

        public EditCategoryWindow() {
            InitializeComponent();
            // An empty Code tells the caller that nothing was saved.
            Code = string.Empty;
        }

        // System Functions
        private void Window_Loaded(object sender, RoutedEventArgs e) {

            categorySL = new SqlLinq.CategorySL();
            if(EditCategory != null) {
                EditMode = "Update";
                // Only the field values are copied, so edits in the window never reach
                // EditCategory itself.
                NewRecord.Code = EditCategory.Code;
                NewRecord.Title = EditCategory.Title;
                NewRecord.Text = EditCategory.Text;
                IsUpdate = true;
            }
            else {
                EditMode = "New";
                // A new category starts with Auxiliary.DefaultCategory as its code, which the user
                // can change or clear.
                NewRecord.Code = Helper.Auxiliary.DefaultCategory;
                IsUpdate = false;
            }

            this.DataContext = this;
        }

        #region EVENT HANDLER of the CONTROLS

        private void btClear_Click(object sender, RoutedEventArgs e) {
            // The code of a stored category is its key and stays.
            if(!IsUpdate) NewRecord.Code = string.Empty;
            NewRecord.Title             = string.Empty;
            NewRecord.Text              = string.Empty;
        }

        private void btConfirm_Click(object sender, RoutedEventArgs e) {
            string errMsgPart = string.Empty;

            // The checks run in the order Code, Title, Text, and a later failure overwrites an
            // earlier one, so only the last failing field is reported.
            if(Helper.Auxiliary.ErrorString(NewRecord.Code, Helper.Auxiliary.LenCode))          errMsgPart  = "Category Code";
            if(Helper.Auxiliary.ErrorString(NewRecord.Title, Helper.Auxiliary.LenTitle))        errMsgPart  = "Category Name";
            if(Helper.Auxiliary.ErrorString(NewRecord.Text, Helper.Auxiliary.LenText))          errMsgPart  = "Category Description";

            if(errMsgPart.Length > 0) {
                Helper.Auxiliary.ShowMessage("Input Error", errMsgPart + " is missing or invalid!\nMaybe too long or not the correct value.", this);
                return;
            }

            // Store the input data
            if (EditCategory != null) {
                // The update sends NewRecord, whose Code cannot be edited in update mode, so it
                // identifies the stored row.
                categorySL.Update(NewRecord);
                if(categorySL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", categorySL.Message, this);
                else Code = NewRecord.Code;
            } else {
                // A code that is already taken is refused before the insert, and the window stays
                // open for another one.
                categorySL.CheckPK(NewRecord.Code);
                if(categorySL.Message != null) {
                    Helper.Auxiliary.ShowMessage("Input Error", categorySL.Message, this);
                    return;
                }
                categorySL.Insert(NewRecord);
                if(categorySL.Message != null) Helper.Auxiliary.ShowMessage("SQL Error", categorySL.Message, this);
                else Code = NewRecord.Code;
            }

            // Reached after a successful save or after an SQL error message. In the error case
            // Code is still empty, so the caller sees that nothing was saved.
            Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e) {
            Close();
        }
        #endregion
    }
}
