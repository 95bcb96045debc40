using System.Windows;

namespace Util_App_CalMAN_CustomColorSet_Editor
{
    /// <summary>
    /// The application's start window (StartupUri); an empty window, the editor itself is not in
    /// the source.
    /// </summary>
    public partial class ColorSetEditorWindow : Window
    {
        public ColorSetEditorWindow()
        {
            InitializeComponent();
        }
    }
}
