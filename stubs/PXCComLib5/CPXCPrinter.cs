// Stand-in for the virtual PDF printer COM library (PXCComLib5), a device driver that can't be had
// here: it can be made the default printer and restored, and declares the OnFileSaved event the
// real printer raises when a print job's PDF is saved. No Windows print jobs reach it here.
namespace PXCComLib5
{
    public delegate void _IPXCPrinterEvents_OnFileSavedEventHandler(int JobID, string lpszFileName);

    public class CPXCPrinter
    {
        public event _IPXCPrinterEvents_OnFileSavedEventHandler OnFileSaved;

        public void SetAsDefaultPrinter() { }
        public void RestoreDefaultPrinter() { }
    }
}
