/*
 * Plain holder pairing a barcode string with its type string.
 */
namespace RenvoRia.Models.Static
{
    public class BarCodeData
    {
        public string Barcode { get; set; }
        public string BarcodeType { get; set; }
    }
}
