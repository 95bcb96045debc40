/*
 * Holds the state the main window binds to: the current LUT, the loaded image, its processed copy
 * and a busy flag, each raising PropertyChanged only when its value actually changes. Loading a
 * new image, or a LUT that parses successfully, ends in UpdateProcessedImage. That method runs
 * PatternImageProcessor on a thread-pool task and stores the result in ProcessedImage.
 */
using Cal.CalIO;
using CalAppPlatform;
using CalUI;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Util_LUT_ImageViewer.Properties;

namespace Util_LUT_ImageViewer
{
    public class LutImageViewerVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts as the default LutInfo, so an image loaded before any LUT is processed with the
        /// placeholder spline named "None".
        /// </summary>
        private LutInfo _CurrentLUT = new LutInfo();
        public LutImageViewerVM(string loaderXML_Path)
        { }

        public LutInfo CurrentLUT
        {
            get { return _CurrentLUT; }
            set
            {
                if (value != _CurrentLUT)
                {
                    _CurrentLUT = value;
                    OnPropertyChanged();
                }
            }
        }

        private BitmapSource _NativeImage;
        private BitmapSource _ProcessedImage;
        private bool _IsProcessing;

        public BitmapSource NativeImage
        {
            get { return _NativeImage; }
            set
            {
                if (value != _NativeImage)
                {
                    _NativeImage = value;
                    OnPropertyChanged();
                }
            }
        }

        public BitmapSource ProcessedImage
        {
            get { return _ProcessedImage; }
            set
            {
                if (value != _ProcessedImage)
                {
                    _ProcessedImage = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsProcessing
        {
            get { return _IsProcessing; }
            set
            {
                if (value != _IsProcessing)
                {
                    _IsProcessing = value;
                    OnPropertyChanged();
                }
            }
        }

        public void SetNewImage(string filepath)
        {
            var image = new BitmapImage(new Uri(filepath));
            // Freezing makes the bitmap readable from the background task in UpdateProcessedImage.
            image.Freeze();
            NativeImage = image;
            UpdateProcessedImage();
        }

        public void SetNewLUT(string filePath)
        {
            // A file that fails to parse leaves the current LUT and processed image as they were,
            // with no message.
            if (LUT_Parser.TryParse3DL(filePath, out LutInfo lut))
            {
                CurrentLUT = lut;
                UpdateProcessedImage();
            }
        }

        /// <summary>
        /// Callers return at the first await without waiting for the result; IsProcessing is the
        /// only sign that work is under way.
        /// </summary>
        private async void UpdateProcessedImage()
        {
            await Task.Run(() =>
            {
                // The flag and ProcessedImage are set on the worker thread, so their
                // PropertyChanged events are raised off the UI thread.
                IsProcessing = true;
                if (NativeImage != null)
                    ProcessedImage = PatternImageProcessor.CookVirtualLUT(NativeImage, CurrentLUT.ImageLUT, false);

                IsProcessing = false;
            });
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
