/*
 * Writes single objects with BinaryFormatter, to "test1.txt" for points and "test2.txt" for lives,
 * relative to the working directory, and reads them back. Reads go through PrimitiveBinder, so
 * only primitive, string or decimal payloads come back. Every method catches all exceptions: a
 * failed save simply returns and a failed read returns null.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

class SaveFile {

    // Use this for initialization
    public SaveFile() {

    }
    public void SavePoint(object obj)
    {

        try
        {
            // FileMode.Create replaces any earlier file, so only the latest object is kept.
            FileStream fs = File.Open("test1.txt", FileMode.Create);

            BinaryFormatter bn = new BinaryFormatter();

            bn.Serialize(fs, obj);

            fs.Close();
        }

        catch (System.Exception e)
        {

        }
    }

    public void SaveLife(object obj)
    {

        try
        {
            FileStream fs = File.Open("test2.txt", FileMode.Create);

            BinaryFormatter bn = new BinaryFormatter();

            bn.Serialize(fs, obj);

            fs.Close();
        }

        catch (System.Exception e)
        {

        }
    }

    /// <summary>
    /// Returns null when the file is missing or unreadable, or holds a type the binder rejects, so
    /// callers must check for null before casting, for example to int.
    /// </summary>
    public object GetPoint()
    {

        try
        {
            Stream stream = File.Open("test1.txt", FileMode.Open, FileAccess.Read);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new PrimitiveBinder();
            object obj = formatter.Deserialize(stream);
            stream.Close();

            return obj;
        }

        catch (System.Exception e)
        {
            return null;
        }
    }

    public object GetLife()
    {

        try
        {
            Stream stream = File.Open("test2.txt", FileMode.Open, FileAccess.Read);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new PrimitiveBinder();
            object obj = formatter.Deserialize(stream);
            stream.Close();

            return obj;
        }

        catch (System.Exception e)
        {
            return null;
        }
    }

    // Only lets simple value types be read back from the save files.
    sealed class PrimitiveBinder : SerializationBinder
    {
        /// <summary>
        /// GetType with false returns null instead of throwing for an unknown type. Anything that
        /// is not primitive, string or decimal raises a SerializationException, which GetPoint and
        /// GetLife turn into null.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !(type.IsPrimitive || type == typeof(string) || type == typeof(decimal)))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }
    }
}
