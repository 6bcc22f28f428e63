using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace M4
{
    /// <summary>
    /// Limits BinaryFormatter deserialization to the types a saved graph can hold: the root types,
    /// the types of their serialized fields, the element and argument types of the arrays and
    /// generic types among them, and, for a dictionary, the key/value pair array and default
    /// comparer it writes in place of its fields. What a field declared as object, an interface
    /// or a base class holds must be given as a root too. Any other type throws
    /// SerializationException, which the caller handles as any other unreadable file.
    /// </summary>
    internal sealed class SavedGraphBinder : SerializationBinder
    {
        private readonly HashSet<Type> _allowedTypes = new HashSet<Type>();

        public SavedGraphBinder(params Type[] roots)
        {
            foreach (var root in roots)
                Allow(root);
        }

        private void Allow(Type type)
        {
            if (type.IsPrimitive || !_allowedTypes.Add(type))
                return;

            if (type.IsArray)
            {
                Allow(type.GetElementType());
                return;
            }

            foreach (var argument in type.GetGenericArguments())
                Allow(argument);

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var arguments = type.GetGenericArguments();
                Allow(typeof(KeyValuePair<,>).MakeGenericType(arguments).MakeArrayType());
                Allow(typeof(EqualityComparer<>).MakeGenericType(arguments[0]).GetProperty("Default").GetValue(null).GetType());
                return;
            }

            for (var t = type; t != null; t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized)
                        Allow(field.FieldType);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that cannot be resolved gives null and is rejected like any type not allowed.
            var type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !_allowedTypes.Contains(type))
                throw new SerializationException("Unexpected type in saved file: " + typeName);
            return type;
        }
    }
}
