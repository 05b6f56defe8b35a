/*
 * Keeps a buff's stage components by key and switches between them, exiting and disabling the old
 * one before enabling and entering the new one; Update forwards to the current stage.
 */
using System.Collections.Generic;


namespace XSkill
{
    public class ESStateControl
    {
        public Dictionary<object, ESState> StateMap = new Dictionary<object, ESState>();
        public ESState State = null;
        public IBuff Ctrl;
        
        public void AddStateMap( object _name, ESState _state)
        {
            StateMap.Add(_name, _state);
            _state.DisableThis();
        }

        public void SetState(object _type, EventParam _param=null)
        {
            // Throws KeyNotFoundException for a key never added with AddStateMap.
            ESState state = StateMap[_type];
            if (State != null)
            {
                if (State.Name == state.Name)
                {
                    State.Refresh(_param);
                    return;
                }
                else
                {
                    State._Exit();
                    State.DisableThis();
                    State= null;
                }
            }

            // State is set before _Enter, so a stage that switches again from inside _Enter, as
            // ESChant does with a zero chant time, is exited correctly.
            State = state;
            State.EnableThis();
            State._Enter(Ctrl, _param);
        }

        public void Update()
        {
            if(State!=null)
            State._Update();
        }

        public static ESStateControl Create(IBuff _ctrl)
        {
            var o = new ESStateControl();
            o.Ctrl = _ctrl;
            return o;
        }
    }
}
