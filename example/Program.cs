using System;
using CSkill.Render;
using LProtocol;
using ProtoBuf;
using UnityEngine;
using XSkill;

/// <summary>
/// The start: does the engine's part with EngineLoop.Frame and the game's part with GameCore and
/// DemoEffect.
/// </summary>
public static class Program
{
    [ProtoContract]
    public class Greeting
    {
        [ProtoMember(1)] public int Id;
        [ProtoMember(2)] public string Text;
    }

    public static void Main()
    {
        ISkillCore.Register();
        GameObject hero = new GameObject("Hero");
        UseSkillControl skills = UseSkillControl.Create(hero, 4);
        skills.Add(new SkillInfo(2, 1, 0, 0, "DemoEffect"), 0);
        SkillInfo skill = skills.GetSkill(2);
        Console.WriteLine("skill state: " + skill.State.Name);
        skills.UseSkill(2);
        SkillStateType shown = skill.State.Name;
        Console.WriteLine("skill state: " + shown);
        // A state is printed only when it differs from the last one printed, so each stage appears
        // once.
        while (shown != SkillStateType.Idle)
        {
            EngineLoop.Frame(0.1f);
            if (skill.State.Name != shown)
            {
                shown = skill.State.Name;
                Console.WriteLine("skill state: " + shown);
            }
        }

        GameObject ball = new GameObject("Ball");
        bool arrived = false;
        Vector3 end = new Vector3(3, 0, 4);
        ball.AddComponent<RenderPointToPoint>().MoveTo(ball, Vector3.zero, end, 10f, () => arrived = true);
        while (!arrived)
        {
            EngineLoop.Frame(0.02f);
        }
        // The distance shows how near the ball stands to its end point when the callback fires.
        Console.WriteLine("projectile end callback, " + Vector3.Distance(ball.transform.position, end).ToString("0.00") + " from its end point");

        byte[] bytes = PBSerializer.ToSerialize(new Greeting { Id = 7, Text = "hello" });
        Greeting back = PBSerializer.ToUnDesSerialize<Greeting>(bytes);
        Console.WriteLine(string.Format("message read back from {0} bytes: Id={1} Text={2}", bytes.Length, back.Id, back.Text));
    }
}
