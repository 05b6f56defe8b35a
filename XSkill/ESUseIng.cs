/*
 * Runs a buff's use stage: it marks the skill as Useing, calls the use hooks each frame, reports
 * elapsed LifeTime as progressUse and asks the core to remove the runner when LifeTime runs out.
 */
using UnityEngine;

namespace XSkill
{
    public class ESUseIng : ESState
    {
        public override object Name { get { return StageType.Useing; } }
        IBuff Ctrl;

        float dtime = 0;

        public override void _Enter(IBuff _ctrl, EventParam _param)
        {
            this.Ctrl = _ctrl;
            _ctrl.skill.SetState(SkillStateType.Useing);
            _ctrl.UseEnterImpl();
        }

        public override void _Exit()
        {
            Ctrl.UseEixtImpl();
        }

        public override void _Update()
        {
            Ctrl.UseUpdateImpl();
            // A LifeTime of -1 or less means no time limit here.
            if (Ctrl.LifeTime > -1)
            {
                if (dtime >= Ctrl.LifeTime)//time is up!
                {
                    dtime = 0;
                    if (ISkillCore.Instance != null)
                    {
                        ISkillCore.Instance.RemoveES(Ctrl.GUID);
                    }
                    return;
                }
            }
            dtime += Time.deltaTime;
            // Skipping a LifeTime of 0 avoids dividing by zero; e.g. LifeTime 4 and dtime 1 give
            // 0.25.
            if (Ctrl.LifeTime > 0)
                Ctrl.skill.progressUse = System.Math.Min(dtime / Ctrl.LifeTime, 1);
        }
    }

}
