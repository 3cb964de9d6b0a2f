/*
 * Tabbed page with no added behavior; BaseTabbedPage derives from it.
 */
using System.Drawing;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace RenvoRia.Helper.Base
{
    public class TopTabbedPage : TabbedPage
    {
        public TopTabbedPage() { }
    }
}
