/*
 * Holds a direction and a position as two vectors.
 */
using UnityEngine;

namespace XSkill
{
    public class UpParam
    {
        public Vector3 dir;
        public Vector3 pos;
    }
}
