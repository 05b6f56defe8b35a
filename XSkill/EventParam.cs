/*
 * A string-keyed bag of values passed into buffs; a missing key reads back as null, the same as a
 * stored null.
 */
using System.Collections.Generic; 

namespace XSkill
{
    public class EventParam
    {
        Dictionary<string, object> _argsDict = new Dictionary<string, object>();
        public EventParam(params object[] args_)
        { 
            // Arguments come as key, value pairs: ("skill", s) stores s under "skill"; a trailing
            // unpaired item is skipped, a non-string key throws InvalidCastException and a
            // repeated key throws ArgumentException.
            for (int i = 1; i < args_.Length; i += 2)
                _argsDict.Add((string)args_[i - 1], args_[i]);
        }

        public void AddKey(string key, object data)
        {
            if (!_argsDict.ContainsKey(key))
            {
                _argsDict.Add(key, data);
            }
            else
            {
                _argsDict[key] = data;
            }
        }

        public object GetData(string key)
        {
            return _argsDict.ContainsKey(key) ? _argsDict[key] : null;
        }
        public bool IsExist(string key_)
        {
            return _argsDict.ContainsKey(key_);
        }

        public void Clear()
        {
            _argsDict.Clear();
        }
        public object this[string key_]
        {
            get
            {
                return _argsDict.ContainsKey(key_) ? _argsDict[key_] : null;
            }
        }
    }

}
