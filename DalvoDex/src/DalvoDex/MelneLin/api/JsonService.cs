/*
 * Serializes an object of type T to a JSON string with DataContractJsonSerializer, writing into a
 * MemoryStream and reading it back as UTF-8 text.
 */
using System;
using System.Web.Script.Serialization; //ソースの先頭に必要
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;
using DalvoDex.MelneLin.data;

namespace DalvoDex.MelneLin.api
{
    /// <summary>
    /// Object⇔Json変換を行うクラス
    /// </summary>
    /// <typeparam name="T">変換したいデータクラス</typeparam>
    public class JsonService<T>
    {
        /// <summary>
        /// オブジェクトのデータをJSONデータに変換する
        /// </summary>
        /// <param name="obj">変換したいオブジェクトデータ</param>
        /// <returns>JSONデータ文字列</returns>
        public string convertJson(T obj)
        {
            // T must be a type the data contract serializer accepts; otherwise it throws, e.g.
            // InvalidDataContractException.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();
            serializer.WriteObject(ms, obj);
            // Rewinding is required: after WriteObject the position is at the end, and ReadToEnd
            // would return an empty string.
            ms.Position = 0;
            return convertToJson(ms);
        }

        /// <summary>
        /// MemoryStreamのデータをjsonの文字列に変換する
        /// </summary>
        /// <param name="ms">変換したいMemoryStreamのデータ</param>
        /// <returns>JSONデータ文字列</returns>
        private string convertToJson(MemoryStream ms)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(ms, Encoding.UTF8);
                string jsonData = reader.ReadToEnd();
                return jsonData;
            }
            finally
            {
                if (reader != null) {
                    try
                    {
                        // Closing the reader also closes the MemoryStream, so the stream cannot be
                        // reused afterwards.
                        reader.Close();
                    }
                    catch { }
                }
            }
        }
    }
}
