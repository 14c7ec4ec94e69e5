/*
 * Extension helpers for thousands-separated number text, enum-to-int and string-to-enum
 * conversion, and destroying all children of a Transform.
 */
using UnityEngine;

namespace neptune.util
{
    public static class NExtensions
    {
        public static string ToFormatNumber(this int value)
        {
            // This uses the current culture's separators; for example, 1234567 becomes 1,234,567
            // in en-US.
            return string.Format("{0:n0}", value);
        }

        public static int ToInt(this System.Enum enumValue)
        {
            return (int)((System.Object)enumValue);
        }

        public static TEnum ToEnum<TEnum>(this string strEnumValue)
        {
            // The match is case-sensitive, and an unknown name throws ArgumentException.
            return (TEnum)System.Enum.Parse(typeof(TEnum), strEnumValue);
        }

        public static Transform Clear(this Transform transform)
        {
            foreach (Transform item in transform)
            {
                // Destroy takes effect at the end of the frame, so childCount is unchanged right
                // after the call.
                GameObject.Destroy(item.gameObject);
            }

            return transform;
        }
    }
}
