/*
 * Code-behind for the main window: it creates the view model, makes it the data context, and
 * answers the window's routed events with file dialogs. Opening an image or a .3dl/.3dx LUT hands
 * the path to the view model, and saving writes the processed image as a PNG. Update_To_3DL
 * converts a tab-separated .txt table into .3dl text through LUT_Parser.ConvertMS and writes it
 * next to the source.
 */
using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Util_LUT_ImageViewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private LutImageViewerVM viewerVM;
        public MainWindow()
        {
            var appdirectory = Directory.GetCurrentDirectory();
            // Resolved against the process's current working directory, which need not be the
            // folder holding the executable.
            var xmlPath = System.IO.Path.Combine(appdirectory, "Loader.ccfx");

            viewerVM = new LutImageViewerVM(xmlPath);

            InitializeComponent();
            // Bindings in the window read the view model's properties through this data context.
            this.DataContext = viewerVM;
        }

        private void SaveImage(object sender, RoutedEventArgs e)
        {
            // Nothing can be saved until an image has been processed at least once.
            if (viewerVM.ProcessedImage == null)
                return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "PNG Image|*.png"; // Choose the filter based on your image type

            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                // FileMode.Create overwrites any existing file with the chosen name.
                using (var fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
                {
                    var encoder = new PngBitmapEncoder(); // Choose the encoder based on your image type
                    encoder.Frames.Add(BitmapFrame.Create(viewerVM.ProcessedImage));
                    encoder.Save(fileStream);
                }
            }
        }

        private void LoadImage(object sender, RoutedEventArgs e)
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            saveFileDialog.Filter = "Image File|*.jpg;*.bmp;*.png;*.gif";
            saveFileDialog.Multiselect = false;

            if (saveFileDialog.ShowDialog() == true)
                viewerVM.SetNewImage(saveFileDialog.FileName);
        }

        private void Load_3DL(object sender, RoutedEventArgs e)
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            saveFileDialog.Filter = "3DL LUT|*.3dl;*.3dx";
            saveFileDialog.Multiselect = false;

            if (saveFileDialog.ShowDialog() == true)
                viewerVM.SetNewLUT(saveFileDialog.FileName);
        }

        private void Update_To_3DL(object sender, RoutedEventArgs e)
        {
            OpenFileDialog saveFileDialog = new OpenFileDialog();
            saveFileDialog.Filter = "3DL LUT|*.txt";
            saveFileDialog.Multiselect = false;

            if (saveFileDialog.ShowDialog() == true)
                if (LUT_Parser.ConvertMS(saveFileDialog.FileName, out string threeDL))
                    File.WriteAllText(saveFileDialog.FileName + ".3dl", threeDL);
        }
    }
}
