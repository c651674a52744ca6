/*
 * Hosts the help view; its code only builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
namespace ValdaTia.UserCtrl
{
  public partial class HelpUserControl : UserControl
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public HelpUserControl()
    {
      this.InitializeComponent();
    }
  }
}
