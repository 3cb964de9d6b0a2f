using Xamarin.Forms;

namespace RenvoRia.Service
{
    /// <summary>
    /// Hands on to the platform's IKeyboardHelper.
    /// </summary>
    public class NativeDependencyServices
    {
        public static NativeDependencyServices Instance { get; } = new NativeDependencyServices();

        public void HideKeyboard() => DependencyService.Get<IKeyboardHelper>()?.HideKeyboard();
    }
}
