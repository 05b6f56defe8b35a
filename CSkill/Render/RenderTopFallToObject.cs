/*
 * Slides the host GameObject toward endPos along the straight world-space direction every frame
 * without changing its rotation. Update recomputes the direction each frame, so UpEnd can move the
 * target during flight. LateUpdate adds the step and delta time to the totals, and CheckEnd ends
 * the flight within 0.2 of endPos, calling OnOverEvent once.
 */
using UnityEngine;

namespace CSkill.Render
{
    /// <summary>
    /// 投射到角色身上 
    /// </summary>
    public class RenderTopFallToObject : MonoBehaviour
    {
        public UnityEngine.Events.UnityAction OnOverEvent = null;//结束回掉
        public GameObject obj;//飞行对象
        public Vector3 ownPos;//出发位置
        public Vector3 startDir;//出发朝向
        public Vector3 endPos;//目标点
        public float Speed = 2.5f;//速度
        public float gTotalDis = 0f;
        public float gTotalTime = 0f;
        private float time = 0f;
        private Vector3 add = Vector3.zero;
        private bool isOver = true;
        public bool isDys = true;
        public void MoveTo(GameObject rObj, Vector3 _startPos, Vector3 _EndPos, float _Speed, UnityEngine.Events.UnityAction rFunc =null)
        {
            this.Speed = _Speed;
            this.OnOverEvent = rFunc;
            SetMove(rObj, _startPos, _EndPos);
        }

        /// <summary>
        /// The next Update heads straight for the new point, so the target can change during
        /// flight.
        /// </summary>
        public void UpEnd(Vector3 _EndPos)
        {
            endPos = _EndPos;
        }

        public void Stop()
        {
            this.isOver = true;
        }

        private void SetMove(GameObject rObj, Vector3 _startPos, Vector3 _EndPos)
        {
            gTotalDis = 0f;
            obj = rObj;
            obj.transform.position = _startPos;
            ownPos = _startPos;
            this.endPos = _EndPos;
            isOver = false;
        }
        private void LookTarget(GameObject src, Vector3 _direction)
        {
            Quaternion quat = new Quaternion();
            quat.SetLookRotation(_direction);
            src.transform.rotation = quat;
        }
        private void Update()
        {
            if (isOver)
            {
                return;
            }

            Vector3 dire = endPos - this.gameObject.transform.position;
            // Only the position changes here; unlike RenderPointToObject, the forward axis stays
            // as the caller left it.
            add = dire.normalized;
            add = add * Time.deltaTime * Speed;
            this.gameObject.transform.position += add;
            
            
        }
        private void LateUpdate()
        {
            if (isOver)
            {
                return;
            }
            gTotalDis += add.magnitude;
            gTotalTime += Time.deltaTime;
            add = Vector3.zero;
            CheckEnd();
        }

        public void CheckEnd()
        {
            // For example, with start (0,10,0), end (0,0,0) and Speed 2.5, each 0.02 s frame drops
            // 0.05, and the flight ends after about 3.92 s, once less than 0.2 remains.
            float dis = Vector3.Distance(obj.transform.position, endPos);
            if (dis < 0.2f)
            {
                isOver = true;
                if (OnOverEvent!=null)
                {
                    OnOverEvent.Invoke();
                }
            }
        }
    }
}
