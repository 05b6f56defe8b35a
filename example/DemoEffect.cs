using XSkill;

/// <summary>
/// The game's effect script: half a second of chant, then one second of use.
/// </summary>
public class DemoEffect : IBuff
{
    public override string _Name { get { return "DemoEffect"; } }
    public override bool IsLong { get { return false; } }
    public override bool IsMult { get { return false; } }
    public override float ChantTime { get { return 0.5f; } }
    public override float LifeTime { get { return 1f; } }

    public override void EnterAwakeImpl(ISkillControl _ctrl, EventParam data)
    {
    }

    public override void AbortImpl()
    {
    }
}
