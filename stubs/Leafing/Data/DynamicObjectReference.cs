// Stand-in for the Leafing ORM library: serialization of models. The stream holds the model's type
// and member values; on the way back the model's handler makes the object and the values are set.
using System;
using System.Runtime.Serialization;
using Leafing.Data.Model.Handler;

namespace Leafing.Data.Common
{
    [Serializable]
    public class DynamicObjectReference : IObjectReference, ISerializable
    {
        private readonly object realObject;

        private DynamicObjectReference(SerializationInfo info, StreamingContext context)
        {
            Type type = Type.GetType(info.GetString("$Type"), true);
            realObject = ObjectInfo.GetHandler(type).CreateInstance();
            foreach (ModelMember member in ModelMember.All(type))
            {
                member.SetValue(realObject, info.GetValue(member.Name, member.Type));
            }
            EmitObjectHandlerBase.ClearMarks(realObject);
        }

        public static void SerializeObject(object obj, SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(DynamicObjectReference));
            info.AddValue("$Type", obj.GetType().AssemblyQualifiedName);
            foreach (ModelMember member in ModelMember.All(obj.GetType()))
            {
                info.AddValue(member.Name, member.GetValue(obj), member.Type);
            }
        }

        public object GetRealObject(StreamingContext context)
        {
            return realObject;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            throw new NotSupportedException();
        }
    }
}
