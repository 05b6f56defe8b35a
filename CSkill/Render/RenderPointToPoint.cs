/*
 * Flies the host GameObject in a straight line toward endPos without re-aiming. SetMove sets the
 * heading once, from start to end. Update then steps along the host's forward axis and, checking
 * before each step, ends the flight with OnOverEvent once it is within 0.3 of endPos. LateUpdate
 * adds each step and delta time to the totals.
 */
using UnityEngine;

namespace CSkill.Render
{
/// <summary>
	/// 飞行道具
	/// </summary>
	public class RenderPointToPoint : MonoBehaviour
    {
        public UnityEngine.Events.UnityAction OnOverEvent = null;//结束回掉
        public GameObject obj;//飞行对象
        public Vector3 ownPos;//出发位置
        public Vector3 startDir;//出发朝向
        public Vector3 endPos;//终点
        public float Speed = 2.5f;//速度
        public float gTotalDis = 0f;
        public float gTotalTime = 0f;
        private float time = 0f;
        private Vector3 add = Vector3.zero;
        private bool isOver = true;
        public bool isDys = true;
        public void MoveTo(GameObject rObj, Vector3 _startPos, Vector3 _endPos, float rSpeed, UnityEngine.Events.UnityAction rFunc =null)
        {
            this.Speed = rSpeed;
            this.OnOverEvent = rFunc;
            this.endPos = _endPos;
            SetMove(rObj, _startPos, _endPos);
        }

        public void Stop()
        {
            this.isOver = true;
        }

        private void SetMove(GameObject rObj, Vector3 _startPos, Vector3 _endPos, bool rIsLoop = false, bool rIsDys = false)
        { 
            gTotalDis = 0f;
            obj = rObj;
            obj.transform.position =_startPos;
            ownPos = _startPos;
            // For example, start (0,0,0) and end (0,0,10) give startDir (0,0,1); at Speed 2.5 the
            // object comes within 0.3 after about 3.88 s.
            startDir = (_endPos - _startPos).normalized;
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
            if (isOver)
            {
                return;
            }

            Vector3 dir = endPos - this.gameObject.transform.position;
            // The distance is checked before moving, so the callback fires on the frame after the
            // object comes within range, and that frame adds no step to the totals.
            if (dir.magnitude<0.3f)
            {
                isOver = true;
                if (OnOverEvent!=null)
                {
                    OnOverEvent();
                 }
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
            gTotalDis += add.magnitude;
            gTotalTime += Time.deltaTime;
            add = Vector3.zero;
        }
    }
}
