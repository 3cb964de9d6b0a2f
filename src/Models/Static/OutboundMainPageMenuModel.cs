/*
 * Describes one outbound menu entry by title, OutboundMenuEnums value and an ICommand. Unlike the
 * home menu entry, it has no target Type.
 */
using RenvoRia.Models.Enums;
using System.Windows.Input;

namespace RenvoRia.Models.Static
{
    public class OutboundMainPageMenuModel
    {
        public string Title { get; set; }

        public OutboundMenuEnums OutboundMenuNavType { get; set; }

        public ICommand ItemTapCommand { get; set; }
    }
}
