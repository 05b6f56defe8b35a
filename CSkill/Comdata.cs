using System.Collections.Generic;
using UnityEngine;

//组合类
public class Comdata
{
   
    /// <summary>
    /// Every member starts non-null (empty strings, empty lists, default sub-objects), so a new
    /// instance can be read without null checks.
    /// </summary>
    public AnimationInfo animValue = new AnimationInfo();
    //特效数据
    public EffectInfo effValue = new EffectInfo();
    //声效数据
    public SoundInfo audioValue = new SoundInfo();
    public List<HurtInfo> hurtList = new List<HurtInfo>();
    //脚本数据
    public string scriptValue = "";
    //脚本参数
    public string scriptParam = "";
    //查找类型 ，0:技能目标 1.角色位置 。。。。
    public int findType = 0;
    //查找参数
    //为0默认本体 位置 string.empty
    //1位置 vetor3字符串
    //2目标 查找类型 目标数据
    public string findParam = "";
    //技能额外表现
    public string excess = "";
    //声效数据
    public List<SoundInfo> soundList = new List<SoundInfo>();
    public Comdata()
    {

    }

}
