/*
 * Defines a do-nothing serializer: the file write is empty, memory serialization hands back a null
 * array, and both reads return default(T), so subclasses such as BinarySerialize override these to
 * do real work.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
public class DataSerialize 
{
    /// <summary>
    /// 序列化到硬盘文件
    /// </summary>
    public virtual void Serialize<T>(string filePath, T data)
    {

    }
    /// <summary>
    /// 序列化到内存
    /// </summary>
    public virtual void SerializeToMemory<T>(T data, out byte[] memoryDatas)
    {
        memoryDatas= null;
    }
    /// <summary>
    /// 从硬盘上的文件进行反序列化
    /// </summary>
    public virtual T Deserialize<T>(string filePath)
    {
        return default(T);
    }
    /// <summary>
    /// 从内存进行反序列化
    /// </summary>
    public virtual T DeserializeFromMemory<T>(byte[] memoryDatas)
    {
        return default(T);
    }
}
