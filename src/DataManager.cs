/*
 * Turns CSV text assets under Resources/Datas into DataModel objects by reflection. LoadData
 * splits a file into rows keyed by each row's first cell, with each row a map from header name to
 * cell text. The two CreateData overloads build one T per row, setting every public property from
 * the cell whose header matches the property name. The file name is the model type's name, so
 * Stage reads Datas/Stage.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class DataManager :MonoSingleton<DataManager>
{
    private void Awake()
    {
    }

    /// <summary>将表数据生产并填入List集合
    /// </summary>
    /// <typeparam name="T">数据model类型</typeparam>
    /// <param name="list">List集合</param>
    public void CreateData<T>(List<T> list) where T : DataModel 
    {
        string name = typeof(T).Name;
        Dictionary<string, Dictionary<string, string>> totalData = LoadData(name);
        foreach (Dictionary<string, string> data in totalData.Values)
        {
            T t = System.Activator.CreateInstance(typeof(T)) as T;
            PropertyInfo[] properties = typeof(T).GetProperties();
            foreach (PropertyInfo property in properties)
            {
                // Every public property of T needs a column with exactly its name, or the lookup
                // throws. The text is converted to the property's type, so the cell "12" becomes
                // 12 for an int property, and non-numeric text there throws.
                property.SetValue(t,System.Convert.ChangeType(data[property.Name],property.PropertyType),null);
            }
            // The row keys are dropped here; the dictionary overload keeps them.
            list.Add(t);
        }
    }

    /// <summary>
    /// 将表数据生产为Dic
    /// </summary>
    /// <typeparam name="T">数据model类型</typeparam>
    /// <param name="dic">字典</param>
    public void CreateData<T>(Dictionary<string, T> dic) where T : DataModel
    {
        string name = typeof(T).Name;
        Dictionary<string, Dictionary<string, string>> totalData = LoadData(name);
        foreach (KeyValuePair<string, Dictionary<string, string>> kv in totalData)
        {
            T t = System.Activator.CreateInstance(typeof(T)) as T;
            PropertyInfo[] properties = typeof(T).GetProperties();
            foreach (PropertyInfo property in properties)
            {
                property.SetValue(t, System.Convert.ChangeType(kv.Value[property.Name], property.PropertyType), null);
            }
            // Keys come from each row's first cell, so a key that is already in dic makes Add
            // throw.
            dic.Add(kv.Key, t);
        }
    }

    /// <summary>
    /// 读取本地表CSV文件
    /// </summary>
    /// <param name="name">类型名字(csv文档命名必须和C#类型一致)</param>
    public Dictionary<string,Dictionary<string,string>> LoadData(string name)
    {
        Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();
        string s = Resources.Load<TextAsset>("Datas/" + name).text;
        // Carriage returns are removed first so that CRLF files split cleanly on line feeds. A
        // trailing newline then leaves an empty last row, which the loop skips.
        s = s.Replace("\r", string.Empty);
        string[] rowDatas = s.Split('\n');
        // The first row holds the column names, and data starts at index 1. Cells are split on
        // every comma with no quoting, so a value cannot contain a comma.
        string[] tag = rowDatas[0].Split(',');
        for (int i = 1; i < rowDatas.Length; i++)
        {
            if (string.IsNullOrEmpty(rowDatas[i])) continue;
            string[] cellDatas = rowDatas[i].Split(',');
            // Example: the header "Num,Gold" and the row "3,10" give key "3" mapping to Num="3"
            // and Gold="10". A repeated first cell makes Add throw, and a row with more cells than
            // headers indexes past the tag array.
            dic.Add(cellDatas[0],new Dictionary<string, string>());
            for (int j = 0; j < cellDatas.Length; j++)
            {
                dic[cellDatas[0]].Add(tag[j],cellDatas[j]);
            }
        }
        return dic;
    }
}
