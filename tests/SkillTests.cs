using System.Collections.Generic;
using UnityEngine;
using XSkill;
using Xunit;

/// <summary>
/// An effect script of the tests' own, handed in through Register: it counts aborts, keeps the
/// notes it is sent and records one time key.
/// </summary>
public class ProbeEffect : IBuff
{
    /// <summary>
    /// Counts AbortImpl calls; the abort test expects exactly one, even after two Abort calls.
    /// </summary>
    public int aborts;
    /// <summary>
    /// Every note passed to Notify, in the order it arrived.
    /// </summary>
    public List<string> notes = new List<string>();
    public override string _Name { get { return "ProbeEffect"; } }
    public override bool IsLong { get { return false; } }
    public override bool IsMult { get { return false; } }
    public override float ChantTime { get { return 0.2f; } }
    /// <summary>
    /// 0.2 s of chant and 0.5 s of use, shorter than DemoEffect's 0.5 s and 1 s.
    /// </summary>
    public override float LifeTime { get { return 0.5f; } }

    public override void EnterAwakeImpl(ISkillControl _ctrl, EventParam data)
    {
        // GameCore.UnCallDelay logs this key when the effect exits, and
        // EffectObjectsAndTimeKeysAreClearedWhenItExits looks for that log line.
        AddTimeKey("probe-key");
    }

    public override void AbortImpl()
    {
        aborts++;
    }

    public override void Notify(string note, EventParam data)
    {
        notes.Add(note);
    }
}

public class SkillTests : EngineTest
{
    const float Dt = 0.1f;

    static UseSkillControl Character(string name, params SkillInfo[] skills)
    {
        UseSkillControl control = UseSkillControl.Create(new GameObject(name), skills.Length);
        for (int i = 0; i < skills.Length; i++)
        {
            // Skill i goes to slot i, so both GetSolt(i) and GetSkill(id) can find it.
            control.Add(skills[i], i);
        }
        return control;
    }

    static ProbeEffect RunningProbe(UseSkillControl control)
    {
        ISkillControl character = control.gameObject.GetComponent<ISkillControl>();
        // The cast throws unless the running main script is a ProbeEffect, so call this only while
        // a ProbeEffect skill is active.
        return (ProbeEffect)ISkillCore.Instance.actorCenter.GetESActorByCtrlGuid(character.guid).MainScript;
    }

    [Fact]
    public void RegisterFindsTheGameScriptsAndClearTakesEverything()
    {
        // ProbeEffect is passed in by type, while DemoEffect and GameCore are found without being
        // named.
        ISkillCore.Register(typeof(ProbeEffect));
        ISkillCore first = ISkillCore.Instance;
        Assert.IsType<GameCore>(first);
        Assert.True(ISkillCore.IsExist("DemoEffect"));
        Assert.Equal(typeof(DemoEffect), ISkillCore.GetScript("DemoEffect"));
        Assert.Equal(typeof(ProbeEffect), ISkillCore.GetScript("ProbeEffect"));
        Assert.False(ISkillCore.IsExist("Missing"));
        Assert.Null(ISkillCore.GetScript("Missing"));

        UseSkillControl control = Character("Hero", new SkillInfo(2, 1, 0, 0, "DemoEffect"));
        control.UseSkill(2);
        TemplateActor runner = first.actorCenter.GetESActors()[0];
        GameObject shadow = control.gameObject.GetComponent<ISkillControl>().ShadowObj;
        // Clear must drop the core and forget the registered scripts. The runner and shadow held
        // from before must now be destroyed, so they compare equal to null.
        ISkillCore.Clear();
        Assert.True(ISkillCore.Instance == null);
        Assert.True(runner == null);
        Assert.True(shadow == null);
        Assert.False(ISkillCore.IsExist("DemoEffect"));

        // Registering again without ProbeEffect gives a new core, and ProbeEffect is not kept from
        // the earlier registration.
        ISkillCore.Register();
        Assert.True(ISkillCore.Instance != null);
        Assert.NotSame(first, ISkillCore.Instance);
        Assert.False(ISkillCore.IsExist("ProbeEffect"));
    }

    [Fact]
    public void CharactersRegisterAreShadowedAndLeave()
    {
        ISkillCore.Register();
        ISkillControl red = Character("Red").gameObject.GetComponent<ISkillControl>();
        ISkillControl blue = Character("Blue").gameObject.GetComponent<ISkillControl>();
        Assert.Same(red, ISkillCore.Instance.GetSkillControl(red.guid));
        // GetAllCtrl lists characters in the order they were created.
        Assert.Equal(new[] { red, blue }, ISkillCore.Instance.GetAllCtrl());

        red.transform.position = new Vector3(1, 2, 3);
        red.transform.forward = new Vector3(1, 0, 0);
        // One frame lets the shadow object copy the character's position and facing.
        EngineLoop.Frame(Dt);
        AssertNear(new Vector3(1, 2, 3), red.ShadowObj.transform.position, 1e-5f);
        AssertNear(new Vector3(1, 0, 0), red.ShadowObj.transform.forward, 1e-5f);

        Assert.True(red.IsHostile(blue));
        red.campkey.Add("north", "");
        // Adding "north" to red alone keeps the two hostile; once blue has it too, they are not.
        Assert.True(red.IsHostile(blue));
        blue.campkey.Add("north", "");
        Assert.False(red.IsHostile(blue));
        // AcceptHurt logs the receiver's name and the skill id, and LogOf captures the console
        // output to check it.
        Assert.Contains("Blue接受了伤害请求，技能ID为:5", LogOf(() => red.AcceptHurt(blue, 5, null)));

        GameObject shadow = red.ShadowObj;
        // Destroying the GameObject must unregister the character and destroy its shadow.
        Object.Destroy(red.gameObject);
        Assert.Null(ISkillCore.Instance.GetSkillControl(red.guid));
        Assert.Equal(new[] { blue }, ISkillCore.Instance.GetAllCtrl());
        Assert.True(shadow == null);
    }

    [Fact]
    public void CastGoesFromIdleThroughChantUseAndCooldownBackToIdle()
    {
        ISkillCore.Register();
        SkillInfo skill = new SkillInfo(2, 1, 0, 0, "DemoEffect");
        // Skill 3 has an empty script name and skill 4 an unregistered one; no skill with id 99 is
        // held at all.
        UseSkillControl control = Character("Hero", skill, new SkillInfo(3, 1, 0, 0, ""), new SkillInfo(4, 1, 0, 0, "Missing"));
        Assert.Same(skill, control.GetSolt(0).skill);
        Assert.Null(control.GetSolt(3));
        Assert.Same(skill, control.GetSkill(2));

        control.UseSkill(99);
        control.UseSkill(3);
        control.UseSkill(4);
        // None of these casts starts an actor: 3 and 4 are left in CD, and IsUsing stays false.
        Assert.Equal(SkillStateType.CD, control.GetSkill(3).State.Name);
        Assert.Equal(SkillStateType.CD, control.GetSkill(4).State.Name);
        Assert.False(control.IsUsing);
        Assert.Empty(ISkillCore.Instance.actorCenter.GetESActors());

        Assert.Equal(SkillStateType.Idle, skill.State.Name);
        control.UseSkill(2);
        Assert.Equal(SkillStateType.Chant, skill.State.Name);
        Assert.True(control.IsUsing);
        // A 0.5 s chant is 5 frames of 0.1 s; the range allows for float sums and the frame on
        // which the state changes.
        Assert.InRange(FramesUntil(() => skill.State.Name == SkillStateType.Useing, Dt), 5, 7);
        Assert.True(control.IsUsing);
        // The 1 s use takes 10 frames, and the actor is gone once the skill reaches CD.
        Assert.InRange(FramesUntil(() => skill.State.Name == SkillStateType.CD, Dt), 10, 12);
        Assert.False(control.IsUsing);
        Assert.Empty(ISkillCore.Instance.actorCenter.GetESActors());
        EngineLoop.Frame(Dt);
        float progress = skill.ProgressCD;
        // One 0.1 s frame into cooldown leaves ProgressCD near 0.9. Together with the 9 to 12
        // frames until Idle, this fits a countdown from 1 to 0 over about 1 s.
        Assert.InRange(progress, 0.85f, 0.95f);
        Assert.InRange(FramesUntil(() => skill.State.Name == SkillStateType.Idle, Dt), 9, 12);
        Assert.InRange(skill.ProgressCD, -0.1f, 0.01f);
    }

    [Fact]
    public void AQueuedSkillStartsWhenTheRunningOneEndsAndANormalOneIsDropped()
    {
        ISkillCore.Register();
        SkillInfo normal = new SkillInfo(1, 1, 0, 0, "DemoEffect");
        SkillInfo first = new SkillInfo(2, 1, 0, 0, "DemoEffect");
        SkillInfo queued = new SkillInfo(3, 1, 0, 0, "DemoEffect");
        UseSkillControl control = Character("Hero", normal, first, queued);
        control.UseSkill(2);
        // The plain cast of skill 1 while skill 2 runs is not queued, but the cast of skill 3 with
        // an UpParam is.
        control.UseSkill(1);
        Assert.False(control.IsQueue);
        UpParam aim = new UpParam();
        control.UseSkill(3, aim);
        Assert.True(control.IsQueue);

        FramesUntil(() => first.State.Name == SkillStateType.CD, Dt);
        // The queued skill must start chanting within one frame of the first skill reaching CD,
        // with its UpParam kept as _updata, and the queue must then be empty.
        Assert.InRange(FramesUntil(() => queued.State.Name == SkillStateType.Chant, Dt), 0, 1);
        Assert.Same(queued, control.Useing);
        Assert.Same(aim, queued._updata);
        Assert.False(control.IsQueue);
        FramesUntil(() => queued.State.Name == SkillStateType.Useing, Dt);
        // The dropped skill 1 never left Idle.
        Assert.Equal(SkillStateType.Idle, normal.State.Name);
    }

    [Fact]
    public void AbortMovesTheEffectToItsAbortStageThenCooldown()
    {
        ISkillCore.Register(typeof(ProbeEffect));
        SkillInfo skill = new SkillInfo(2, 1, 0, 0, "ProbeEffect");
        UseSkillControl control = Character("Hero", skill);
        control.UseSkill(2);
        FramesUntil(() => skill.State.Name == SkillStateType.Useing, Dt);
        ProbeEffect effect = RunningProbe(control);

        // The first Abort moves the effect to its abort stage and the skill to Abort; the second
        // Abort must not call AbortImpl again.
        control.Abort();
        Assert.True(effect.IsAbortIng);
        Assert.Equal(SkillStateType.Abort, skill.State.Name);
        control.Abort();
        Assert.Equal(1, effect.aborts);
        Assert.InRange(FramesUntil(() => skill.State.Name == SkillStateType.CD, Dt), 5, 7);
        // By the time the skill is in CD, the effect must compare equal to null.
        Assert.True(effect == null);
        FramesUntil(() => skill.State.Name == SkillStateType.Idle, Dt);
    }

    [Fact]
    public void NoticesReachTheCharactersEffectOrEveryEffect()
    {
        ISkillCore.Register(typeof(ProbeEffect));
        UseSkillControl red = Character("Red", new SkillInfo(2, 1, 0, 0, "ProbeEffect"));
        UseSkillControl blue = Character("Blue", new SkillInfo(2, 1, 0, 0, "ProbeEffect"));
        red.UseSkill(2);
        blue.UseSkill(2);

        red.gameObject.GetComponent<ISkillControl>().EventNotify("hit", new EventParam());
        ISkillCore.Instance.SendGlobalNotify("all", new EventParam());
        // EventNotify reaches only that character's running effect, while SendGlobalNotify reaches
        // every running effect. So red gets both notes in order and blue gets only "all".
        Assert.Equal(new[] { "hit", "all" }, RunningProbe(red).notes);
        Assert.Equal(new[] { "all" }, RunningProbe(blue).notes);
    }

    [Fact]
    public void EffectObjectsAndTimeKeysAreClearedWhenItExits()
    {
        ISkillCore.Register(typeof(ProbeEffect));
        SkillInfo skill = new SkillInfo(2, 1, 0, 0, "ProbeEffect");
        UseSkillControl control = Character("Hero", skill);
        control.UseSkill(2);
        ProbeEffect effect = RunningProbe(control);

        GameObject spark = new GameObject("Spark");
        GameObject trail = new GameObject("Trail");
        long sparkId = effect.AddObj("spark", spark);
        long trailId = effect.AddObj(trail);
        Assert.Same(spark, effect.GetObj(sparkId));
        Assert.Same(trail, effect.GetObj(trailId));
        // AddObj returns an id, with or without a name. GetObj with an id that was not handed out,
        // here the sum of the two ids, gives null.
        Assert.Null(effect.GetObj(sparkId + trailId));
        // Del destroys just that object, and DelAll then destroys the rest and empties objlist.
        effect.Del(sparkId);
        Assert.True(spark == null);
        Assert.True(trail != null);
        effect.DelAll();
        Assert.True(trail == null);
        Assert.Empty(effect.objlist);

        effect.AddObj(new GameObject("Left"));
        // Running on to CD must cancel the effect's time key, which GameCore only logs, and clear
        // the object still held.
        string log = LogOf(() => FramesUntil(() => skill.State.Name == SkillStateType.CD, Dt));
        Assert.Contains("UnCallDelay probe-key", log);
        Assert.Empty(effect.objlist);
    }

    [Fact]
    public void PlayByScriptNameRunsTheHeldSkillToCooldown()
    {
        ISkillCore.Register();
        SkillInfo skill = new SkillInfo(5, 1, 0, 0, "DemoEffect");
        UseSkillControl control = Character("Hero", skill);
        ISkillControl character = control.gameObject.GetComponent<ISkillControl>();
        // Play with an unregistered script name starts nothing; with the held skill's script it
        // runs the full cycle back to Idle.
        character.Play("Missing", 5);
        Assert.Empty(ISkillCore.Instance.actorCenter.GetESActors());
        character.Play("DemoEffect", 5);
        FramesUntil(() => skill.State.Name == SkillStateType.Useing, Dt);
        FramesUntil(() => skill.State.Name == SkillStateType.CD, Dt);
        FramesUntil(() => skill.State.Name == SkillStateType.Idle, Dt);
        Assert.Empty(ISkillCore.Instance.actorCenter.GetESActors());
    }

    [Fact]
    public void ChantAndUseProgressRunFromZeroToOne()
    {
        ISkillCore.Register();
        SkillInfo skill = new SkillInfo(2, 1, 0, 0, "DemoEffect");
        UseSkillControl control = Character("Hero", skill);
        control.UseSkill(2);
        Assert.Equal(0, skill.ProgressChant);
        EngineLoop.Frame(Dt);
        EngineLoop.Frame(Dt);
        // Two 0.1 s frames of the 0.5 s chant give a progress of 0.4.
        Assert.InRange(skill.ProgressChant, 0.39f, 0.41f);
        FramesUntil(() => skill.State.Name == SkillStateType.Useing, Dt);
        Assert.Equal(1, skill.ProgressChant);
        Assert.Equal(0, skill.ProgressUse);
        for (int i = 0; i < 5; i++)
        {
            EngineLoop.Frame(Dt);
        }
        // Five 0.1 s frames of the 1 s use give 0.5, and each progress stays at 1 once its stage
        // is over.
        Assert.InRange(skill.ProgressUse, 0.49f, 0.51f);
        FramesUntil(() => skill.State.Name == SkillStateType.CD, Dt);
        Assert.Equal(1, skill.ProgressUse);
    }
}
