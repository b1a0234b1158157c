// Stand-in for the Java.Lang, Java.IO and Java.Interop parts of Mono.Android (not served here): written from the Android head's callers.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
    /// <summary>
    /// Base of every platform object; here a plain .NET object.
    /// </summary>
    public partial class Object : IDisposable
    {
        /// <summary>
        /// Releases the object (nothing to release on the stand-in phone).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Called by Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// A platform exception.
    /// </summary>
    public partial class Exception : System.Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public Exception(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The platform class of a .NET type; its name is the type's full name, the same name ComponentName and Intent use.
    /// </summary>
    public sealed class Class : Object
    {
        private static readonly Dictionary<string, Type> _known = new Dictionary<string, Type>();

        private Class(Type type)
        {
            Type = type;
        }

        /// <summary>
        /// The .NET type.
        /// </summary>
        public Type Type { get; }

        /// <summary>
        /// The class name.
        /// </summary>
        public string Name => Type.FullName;

        /// <summary>
        /// The class of a type.
        /// </summary>
        public static Class FromType(Type type)
        {
            lock (_known)
            {
                _known[type.FullName] = type;
            }
            return new Class(type);
        }

        /// <summary>
        /// Finds the type of a class name among the types seen and the loaded assemblies; null when none.
        /// </summary>
        public static Type ForName(string name)
        {
            lock (_known)
            {
                if (name != null && _known.TryGetValue(name, out Type known))
                {
                    return known;
                }
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name, false);
                if (type != null)
                {
                    return FromType(type).Type;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Platform maths.
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// Degrees to radians.
        /// </summary>
        public static double ToRadians(double degrees)
        {
            return degrees * System.Math.PI / 180.0;
        }
    }

    /// <summary>
    /// A platform string builder.
    /// </summary>
    public sealed class StringBuilder : Object
    {
        private readonly System.Text.StringBuilder _builder = new System.Text.StringBuilder();

        /// <summary>
        /// Appends a string.
        /// </summary>
        public StringBuilder Append(string text)
        {
            _builder.Append(text);
            return this;
        }

        /// <summary>
        /// The text built.
        /// </summary>
        public override string ToString()
        {
            return _builder.ToString();
        }
    }
}

namespace Java.IO
{
    /// <summary>
    /// A file path of the stand-in phone.
    /// </summary>
    public class File : Java.Lang.Object
    {
        /// <summary>
        /// A file by path.
        /// </summary>
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        /// <summary>
        /// A file in a folder.
        /// </summary>
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.AbsolutePath, child))
        {
        }

        /// <summary>
        /// The full path.
        /// </summary>
        public string AbsolutePath { get; }
    }
}

namespace Java.Interop
{
    /// <summary>
    /// Exposes a method to platform code under a name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        /// <summary>
        /// The exported name.
        /// </summary>
        public ExportAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The exported name.
        /// </summary>
        public string Name { get; }
    }
}
