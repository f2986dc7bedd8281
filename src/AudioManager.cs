/// <summary>
/// Gives the scene's SoundsControl to the UI, which plays its click sound on it.
/// </summary>
public class AudioManager : SingletonNoMono<AudioManager>
{
    public SoundsControl GetSoundsControl()
    {
        return SoundsControl.instance;
    }
}
