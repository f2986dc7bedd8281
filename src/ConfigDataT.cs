using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The config rows of T, read the first time they are used from Resources "config/&lt;T&gt;":
/// a header of field names, then one row per entry keyed by its first column. A map field is
/// written "key:value;key:value".
/// </summary>
public static class ConfigDataT<T> where T : new()
{
    public static Dictionary<int, T> dataMap = Load();

    private static Dictionary<int, T> Load()
    {
        Dictionary<int, T> map = new Dictionary<int, T>();
        TextAsset file = Resources.Load("config/" + typeof(T).Name, typeof(TextAsset)) as TextAsset;
        string[] rows = file.text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        string[] head = rows[0].Split(',');
        for (int i = 1; i < rows.Length; i++)
        {
            string[] cells = rows[i].Split(',');
            object row = new T();
            for (int j = 1; j < head.Length; j++)
            {
                FieldInfo field = typeof(T).GetField(head[j]);
                field.SetValue(row, Parse(cells[j], field.FieldType));
            }
            map.Add(int.Parse(cells[0]), (T)row);
        }
        return map;
    }

    private static object Parse(string cell, Type type)
    {
        if (type == typeof(Dictionary<int, int>))
        {
            Dictionary<int, int> pairs = new Dictionary<int, int>();
            foreach (string pair in cell.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(':');
                pairs.Add(int.Parse(kv[0]), int.Parse(kv[1]));
            }
            return pairs;
        }
        return Convert.ChangeType(cell, type);
    }
}
