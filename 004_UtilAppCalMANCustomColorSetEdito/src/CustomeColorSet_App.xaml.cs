namespace Util_App_CalMAN_CustomColorSet_Editor {

    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
    }
}
