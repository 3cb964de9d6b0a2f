namespace RenvoRia.Service
{
    /// <summary>
    /// The device's beeper; the platform registers it in DependencyService.
    /// </summary>
    public interface IAudioService
    {
        void InitSystem();
        void PlaySystemSound(int sound);
    }
}
