using System;

namespace Lanraren.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// An enum or a nullable enum.
        /// </summary>
        public static bool IsEnumType(this Type type)
        {
            return (Nullable.GetUnderlyingType(type) ?? type).IsEnum;
        }

        /// <summary>
        /// A plain value (a type of the System namespace, such as int, string or DateTime) or an
        /// enum, as against an object whose properties a grid row shows.
        /// </summary>
        public static bool IsSystemOrEnum(this Type type)
        {
            return type.Namespace == "System" || type.IsEnumType();
        }

        public static bool IsBoolType(this Type type)
        {
            return (Nullable.GetUnderlyingType(type) ?? type) == typeof(bool);
        }

        /// <summary>
        /// Integer, floating point or decimal, nullable too. Enums count as their underlying
        /// integer type.
        /// </summary>
        public static bool IsNumericType(this Type type)
        {
            var code = Type.GetTypeCode(Nullable.GetUnderlyingType(type) ?? type);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }
}
