// Stand-in for the script languages' runtime libraries that the decompiled scripts call directly:
// Boo.Lang.Runtime.RuntimeServices (coercion, late-bound operators and property writes) and
// UnityScript.Lang (the growable Array, late-bound member access, parseFloat).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The value as the type: unchanged when it already is one, null for null, numbers and text converted.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return value.ToString();
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is string s) return s.Length > 0;
			return !(value is IConvertible) || Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			double a = Convert.ToDouble(lhs, CultureInfo.InvariantCulture), b = Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			switch (operatorName)
			{
				case "op_GreaterThan": return a > b;
				case "op_LessThan": return a < b;
				case "op_GreaterThanOrEqual": return a >= b;
				case "op_LessThanOrEqual": return a <= b;
				default: throw new MissingMethodException(operatorName);
			}
		}

		public static void SetProperty(object target, string name, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			PropertyInfo p = target.GetType().GetProperty(name, flags);
			if (p != null) p.SetValue(target, Coerce(value, p.PropertyType));
			else { FieldInfo f = target.GetType().GetField(name, flags); f.SetValue(target, Coerce(value, f.FieldType)); }
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>The scripts' growable array: setting the index just past the end appends.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(IEnumerable source) { foreach (object o in source) items.Add(o); }

		public int length { get { return items.Count; } }
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}
		public int push(object value) { items.Add(value); return items.Count; }
		public int Push(object value) { return push(value); }
		public int Add(object value) { return push(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public static implicit operator Array(string[] source) { return new Array(source); }
		public static implicit operator Array(object[] source) { return new Array(source); }
	}

	public static class UnityBuiltins
	{
		/// <summary>The number at the start of the text, NaN when there is none.</summary>
		public static float parseFloat(string value)
		{
			if (value == null) return float.NaN;
			string s = value.Trim();
			for (int n = s.Length; n > 0; n--)
				if (float.TryParse(s.Substring(0, n), NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
			return float.NaN;
		}
	}

	public static class UnityRuntimeServices
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public;

		/// <summary>Reads a property or a public field by name.</summary>
		public static object GetProperty(object target, string name)
		{
			if (target is string s && name == "length") return s.Length;
			PropertyInfo p = target.GetType().GetProperty(name, Flags);
			if (p != null) return p.GetValue(target);
			return target.GetType().GetField(name, Flags).GetValue(target);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type[] types = System.Array.ConvertAll(args, a => a.GetType());
			return target.GetType().GetMethod(name, types).Invoke(target, args);
		}
	}
}
