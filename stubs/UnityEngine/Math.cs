// A stand-in for the Unity engine: Vector3 and Quaternion, with the maths done by System.Numerics.
// As in the engine, z is forward and y is up.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        internal static readonly Vector3 forward = new Vector3(0, 0, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
        }

        /// <summary>
        /// A vector too short to have a direction gives zero, as in the engine.
        /// </summary>
        public Vector3 normalized
        {
            get
            {
                float length = magnitude;
                return length > 1e-5f ? this * (1 / length) : zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        internal System.Numerics.Vector3 ToNumerics()
        {
            return new System.Numerics.Vector3(x, y, z);
        }

        internal static Vector3 FromNumerics(System.Numerics.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public struct Quaternion
    {
        System.Numerics.Quaternion value;

        internal static readonly Quaternion identity = new Quaternion { value = System.Numerics.Quaternion.Identity };

        /// <summary>
        /// Turns this into the rotation whose forward is view, with its up as near the world's up
        /// as it can be.
        /// </summary>
        public void SetLookRotation(Vector3 view)
        {
            System.Numerics.Vector3 look = view.normalized.ToNumerics();
            if (look == System.Numerics.Vector3.Zero)
            {
                value = System.Numerics.Quaternion.Identity;
                return;
            }
            System.Numerics.Vector3 up = System.Math.Abs(look.Y) > 0.9999f ? System.Numerics.Vector3.UnitZ : System.Numerics.Vector3.UnitY;
            // CreateWorld points the matrix's -z along its forward argument, so it is handed -look.
            System.Numerics.Matrix4x4 world = System.Numerics.Matrix4x4.CreateWorld(System.Numerics.Vector3.Zero, -look, up);
            value = System.Numerics.Quaternion.CreateFromRotationMatrix(world);
        }

        /// <summary>
        /// Degrees about z, then x, then y, as in the engine.
        /// </summary>
        internal static Quaternion Euler(Vector3 degrees)
        {
            float toRadians = (float)System.Math.PI / 180f;
            return new Quaternion { value = System.Numerics.Quaternion.CreateFromYawPitchRoll(degrees.y * toRadians, degrees.x * toRadians, degrees.z * toRadians) };
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion { value = System.Numerics.Quaternion.Inverse(q.value) };
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion { value = a.value * b.value };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return Vector3.FromNumerics(System.Numerics.Vector3.Transform(v.ToNumerics(), q.value));
        }
    }
}
