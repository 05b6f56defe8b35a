/*
 * Makes a helper object under the core that copies a target's position every frame, and its
 * rotation too when the type is PosAndRotation; skill users create one in Awake.
 */
using UnityEngine;

namespace XSkill
{
    public class ShadowControl:MonoBehaviour
    {
        public GameObject target = null;
        public ShadowType type = ShadowType.None;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (target == null)
            {
                // Once the target is destroyed, Unity's null check stops the copying and the
                // shadow stays at its last pose.
                return;
            }
            UpdatePos();
        }

        public void UpdatePos()
        {
            transform.position = target.transform.position;
            if(type==ShadowType.PosAndRotation)
            {
                transform.rotation= target.transform.rotation;
            }
        }

        public void Enter(GameObject _target,ShadowType _type)
        {
            target = _target;
            type = _type;
        }

        public static ShadowControl Create(GameObject target,ShadowType _type)
        {
            GameObject parent = new GameObject(string.Format("Shadow_{0}",target.name));
            parent.transform.SetParent(ISkillCore.Instance.gameObject.transform);
            var control= parent.AddComponent<ShadowControl>();
            control.Enter(target, _type);
            // Aligns the shadow at once rather than waiting for its first Update.
            control.UpdatePos();
           
            return control;
        }

    }


}
