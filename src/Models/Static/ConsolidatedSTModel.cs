/*
 * Plain record of one product's expected quantity beside its scanned quantity, keyed by an integer
 * Id.
 */
namespace RenvoRia.Models.Static
{
    public class ConsolidatedSTModel
    {
        public int Id { get; set; }

        public string ProductId { get; set; }

        public int ExpectedQuantity { get; set; }

        public int ScannedQuantity { get; set; }
    }
}
