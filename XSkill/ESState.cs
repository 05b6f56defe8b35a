/*
 * Base for a buff's stage components: ESStateControl calls _Enter, _Update and _Exit on them and
 * toggles their enabled flag as it switches stage.
 */
using UnityEngine;

namespace XSkill
{
    public abstract class ESState : MonoBehaviour
    {
        public virtual object Name { get { return 0; } }
        public abstract void _Enter(IBuff _ctrl, EventParam _param);
       
        public abstract void _Update();
       
        public abstract void _Exit();
      
        public virtual void Refresh(EventParam _param)
        {
        }

        public void EnableThis()
        {
            enabled = true;
        }
         
        public void DisableThis()
        {
            enabled = false;
        }
        void Start()
        {

        }
    }



}
