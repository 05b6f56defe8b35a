/// <summary>
/// 打击受伤结构体
/// </summary>
public class HurtInfo
{
    /// <summary>
    /// Both fields are zero until set; no constructor changes them.
    /// </summary>
    public int playerType = 0;  
    public float nomalTime = 0f;
}
