/*
 * Computes a meter profile from four reference and four target readings when UpdateMatrix runs as
 * a routed event handler. It publishes the result through CurrentProfile so that bindings refresh.
 * A result with a NaN in any row is replaced by a default-constructed profile before it is
 * published.
 */
using Cal.CalIO;
using System.ComponentModel;
using System.Windows;
using Util_App_FourColorMatrix.Properties;

namespace Util_App_FourColorMatrix
{
    /// <summary>
    /// Interaction logic for FourColorMatrixTool.xaml
    /// </summary>
    public partial class FourColorMatrixToolWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Default-constructed profile that is published as the fallback whenever the calculation
        /// yields a NaN. The same instance is reused on each fallback.
        /// </summary>
        private MeterProfile_XYZ _UninitializedProfile = new MeterProfile_XYZ();
        private MeterProfile_XYZ _CurrentProfile = new MeterProfile_XYZ();

        public event PropertyChangedEventHandler PropertyChanged;

        public FourColorMatrixToolWindow()
        {
            InitializeComponent();
        }

        void UpdateMatrix(object sender, RoutedEventArgs e)
        {
            var profile = Cal.CalIO.FourColorMatrix.CalculateMatrix(
                    Reference_White, Reference_Red, Reference_Green, Reference_Blue,
                    Target_White, Target_Red, Target_Green, Target_Blue);

            // Checks I, X, Y and Z in every row. A single NaN anywhere rejects the whole profile,
            // so break ends the scan at the first one found.
            for (int i = 0; i < profile.Rows.Length; i++)
            {
                if (double.IsNaN(profile.Rows[i].I) ||
                    double.IsNaN(profile.Rows[i].X) ||
                    double.IsNaN(profile.Rows[i].Y) ||
                    double.IsNaN(profile.Rows[i].Z))
                {
                    profile = _UninitializedProfile;
                    break;
                }
            }

            CurrentProfile = profile;
        }
        public MeterProfile_XYZ CurrentProfile
        {
            get { return _CurrentProfile; }
            set
            {
                // Notification fires only when the new value differs by !=, so assigning the
                // current value again raises no PropertyChanged.
                if (value != _CurrentProfile)
                {
                    _CurrentProfile = value;
                    OnPropertyChanged("CurrentProfile");
                }
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
