/*
 * Finds config tables by reflection and fills them from JSON. LoadAll scans this assembly for any
 * type with a private static field named dictionary, and Load replaces that dictionary's contents
 * with the rows of the table's resource. The static constructor registers the LitJson importers
 * before either method runs, so whole numbers and doubles in the JSON can fill float, long and
 * double fields of a row.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Fills every config table's private static dictionary from Resources/Config/&lt;Table&gt;.json,
    /// a JSON array of rows, each keyed by the table's first field (Id, Name1 or Time).
    /// </summary>
    public static class ConfigManager
    {
        static ConfigManager()
        {
            // LitJson reads 3 as an int and 1.5 as a double, so without these importers a float
            // field written as 3, or a long field written as 7, would fail to map.
            JsonMapper.RegisterImporter<int, float>(v => v);
            JsonMapper.RegisterImporter<double, float>(v => (float)v);
            JsonMapper.RegisterImporter<int, long>(v => v);
            JsonMapper.RegisterImporter<int, double>(v => v);
        }

        public static void LoadAll()
        {
            foreach (Type table in typeof(ConfigManager).Assembly.GetTypes())
            {
                FieldInfo dictionaryField = table.GetField("dictionary", BindingFlags.Static | BindingFlags.NonPublic);
                if (dictionaryField != null && typeof(IDictionary).IsAssignableFrom(dictionaryField.FieldType))
                {
                    Load(table, (IDictionary)dictionaryField.GetValue(null));
                }
            }
        }

        private static void Load(Type table, IDictionary dictionary)
        {
            // Clearing comes first, so a table with no resource ends up empty rather than keeping
            // old rows, and calling LoadAll again reloads everything.
            dictionary.Clear();
            TextAsset asset = Resources.Load<TextAsset>("Config/" + table.Name);
            if (asset == null)
            {
                return;
            }
            // The key is the first public instance field in declaration order, found by metadata
            // token; rows with the same key overwrite earlier ones, so the last row wins.
            FieldInfo keyField = table.GetFields(BindingFlags.Instance | BindingFlags.Public).OrderBy(f => f.MetadataToken).First();
            // The whole text is mapped as an array of the table's own type, one element per row.
            foreach (object row in (Array)JsonMapper.ToObject(asset.text, table.MakeArrayType()))
            {
                dictionary[keyField.GetValue(row)] = row;
            }
        }
    }
}
