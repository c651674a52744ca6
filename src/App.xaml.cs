/*
 * Gives the whole application one shared Param instance.
 */
using System.Windows;
using ValdaTia.Model;

namespace ValdaTia
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {

        static private Param _GParam = new Param();

        /// <summary>
        /// No setter; each call returns the field's current instance.
        /// </summary>
        static public Param GParam
        {
            get { return _GParam; }
        }

    }



}
