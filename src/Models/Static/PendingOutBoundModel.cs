/*
 * Pairs an integer Id and a store name with an ICommand for one pending outbound entry.
 */
using System.Windows.Input;

namespace RenvoRia.Models.Static
{
    public class PendingOutBoundModel
    {
        public int Id { get; set; }

        public string StoreName { get; set; }

        public ICommand NavCommand { get; set; }
    }
}
