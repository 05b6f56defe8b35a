/// <summary>
/// Sound data record: name, length, start time and volume; length and volume start at 1.
/// </summary>
public class SoundInfo
{
    public string Name;

    public float Length = 0f;
    public float startTime = 0f;

    public float volume = 1f;
 
    public SoundInfo()
    {
        Name = "";
        Length = 1f;
        startTime = 0f;
        volume = 1f;
    }
}
