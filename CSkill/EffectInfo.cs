using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 特效表现
/// </summary>
public class PointData
{
    //是否附加 
    public bool NeedFollow=false;
    //特效绝对
    public string Path = "";
    //特效偏移
    public Vector3 PosOff = Vector3.zero;
    
}

public class EffectInfo
{
    public string Name;
    //特效表现路径

    //特效关联类型,0施放 1释放
    public int ProccessType = 0; 
     
    //持续时间
    public float Length = 0f;
    //特效开始时间
    public float startTime = 0f;

    //X坐标
    public int Coordinate = 0;
    //生命周期类型 1:播放时间,2:目标存活时间
    public int lifeType = 1;
    //飞行类型 0不飞行，1匀速飞行 2:根据距离来飞
    public int flyType = 0;
    public float flyValue = 0f;
    /// <summary>
    /// 是否作用所有目标
    /// </summary>
    public bool IsEveryOne = false;
   
    /// <summary>
    /// 大招镜头表现对象
    /// </summary>
    public Vector3 center = Vector3.zero;
   
    //是否作用发出者
    public bool ActonSrc = false;
    //是否作用承受者
    public bool ActonAccept = false;

    /// <summary>
    /// BorthPos and TargetPos are never null on a new instance; each starts unattached, with an
    /// empty path and zero offset.
    /// </summary>
    public PointData BorthPos = new PointData();

    public PointData TargetPos = new PointData();
    public List<SoundInfo> soundList = new List<SoundInfo>();

    /// <summary>
    /// Length becomes 1 and Name empty rather than null; the other fields keep their declared
    /// defaults.
    /// </summary>
    public EffectInfo()
    {
        Name = "";
        Length = 1f;
        startTime = 0f;
        ProccessType = 0;
        center = Vector3.zero;
    }
}
