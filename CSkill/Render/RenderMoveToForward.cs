/*
 * Moves the host GameObject straight along its own forward axis at Speed units per second until
 * Stop, a distance limit or a time limit ends the flight. MoveTo or MoveToLimite places rObj,
 * turns it to face _forward and clears isOver. Update checks the limits and then steps, and
 * LateUpdate adds that frame's step and delta time to the totals. SetMove positions rObj while the
 * stepping moves this.gameObject, so both act on one object only when rObj is the host.
 */
using UnityEngine;

namespace CSkill.Render
{
/// <summary>
	/// 投射道具
	/// </summary>
	public class RenderMoveToForward : MonoBehaviour
    {
        public UnityEngine.Events.UnityAction OnOverEvent;//结束回掉
        public GameObject obj;//飞行对象
        public Vector3 ownPos;//出发位置
        public Vector3 startDir;//出发朝向
        public float Speed = 2.5f;//速度
        public float maxMoveDis = 0f;//最大移动距离
        public float maxMoveTime = 0f;//最大移动时间
        /// <summary>
        /// Running distance and time since the last SetMove; LateUpdate adds to them and Update
        /// compares them with the limits.
        /// </summary>
        public float gTotalDis = 0f;
        public float gTotalTime = 0f;
        private float time = 0f;
        private Vector3 add = Vector3.zero;
        private bool isOver = true;
        public bool isDys = true;
        public void MoveTo(GameObject rObj, Vector3 _startPos,  Vector3 _forward,float rSpeed, UnityEngine.Events.UnityAction rFunc =null)
        {
            this.Speed = rSpeed;
            this.OnOverEvent = rFunc;
            SetMove(rObj, _startPos, _forward);        
        }
        /// <summary>
        /// A limit of 0 or less is ignored by Update. For example, Speed 2.5 at 0.02 s per frame
        /// moves 0.05 per frame, so maxDis 1 is reached after 20 frames.
        /// </summary>
        public void MoveToLimite(GameObject rObj, Vector3 _startPos, Vector3 _forward, float rSpeed,float maxDis,float maxTime, UnityEngine.Events.UnityAction rFunc = null)
        {
            this.Speed = rSpeed;
            this.maxMoveTime = maxTime;
            this.maxMoveDis = maxDis;
            this.OnOverEvent = rFunc;
            SetMove(rObj, _startPos, _forward);
        }

        public void Stop()
        {
            this.isOver = true;
        }

        private void SetMove(GameObject rObj, Vector3 _startPos, Vector3 _forward, bool rIsLoop = false, bool rIsDys = false)
        {
            gTotalDis = 0f;
            gTotalTime = 0f;
            obj = rObj;
            obj.transform.position = _startPos;
            ownPos = _startPos;
            startDir = _forward;
            LookTarget(rObj, startDir);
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
            // The totals come from earlier frames, so a limit ends the flight on the frame after
            // it is reached. Stop sets isOver first, so the time check below cannot fire OnEnd
            // again in the same frame.
            if (!isOver && maxMoveDis>0&& gTotalDis>= maxMoveDis)
            {
                Stop();
                OnEnd();
            }
            if (!isOver && maxMoveTime>0 && gTotalTime >= maxMoveTime)
            {
                Stop();
                OnEnd();
            }
            if (isOver)
            {
                return;
            }
            add = this.gameObject.transform.forward*Time.deltaTime*Speed;
            this.gameObject.transform.position += add;
        }
        private void LateUpdate()
        {
            if (isOver)
            {
                return;
            }
            // add is cleared after it is counted, so each step adds to the distance only once.
            gTotalDis += add.magnitude;
            gTotalTime += Time.deltaTime;
            add = Vector3.zero;
        }

        private void OnEnd()
        {  
            if (OnOverEvent!=null)
            {
                OnOverEvent();
            }
        }
    }
}
