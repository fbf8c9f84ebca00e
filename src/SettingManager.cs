/// <summary>
/// Holds the music and sound-effect on/off flags, both on by default.
/// </summary>
public class SettingManager : Singleton<SettingManager>
{
    public bool _IsBGMOn = true;
    public bool _IsSFXOn = true;
}
