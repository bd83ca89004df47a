/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, using in-memory streams;
 * Modules uses it to save and load ConfigInfo.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;

namespace BraviLix
{
    public class JsonEngine
    {
        /// <summary>
        /// Serializes by the object's runtime type, so a null argument throws at GetType.
        /// </summary>
        public static string Serialize(Object objectToSerialize)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(objectToSerialize.GetType());
                ser.WriteObject(memoryStream, objectToSerialize);
                // Rewinds the stream after writing; without this ReadToEnd would start at the end
                // and return an empty string.
                memoryStream.Position = 0;
                using (StreamReader reader = new StreamReader(memoryStream))
                {
                    return reader.ReadToEnd();
                }
            }

        }


        public static T Deserialize<T>(String jsonString)
        {
            // Null or empty text yields default(T), which is null for reference types such as
            // ConfigInfo.
            if (jsonString == null || jsonString.Length <= 0)
            {
                return default(T);
            }
            else
            {
                T result = default(T);
                //格式错误时抛出异常，由调用方提示并处理
                // Text is encoded as UTF-16; the serializer detects the encoding from the
                // bytes.
                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(jsonString)))
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                    result = (T)serializer.ReadObject(ms);
                }
                return result;

            }

        }
    }
}
