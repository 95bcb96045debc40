// Stand-in for ServiceStack v3's TranslateTo (ServiceStack.Common.ReflectionExtensions), which no package serves:
// builds a new T and copies every readable source property to the writable T property of the same name and a fitting type.
using System;

namespace ServiceStack.Common
{
    public static class ReflectionExtensions
    {
        public static T TranslateTo<T>(this object from) where T : new()
        {
            var to = new T();
            if (from == null) return to;
            foreach (var source in from.GetType().GetProperties())
            {
                var target = typeof(T).GetProperty(source.Name);
                if (target == null || !target.CanWrite || !source.CanRead || source.GetIndexParameters().Length > 0) continue;
                var value = source.GetValue(from, null);
                var targetType = Nullable.GetUnderlyingType(target.PropertyType) ?? target.PropertyType;
                var sourceType = Nullable.GetUnderlyingType(source.PropertyType) ?? source.PropertyType;
                if (!targetType.IsAssignableFrom(sourceType)) continue;
                if (value == null && target.PropertyType.IsValueType && Nullable.GetUnderlyingType(target.PropertyType) == null) continue;
                target.SetValue(to, value, null);
            }
            return to;
        }
    }
}
