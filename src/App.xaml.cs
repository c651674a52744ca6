using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shell;
using ValdaTia.Model;

namespace ValdaTia
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {

        /// <summary>
        /// Created once per AppDomain and shared by every caller of GParam.
        /// </summary>
        static private Param _GParam = new Param();

        /// <summary>
        /// Getter only, so callers cannot replace the shared instance.
        /// </summary>
        static public Param GParam
        {
            get { return _GParam; }
        }

    }



}
