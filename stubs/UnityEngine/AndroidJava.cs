// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass and AndroidJavaObject. As Unity
// reaches a Java class by its name, these reach the C# class of the same full name (the platform
// SDK stand-in in stubs/PlatformSdk/) and call its methods by name.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly Type _type;
		protected readonly object _object;

		internal AndroidJavaObject(Type type, object obj)
		{
			_type = type;
			_object = obj;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args, BindingFlags.Instance);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)Wrap(Invoke(methodName, args, BindingFlags.Instance), typeof(T));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args, BindingFlags.Static);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Wrap(Invoke(methodName, args, BindingFlags.Static), typeof(T));
		}

		object Invoke(string methodName, object[] args, BindingFlags flags)
		{
			MethodInfo method = _type.GetMethod(methodName, flags | BindingFlags.Public, null, Array.ConvertAll(args, a => a.GetType()), null);
			if (method == null)
				throw new MissingMethodException(_type.FullName, methodName);
			return method.Invoke(flags == BindingFlags.Static ? null : _object, args);
		}

		static object Wrap(object result, Type wanted)
		{
			if (wanted == typeof(AndroidJavaObject))
				return result == null ? null : new AndroidJavaObject(result.GetType(), result);
			return result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(FindClass(className), null)
		{
		}

		static Type FindClass(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className);
				if (type != null)
					return type;
			}
			throw new TypeLoadException("no class " + className);
		}
	}
}
