/*
 * Holds a colour as chromaticity x and y plus luminance Y, derives the tristimulus X and Z from
 * them, and exposes the result through IXYZ. Setting x, y or Y stores the value, notifies
 * bindings, then calls SetXYZ. SetXYZ recomputes X and Z with Formulas.XZ and raises the bubbling
 * XYZ_Update routed event so ancestor elements can react. X and Z have private setters, so they
 * change only along that path.
 */
using Cal.CalIO;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Util_App_FourColorMatrix
{
    /// <summary>
    /// Interaction logic for xyY_usercontrol.xaml
    /// </summary>
    public partial class xyY_usercontrol : UserControl, INotifyPropertyChanged, IXYZ, IEquatable<IXYZ>
    {
        /// <summary>
        /// Bubble routing lets a single handler on any ancestor element receive updates from every
        /// instance of this control beneath it.
        /// </summary>
        public static readonly RoutedEvent XYZ_UpdateEvent = EventManager.RegisterRoutedEvent("XYZ_Update", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(xyY_usercontrol));

        public event RoutedEventHandler XYZ_Update
        {
            add { AddHandler(XYZ_UpdateEvent, value); }
            remove { RemoveHandler(XYZ_UpdateEvent, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        double _x;
        double _y;
        double _Y;
        double _X;
        double _Z;

        public double x
        {
            get { return _x; }
            set
            {
                // Equal values are skipped, so assigning the same x again neither recomputes nor
                // raises XYZ_Update. The test is exact double comparison.
                if (value != _x)
                {
                    _x = value;
                    OnPropertyChanged("x");
                    SetXYZ();
                }
            }
        }

        public double y
        {
            get { return _y; }
            set
            {
                if (value != _y)
                {
                    _y = value;
                    OnPropertyChanged("y");
                    SetXYZ();
                }
            }
        }

        public double Y
        {
            get { return _Y; }
            set
            {
                if (value != _Y)
                {
                    _Y = value;
                    OnPropertyChanged("Y");
                    SetXYZ();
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

        private void SetXYZ()
        {
            double X, Z;

            // Each recomputation reads all three current inputs, so setting x alone still uses the
            // stored y and Y.
            Formulas.XZ(x, y, Y, out X, out Z);
            this.X = X;
            this.Z = Z;

            // This event is raised on every recomputation, even when X and Z come out unchanged,
            // because only the inputs were compared.
            var e = new RoutedEventArgs(XYZ_UpdateEvent);
            RaiseEvent(e);
        }

        public double X
        {
            get { return _X; }
            private set
            {
                if (value != _X)
                {
                    _X = value;
                    OnPropertyChanged("X");
                }
            }
        }

        public double Z
        {
            get { return _Z; }
            private set
            {
                if (value != _Z)
                {
                    _Z = value;
                    OnPropertyChanged("Z");
                }
            }
        }

        public xyY_usercontrol()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Compares only X, Y and Z with exact double equality, ignoring x and y. A null argument
        /// is never equal.
        /// </summary>
        public bool Equals(IXYZ other)
        {
            if (other == null)
            {
                return false;
            }

            return
                other.X == this.X &&
                other.Y == this.Y &&
                other.Z == this.Z;
        }
    }
}
