/*
 * Runs a buff's abort stage: each frame it calls the buff's use-update hook and, once LifeTime has
 * elapsed, asks the core to remove the buff's runner. A LifeTime of -1 or less keeps it running
 * until it is removed another way.
 */
using UnityEngine;

namespace XSkill
{
    public class ESAbort : ESState
    {
        float dtime = 0;

        public override object Name { get { return StageType.Abort; } }
        IBuff Ctrl;
        public override void _Enter(IBuff _ctrl, EventParam _param)
        {
            this.Ctrl = _ctrl;
            _ctrl.UseEnterImpl();
        }

        public override void _Exit()
        {
            Ctrl.UseEixtImpl();           
            
        }

        public override void _Update()
        {
            Ctrl.UseUpdateImpl();
            if (Ctrl.LifeTime > -1)
            {
                // The check comes before dtime grows, so a LifeTime of 0 ends on the first update.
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
        }
    }
}
