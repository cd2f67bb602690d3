/*
 * Holds one shared instance per data model in a static dictionary keyed by name, so any code can
 * reach the same model. AddModel registers a model and initializes it; GetModel and GetOrCreate
 * look it up, and Destroy or DestroyModel drop entries.
 */
using System;
using System.Collections.Generic;

public class DataCenter
{
    private static readonly Dictionary<string, DataModel> DataModels = new Dictionary<string, DataModel>();

    public static void Destroy()
    {
        DataModels.Clear();
    }

    public static void DestroyModel<T>(T obj) where T : DataModel
    {
        // Removes by runtime type name, so a model added under a custom name is not removed here.
        var name = obj.GetType().Name;
        if (DataModels.ContainsKey(name))
        {
            DataModels.Remove(name);
        }
    }

    public static void AddModel(DataModel obj, string name)
    {
        if (String.IsNullOrEmpty(name))
        {
            // A null or empty name falls back to the short type name, e.g. "MailInfo".
            name = obj.GetType().Name;
        }

        if (DataModels.ContainsKey(name))
        {
            // Duplicate names throw, so OnCreate runs once per registration.
            throw new Exception(string.Format("DataModel {0} has already been existed", name));
        }

        DataModels.Add(name, obj);
        // OnCreate runs after the model is stored, so it can already be looked up while
        // initializing.
        obj.OnCreate();
    }

    private static bool ExistModel(string name)
    {
        return DataModels.ContainsKey(name);
    }

    public static T GetModel<T>() where T : DataModel, new()
    {
        // Looks up by FullName; returns null when nothing is stored under it or when the stored
        // object is not a T.
        string name = typeof(T).FullName;
        if (ExistModel(name))
        {
            return DataModels[name] as T;
        }
        return null;
    }

    public static T GetOrCreate<T>() where T : DataModel, new()
    {
        // Looks up by short Name; on a miss the new instance is returned without being stored.
        string name = typeof(T).Name;
        if (ExistModel(name))
        {
            return DataModels[name] as T;
        }
        return new T();
    }
}
