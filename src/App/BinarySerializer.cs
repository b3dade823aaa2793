using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

#pragma warning disable SYSLIB0011 // BinaryFormatter keeps the format of exported view profiles

internal sealed class BinarySerializer
{
    public BinarySerializer()
    {
    }
    #region Public static method

    // Serialize data.
    public static void SerializeToFile<T>(T data, string path)
    {
        FileStream fs = new FileStream(path, FileMode.Create);

        BinaryFormatter formatter = new BinaryFormatter();
        try
        {
            formatter.Serialize(fs, data);
        }
        catch (System.Runtime.Serialization.SerializationException e)
        {
            Console.WriteLine(StringTable.aca(1626813570) + e.Message);
            throw;
        }
        finally
        {
            fs.Close();
        }
    }

    // Deserialize data.
    public static T DeserializeFromFile<T>(string path)
    {
        T result;
        FileStream fs = new FileStream(path, FileMode.Open);

        try
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AllowedTypesBinder(
                typeof(T).Assembly,
                typeof(object).Assembly,
                typeof(Uri).Assembly,
                typeof(System.Linq.Enumerable).Assembly);
            result = (T)formatter.Deserialize(fs);
        }
        catch (System.Runtime.Serialization.SerializationException e)
        {
            Console.WriteLine(StringTable.aca(1626813670) + e.Message);
            throw;
        }
        finally
        {
            fs.Close();
        }
        return result;
    }

    #endregion Public static method
    #region Private types

    // Restricts deserialization to types of known assemblies.
    private sealed class AllowedTypesBinder : SerializationBinder
    {
        private readonly Assembly[] allowedAssemblies;

        public AllowedTypesBinder(params Assembly[] allowedAssemblies)
        {
            this.allowedAssemblies = allowedAssemblies;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = Type.GetType(typeName + ", " + assemblyName);

            if (type == null || !IsAllowed(type))
                throw new SerializationException("Type not allowed: " + typeName);

            return type;
        }

        private bool IsAllowed(Type type)
        {
            if (type.HasElementType)
                return IsAllowed(type.GetElementType());

            if (typeof(Delegate).IsAssignableFrom(type))
                return false;

            if (Array.IndexOf(allowedAssemblies, type.Assembly) < 0)
                return false;

            if (type.IsGenericType)
            {
                foreach (var argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                        return false;
                }
            }

            return true;
        }
    }

    #endregion Private types
}
