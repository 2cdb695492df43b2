/*
 * Implements DataSerialize with BinaryFormatter, writing an object graph to a file or byte array
 * and reading it back with a cast to T. A missing file reads as default(T) instead of throwing.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;/*必须使用*/
public class BinarySerialize : DataSerialize
{//二进制序列化方式
    /// <summary>
    /// 序列化到硬盘文件
    /// </summary>
    public override void Serialize<T>(string filePath, T data)
    {
        // FileMode.Create truncates an existing file, so each call replaces the previous contents.
        using (var stream = new FileStream(filePath, FileMode.Create))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // BinaryFormatter throws SerializationException for types not marked [Serializable].
            bf.Serialize(stream, data);
        }
    }
    /// <summary>
    /// 序列化到内存
    /// </summary>
    public override void SerializeToMemory<T>(T data, out byte[] memoryDatas)
    {
        using (var stream = new MemoryStream())
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, data);
            // ToArray copies the written bytes, so the array outlives the disposed stream.
            memoryDatas= stream.ToArray();
        }
    }
    /// <summary>
    /// 从硬盘上的文件进行反序列化
    /// </summary>
    public override T Deserialize<T>(string filePath)
    {
        if (!File.Exists(filePath))
            return default(T);
        using (var stream = new FileStream(filePath, FileMode.Open))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Throws InvalidCastException when the stored object is not a T.
            T t = (T)bf.Deserialize(stream);
            return t ?? default(T);
        }
    }
    /// <summary>
    /// 从内存进行反序列化
    /// </summary>
    public override T DeserializeFromMemory<T>(byte[] memoryDatas)
    {
        using (var stream = new MemoryStream(memoryDatas))
        {
            BinaryFormatter bf = new BinaryFormatter();
            T t = (T)bf.Deserialize(stream);
            return t ?? default(T);
        }
    }
}
