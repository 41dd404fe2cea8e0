using System;
using System.Linq;
using System.Reflection;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Reads and fills the named inputs of activities.
    /// </summary>
    public static class ObjectExtensions
    {
        private const BindingFlags InstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Returns the value, or the fallback's value when the value was not set (is the default).
        /// </summary>
        public static T GetProperty<T>(this object source, T value, Func<T> fallback)
        {
            return Equals(value, default(T)) ? fallback() : value;
        }

        /// <summary>
        /// Returns the filter that the named member of the filter holds, or the filter itself when it
        /// has no such member.
        /// </summary>
        public static IIngenicoResponseFilterActivity GetProperty(this IIngenicoResponseFilterActivity filter, string memberName)
        {
            return GetMemberValue(filter, memberName) as IIngenicoResponseFilterActivity ?? filter;
        }

        /// <summary>
        /// Copies the source's public property values into the target's members of the same name and
        /// a fitting type that are not set yet.
        /// </summary>
        public static void PrependInputParameters(this object target, object source)
        {
            if (target == null || source == null)
                return;

            foreach (var property in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(source, null);
                if (value == null || ReferenceEquals(value, target))
                    continue;

                var current = GetMemberValue(target, property.Name, value.GetType());
                if (current == null || current.Equals(DefaultOf(current.GetType())))
                    SetMemberValue(target, property.Name, value);
            }
        }

        /// <summary>
        /// Sets the target's member of that name to the value when the member can hold it.
        /// </summary>
        public static void PrependInputParameters(this object target, string memberName, object value)
        {
            if (target != null)
                SetMemberValue(target, memberName, value);
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Finds the property or field of that name (on the type or a base type) that can hold the value type.
        /// </summary>
        private static MemberInfo FindMember(object target, string memberName, Type valueType)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var property = type.GetProperty(memberName, InstanceMembers | BindingFlags.DeclaredOnly);
                if (property != null && (valueType == null || property.PropertyType.IsAssignableFrom(valueType)))
                    return property;

                var field = type.GetField(memberName, InstanceMembers | BindingFlags.DeclaredOnly);
                if (field != null && (valueType == null || field.FieldType.IsAssignableFrom(valueType)))
                    return field;
            }

            return null;
        }

        private static object GetMemberValue(object target, string memberName, Type valueType = null)
        {
            var member = FindMember(target, memberName, valueType);
            var property = member as PropertyInfo;
            if (property != null)
                return property.CanRead ? property.GetValue(target, null) : null;

            var field = member as FieldInfo;
            return field == null ? null : field.GetValue(target);
        }

        private static void SetMemberValue(object target, string memberName, object value)
        {
            var member = FindMember(target, memberName, value == null ? null : value.GetType());
            var property = member as PropertyInfo;
            if (property != null && property.CanWrite)
                property.SetValue(target, value, null);

            var field = member as FieldInfo;
            if (field != null && !field.IsInitOnly)
                field.SetValue(target, value);
        }
    }
}
