namespace RenvoRia.Service
{
    /// <summary>
    /// Hides the soft keyboard; the platform registers it in DependencyService.
    /// </summary>
    public interface IKeyboardHelper
    {
        void HideKeyboard();
    }
}
