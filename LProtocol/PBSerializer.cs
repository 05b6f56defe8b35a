/*
 * Converts objects to and from protobuf bytes with protobuf-net, using the generic Serializer when
 * the type is known at compile time and the runtime type model when only a Type or object is at
 * hand. Each serialize method writes into a MemoryStream, rewinds it and copies its contents out,
 * while each deserialize method reads from the given buffer or stream.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.IO;

namespace LProtocol
{
    public class PBSerializer
    {

        public static byte[] ToSerialize<T>(T t)
        {
            byte[] buffer = null;
            using (var  ms=new MemoryStream())
            {
                Serializer.Serialize(ms, t);
                ms.Position = 0;
                int length = (int)ms.Length;
                buffer = new byte[length];
                ms.Read(buffer, 0, length);
            }
            return buffer;
        }


        public static byte[] ToSerialize(object t)
        {
            byte[] buffer = null;
            using (var ms = new MemoryStream())
            {
                // A null object writes nothing, so the result is an empty array.
                if(t!=null)
                RuntimeTypeModel.Default.Serialize(ms, t);
                ms.Position = 0;
                int length = (int)ms.Length;
                buffer = new byte[length];
                ms.Read(buffer, 0, length);
            }
            return buffer;
        }

        /// <summary>
        /// The caller's buffer must be at least as long as the serialized message; the return value
        /// is how many bytes were copied into it.
        /// </summary>
        public static int ToSerialize(object t,byte[] buffer)
        {
            using (var ms = new MemoryStream())
            {
                if (t != null)
                    RuntimeTypeModel.Default.Serialize(ms, t);
                ms.Position = 0;
                int length = (int)ms.Length;
                ms.Read(buffer, 0, length);
                return length;
            }
        }

        public static T ToUnDesSerialize<T>(byte[] buffer)
        {

            T t = default(T);

            using (var ms=new MemoryStream(buffer))
            {
                 t=Serializer.Deserialize<T>(ms);
            }
            return t;
        }


        /// <summary>
        /// T is not used; the runtime Type alone decides what is built.
        /// </summary>
        public static object ToUnDesSerizlize<T>(byte[] buffer,Type type)
        {
            object t=null;

            using (var ms = new MemoryStream(buffer))
            {
                t = RuntimeTypeModel.Default.Deserialize(ms, null, type);
            }
            return t;
        }

        public static object ToUnDesSerizlize(byte[] buffer,int len, Type type)
        {
            object t = null;

            using (var ms = new MemoryStream(buffer))
            {
                // len caps how many bytes are read, so a reused buffer filled by the buffer
                // overload of ToSerialize can be passed with the length it returned.
                t = RuntimeTypeModel.Default.Deserialize(ms, null, type, len);
            }
            return t;
        }

        /// <summary>
        /// Reads from the stream's current position and leaves the stream open.
        /// </summary>
        public static T ToUnDesSerizlize<T>(Stream stream)
        {         
            return Serializer.Deserialize<T>(stream);
        }









    }
}
