/*
 * Describes one home menu entry by its title, a target Type, a HomeMenuEnums value and an ICommand
 * stored for taps.
 */
using RenvoRia.Models.Enums;
using System;
using System.Windows.Input;

namespace RenvoRia.Models.Static
{
    public class HomePageMenuModel
    {
        public string Title { get; set; }
        public Type TargetType { get; set; }

        public HomeMenuEnums HomeMenuNavType { get; set; }

        public ICommand ItemTapCommand { get; set; }
    }
}
