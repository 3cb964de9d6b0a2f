using Xamarin.Forms;

namespace RenvoRia.CustomRenderer
{
    /// <summary>
    /// An Entry for scanner input.
    /// </summary>
    public class XBarcodeEntry : Entry
    {
    }
}
