/*
 * Runs a buff's chant stage: it counts frame time up to ChantTime, writes the fraction done into
 * the skill's progressChant, then switches the buff to its use stage.
 */
using UnityEngine;

namespace XSkill
{
    public class ESChant : ESState
    {
        float dtime = 0;
        public override object Name { get { return StageType.Chant; } }
        IBuff Ctrl;
        public override void _Enter(IBuff _ctrl, EventParam _param)
        {
            dtime = 0;
            this.Ctrl = _ctrl;
            // A zero ChantTime goes straight to the use stage without ChantEnterImpl; the switch
            // still calls _Exit, so ChantEixtImpl runs.
            if (Ctrl.ChantTime == 0)
            {
                Ctrl.state.SetState(StageType.Useing, null);
            }
            else
                _ctrl.ChantEnterImpl();
        }

        public override void _Exit()
        {
            Ctrl.ChantEixtImpl();

        }

        public override void _Update()
        {
            Ctrl.ChantUpdateImpl();

            if (dtime >= Ctrl.ChantTime)
            {
                dtime = 0;
                Ctrl.state.SetState(StageType.Useing);
            }
            else
            {
                dtime += Time.deltaTime;
                // E.g. ChantTime 2 and dtime 0.5 give 0.25.
                Ctrl.skill.progressChant = System.Math.Min(dtime / Ctrl.ChantTime, 1);
            }
        }
    }

}
