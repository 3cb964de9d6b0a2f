/*
 * Pairs an integer Id and a product name with an ICommand for one pending inbound entry.
 */
using System.Windows.Input;

namespace RenvoRia.Models.Static
{
    public class PendingInboundModel
    {
        public int Id { get; set; }

        public string ProductName { get; set; }

        public ICommand NavCommand { get; set; }
    }
}
